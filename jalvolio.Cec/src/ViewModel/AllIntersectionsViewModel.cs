/*
 * Presents the cause–effect intersection table as rows of view models plus a list of M values, and
 * turns grid cell selection into edit requests sent through the mediator. The constructor
 * subscribes to ten repository events covering causes, effects and intersections. Every handler
 * rebuilds both collections with GetAllIntersections and then notifies colleagues: intersection
 * saves and verifications carry a single-intersection view model, and cause or effect changes
 * carry no payload. The last selected column and row are kept in fields, set by EditIntersection
 * or SetCurrentColRow, and stamped on each edit request. ClearEvents removes the subscriptions and
 * drops the rows.
 */
namespace jalvolio.Cec.ViewModel
{
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.DataRepository;
    using jalvolio.Cec.Helper;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class AllIntersectionsViewModel : IAllIntersectionsViewModel
    {
        private Mediator myMediator;
        private DataGridHelper mydgHelper;
        private IRepository cecRepository;
        /// <summary>
        /// Passed to the grid helper so that a cell selection can be mapped to column and row
        /// indices.
        /// </summary>
        private DataGrid datagrid;
        /// <summary>
        /// A value of -1 means no cell has been located yet; both indices survive between
        /// selections, so a failed lookup reuses the last known ones.
        /// </summary>
        private int currentColIdx = -1;
        private int currentRowIdx = -1;

        private ICurrentSingleIntersectionViewModel mycurrentSingleIntersectionViewModel;
        private ICommand editIntersectionCommand;

        /// <summary>
        /// unregister all events from repository.
        /// </summary>
        public void ClearEvents()
        {
            if(cecRepository == null)
            {
                return;
            }

            (cecRepository as Repository).CauseAdded -= OnCauseAddedToRepository;
            (cecRepository as Repository).CauseInserted -= OnCauseInsertedToRepository;
            (cecRepository as Repository).CauseDeleted -= OnCauseDeletedInRepository;
            (cecRepository as Repository).CauseSaved -= OnCauseSavedInRepository;
            (cecRepository as Repository).EffectSaved -= OnEffectSavedInRepository;
            (cecRepository as Repository).EffectAdded -= OnEffectAddedToRepository;
            (cecRepository as Repository).EffectDeleted -= OnEffectDeletedInRepository;
            (cecRepository as Repository).EffectInserted -= OnEffectInsertedToRepository;
            (cecRepository as Repository).IntersectionSaved -= OnIntersectionSavedInRepository;
            (cecRepository as Repository).IntersectionVerified -= OnIntersectionVerifiedInRepository;

            // Only the rows are dropped; AllMValues keeps its content.
            if(AllIntersections != null)
                AllIntersections.Clear();
            AllIntersections = null;
        }

        public AllIntersectionsViewModel(DataGrid datagrid, IRepository repos, Mediator mediator)
        {
            mydgHelper = new DataGridHelper();
            myMediator = mediator;
            cecRepository = repos;

            (cecRepository as Repository).CauseAdded += OnCauseAddedToRepository;
            (cecRepository as Repository).CauseInserted += OnCauseInsertedToRepository;
            (cecRepository as Repository).CauseDeleted += OnCauseDeletedInRepository;
            (cecRepository as Repository).CauseSaved += OnCauseSavedInRepository;
            (cecRepository as Repository).EffectSaved += OnEffectSavedInRepository;
            (cecRepository as Repository).EffectAdded += OnEffectAddedToRepository;
            (cecRepository as Repository).EffectDeleted += OnEffectDeletedInRepository;
            (cecRepository as Repository).EffectInserted += OnEffectInsertedToRepository;
            (cecRepository as Repository).IntersectionSaved += OnIntersectionSavedInRepository;
            (cecRepository as Repository).IntersectionVerified += OnIntersectionVerifiedInRepository;

            this.datagrid = datagrid;
            // No single intersection is current until one is set from outside.
            this.CurrentSingleIntersectionViewModel = null;

            if(AllIntersections != null)
                AllIntersections.Clear();
            GetAllIntersections();
        }

        public ICurrentSingleIntersectionViewModel CurrentSingleIntersectionViewModel
        {
            get
            {
                return mycurrentSingleIntersectionViewModel;
            }
            set
            {
                mycurrentSingleIntersectionViewModel = value;
            }
        }

        public ObservableCollection<ICurrentRowIntersectionViewModel> AllIntersections { get; set; }

        public ObservableCollection<String> AllMValues { get; set; }

        /// <summary>
        /// Lets a caller set the remembered cell directly; the next successful lookup in
        /// EditIntersection overwrites it.
        /// </summary>
        public void SetCurrentColRow(int curCol, int curRow)
        {
            currentColIdx = curCol;
            currentRowIdx = curRow;
        }

        private void OnIntersectionVerifiedInRepository(Object sender, IntersectionVerifiedEventArgs e)
        {
            // The list is rebuilt first, and then the verified intersection is wrapped in a fresh
            // view model for the message.
            GetAllIntersections();

            
            CurrentSingleIntersectionViewModel curSingleIntVM = new CurrentSingleIntersectionViewModel(e.NewIntersection as SingleIntersection, cecRepository, myMediator);
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionVerified, curSingleIntVM);
        }

        private void OnIntersectionSavedInRepository(Object sender, IntersectionSavedEventArgs e)
        {
            GetAllIntersections();
            
            CurrentSingleIntersectionViewModel curSingleIntVM = new CurrentSingleIntersectionViewModel(e.NewIntersection as SingleIntersection, cecRepository, myMediator);
            // The previous intersection is cloned so that OldSingleIntersection holds a separate
            // copy; the message type depends on whether the save came from undo or redo.
            curSingleIntVM.OldSingleIntersection = ((ICloneable)e.OldIntersection).Clone() as SingleIntersection;
            if (e.IsUndRedo)
            {
                myMediator.NotifyColleagues(ViewModelMessages.IntersectionSavedUndoRedo, curSingleIntVM);
            }
            else
            {
                myMediator.NotifyColleagues(ViewModelMessages.IntersectionSaved, curSingleIntVM);
            }
        }

