using System;
using System.Collections.Generic;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;

namespace jalvolio.Cec.ViewModel
{
    /// <summary>
    /// Row of the intersection grid: one cause's RowIntersection with a view model for each of its
    /// single intersections, one per effect column.
    /// </summary>
    public class CurrentRowIntersectionViewModel : ViewModelBase, ICurrentRowIntersectionViewModel
    {
        private readonly Mediator myMediator;
        private readonly IRepository cecRepository;
        private bool isEdited;

        public CurrentRowIntersectionViewModel(RowIntersection rowintersection, IRepository cecrepository, Mediator mediator)
        {
            // Only the row is checked. A null repository or mediator is passed on unchecked to
            // every cell view model.
            if (rowintersection == null)
            {
                throw new ArgumentNullException("rowintersection");
            }

            myMediator = mediator;
            cecRepository = cecrepository;
            CurrentRowIntersection = rowintersection;
            CurrentSingleIntersectionVMList = new List<ICurrentSingleIntersectionViewModel>();
            // There is one view model per single intersection, in list order. The list is built
            // only here, so assigning CurrentRowIntersection later does not rebuild it.
            foreach (SingleIntersection singleintersection in rowintersection.CurrentIntersectionList)
            {
                CurrentSingleIntersectionVMList.Add(new CurrentSingleIntersectionViewModel(singleintersection, cecRepository, myMediator));
            }
        }

        public IRowIntersection CurrentRowIntersection { get; set; }

        public List<ICurrentSingleIntersectionViewModel> CurrentSingleIntersectionVMList { get; set; }

        public string Id
        {
            get { return CurrentRowIntersection.Id; }
            set
            {
                // An equal value raises no PropertyChanged; IdCause and Vieworder work the same
                // way.
                if (value == CurrentRowIntersection.Id) return;
                CurrentRowIntersection.Id = value;
                OnPropertyChanged("Id");
            }
        }

        public string IdCause
        {
            get { return CurrentRowIntersection.IdCause; }
            set
            {
                if (value == CurrentRowIntersection.IdCause) return;
                CurrentRowIntersection.IdCause = value;
                OnPropertyChanged("IdCause");
            }
        }

        public bool IsEdited
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                OnPropertyChanged("IsEdited");
            }
        }

        public int Vieworder
        {
            get { return CurrentRowIntersection.Vieworder; }
            set
            {
                if (value == CurrentRowIntersection.Vieworder) return;
                CurrentRowIntersection.Vieworder = value;
                OnPropertyChanged("Vieworder");
            }
        }

        public object Clone()
        {
            // CurrentRowIntersection must be a RowIntersection whose Clone returns a
            // RowIntersection. Otherwise the cast throws, or the null from as makes the
            // constructor throw ArgumentNullException. IsEdited is carried over.
            return new CurrentRowIntersectionViewModel(((RowIntersection)CurrentRowIntersection).Clone() as RowIntersection, cecRepository, myMediator) { IsEdited = IsEdited };
        }

        public object GetEmpty()
        {
            // This uses the same casts as Clone. IsEdited is not carried over, so the empty row
            // starts unedited.
            return new CurrentRowIntersectionViewModel(((RowIntersection)CurrentRowIntersection).GetEmpty() as RowIntersection, cecRepository, myMediator);
        }
    }
}