        private void OnCauseDeletedInRepository(Object sender, CauseDeletedEventArgs e)
        {
            GetAllIntersections();
            // Cause and effect changes send IntersectionChanged with no payload; all eight such
            // handlers follow this same pattern.
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnCauseSavedInRepository(Object sender, CauseSavedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnEffectSavedInRepository(Object sender, EffectSavedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnEffectDeletedInRepository(Object sender, EffectDeletedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnCauseInsertedToRepository(Object sender, CauseInsertedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnCauseAddedToRepository(Object sender, CauseAddedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnEffectInsertedToRepository(Object sender, EffectInsertedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void OnEffectAddedToRepository(Object sender, EffectAddedEventArgs e)
        {
            GetAllIntersections();
            myMediator.NotifyColleagues(ViewModelMessages.IntersectionChanged, null);
        }

        private void GetAllIntersections()
        {
            // M values are cleared first, so after a CRC failure below AllMValues is left empty
            // while AllIntersections keeps its old rows.
            if(AllMValues != null)
            {
                AllMValues.Clear();
            }
            List<IRowIntersection> intersectionList = null;
            try
            {
                intersectionList = cecRepository.GetIntersections();
            }
            catch(WrongCrcException ex)
            {
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, ex);
                return;
            }
            List<CurrentRowIntersectionViewModel> currentRowIntersectionViewModelList = new List<CurrentRowIntersectionViewModel>();
            // The foreach casts each item to RowIntersection, so the repository must return only
            // that type.
            foreach (RowIntersection intersection in intersectionList)
            {
                currentRowIntersectionViewModelList.Add(new CurrentRowIntersectionViewModel(intersection, cecRepository, myMediator));
            }
            // Both collections are replaced with new instances, and no property-change event is
            // raised here.
            AllIntersections = new ObservableCollection<ICurrentRowIntersectionViewModel>(currentRowIntersectionViewModelList);

            AllMValues = new ObservableCollection<string>(cecRepository.GetMValues());
        }

        public ICommand EditIntersectionCommand
        {
            get
            {
                if (editIntersectionCommand == null)
                {
                    editIntersectionCommand = new RelayCommand(EditIntersection, CanEditIntersection);
                }
                return editIntersectionCommand;
            }
        }

        private bool CanEditIntersection(Object o)
        {
            return true;
        }

        private void EditIntersection(Object o)
        {
            // The parameter is expected to be the grid's SelectedCellsChangedEventArgs; a null
            // parameter or a selection with no added cells does nothing.
            if (o == null)
            {
                return;
            }
            SelectedCellsChangedEventArgs myArgs = o as SelectedCellsChangedEventArgs;

            if (myArgs.AddedCells.Count == 0)
            {
                return;
            }
            // The row is taken from the first added cell, even when the index lookup below fails.
            CurrentRowIntersectionViewModel rowvm = myArgs.AddedCells[0].Item as CurrentRowIntersectionViewModel;
            int tempColIdx = -1;
            int tempRowIdx = -1;
            try
            {
                // The indices change only when the helper reports success with both values set,
                // and an exception from the lookup is ignored, so the earlier indices stay. For
                // example, a click at column 3 of row 2 gives (3, 2); if a later lookup fails, the
                // request reuses column 3 with the newly selected row.
                if (mydgHelper.GetColumnRowIndex(o as SelectedCellsChangedEventArgs, datagrid, out tempColIdx, out tempRowIdx))
                {
                    if (tempColIdx != -1 && tempRowIdx != -1)
                    {
                        currentColIdx = tempColIdx;
                        currentRowIdx = tempRowIdx;
                    }
                }
            } catch(Exception)
            {

            }
            // Guards against a column index outside this row's intersections.
            if (currentColIdx >= 0 && currentColIdx < rowvm.CurrentSingleIntersectionVMList.Count)
            {
                // The request carries a new view model built from the row's existing one and
                // tagged with the remembered column and row, so the grid item itself is not handed
                // out.
                CurrentSingleIntersectionViewModel currentSingleIntViewModel = new CurrentSingleIntersectionViewModel((rowvm.CurrentSingleIntersectionVMList[currentColIdx] as CurrentSingleIntersectionViewModel), cecRepository, myMediator);
                currentSingleIntViewModel.CurrentColIdx = currentColIdx;
                currentSingleIntViewModel.CurrentRowIdx = currentRowIdx;
                myMediator.NotifyColleagues(ViewModelMessages.IntersectionEdited, currentSingleIntViewModel);
            }
        }

        /// <summary>
        /// Builds the next id: each id is parsed after its first character as an integer, the
        /// maximum is taken and incremented, and the result is written after an i with at least
        /// three digits. For ids i001 and i007 it returns i008; with no rows it returns i001; past
        /// 999 it gives four digits, such as i1000.
        /// </summary>
        private String GetLastIntersectionId()
        {
            int curId = 0;
            for (int i = 0; i < AllIntersections.Count; i++)
            {
                // If any id's text after its first character is not an integer, Parse throws.
                int tmpid = Int32.Parse(AllIntersections[i].Id.Substring(1), new System.Globalization.CultureInfo("de-DE"));
                if (curId < tmpid)
                {
                    curId = tmpid;
                }
            }
            curId++;
            return "i" + curId.ToString("D3", new System.Globalization.CultureInfo("de-DE"));
        }
    }
}
