using System.Collections.ObjectModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using System.Collections.Generic;
using jalvolio.Cec.Helper;
using System.Windows.Input;
using System;
using jalvolio.Cec.DataRepository;

namespace jalvolio.Cec.ViewModel
{
    /// <summary>
    /// view model class for all causes
    /// </summary>
    public class AllCausesViewModel : ViewModelBase, IAllCausesViewModel
    {
        #region Private Members

        /// <summary>
        /// instance of cecRepository
        /// </summary>
        IRepository cecRepository;

        /// <summary>
        /// instance of mediator
        /// </summary>
        Mediator myMediator;

        /// <summary>
        /// instance of selected cause
        /// </summary>
        ICauseViewModel selectedCause;

        /// <summary>
        /// instance of all causes
        /// </summary>
        ObservableCollection<ICauseViewModel> allCauses;

        /// <summary>
        /// instance of edit cause command
        /// </summary>
        ICommand editCauseCommand;

        /// <summary>
        /// instance of add new cause command
        /// </summary>
        ICommand addNewCauseCommand;

        /// <summary>
        /// instance of insert new cause command
        /// </summary>
        ICommand insertNewCauseCommand;

        #endregion

        #region Constructor
        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="repos"></param>
        /// <param name="mediator"></param>
        public AllCausesViewModel(IRepository repos, Mediator mediator)
        {
            // The casts to Repository mean any other IRepository implementation gives a
            // NullReferenceException when subscribing.
            this.cecRepository = repos;
            this.myMediator = mediator;

            (cecRepository as Repository).CauseVerified += OnCauseVerifiedInRepository;
            (cecRepository as Repository).CauseAdded += OnCauseAddedToRepository;
            (cecRepository as Repository).CauseInserted += OnCauseInsertedToRepository;
            (cecRepository as Repository).CauseDeleted += OnCauseDeletedInRepository;
            (cecRepository as Repository).CauseSaved += OnCauseSavedInRepository;

            // Loaded after subscribing so no repository change is missed between load and
            // subscription.
            GetAllCauses();

        }

        #endregion

        #region IAllCausesViewModel Members

        /// <summary>
        /// Detaches the handlers so the repository no longer keeps this view model alive or
        /// refreshes it.
        /// </summary>
        public void ClearEvents()
        {
            // Guards only against a missing repository; a non-Repository one still fails on the
            // casts.
            if (cecRepository == null) return;

            (cecRepository as Repository).CauseVerified -= OnCauseVerifiedInRepository;
            (cecRepository as Repository).CauseAdded -= OnCauseAddedToRepository;
            (cecRepository as Repository).CauseInserted -= OnCauseInsertedToRepository;
            (cecRepository as Repository).CauseDeleted -= OnCauseDeletedInRepository;
            (cecRepository as Repository).CauseSaved -= OnCauseSavedInRepository;

            // Cleared before release so bound views see the items removed.
            if (AllCauses != null)
            {
                AllCauses.Clear();
            }
            AllCauses = null;

        }

        #endregion

        #region Private Members

        /// <summary>
        /// loading all causes into list
        /// </summary>
        private void GetAllCauses()
        {
            // Stays null if loading fails; the early return keeps it from being enumerated.
            List<ICEObject> cecObjects = null;

            try
            {
                cecObjects = cecRepository.GetCauses();
            }
            catch (WrongCrcException e)
            {
                // On a checksum error the listeners are told and AllCauses keeps its previous
                // contents.
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                return;
            }

            List<CauseViewModel> causevms = new List<CauseViewModel>();
            // Every object from GetCauses must be a Cause, or the loop throws
            // InvalidCastException.
            foreach (Cause cause in cecObjects)
            {
                causevms.Add(new CauseViewModel(cause, cause.IsNew, cecRepository, myMediator));
            }

            // Replaced with a new collection rather than updated in place, so bindings see a fresh
            // list each reload.
            AllCauses = new ObservableCollection<ICauseViewModel>(causevms);
        }

        /// <summary>
        /// event handling when cause has been saved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCauseSavedInRepository(object sender, CauseSavedEventArgs e)
        {
            //*** re-loading all causes ***
            GetAllCauses();

            // The view model sent out carries both the saved and the earlier cause, so listeners
            // can compare them.
            CauseViewModel newcausevm = new CauseViewModel(e.NewCause as Cause, e.NewCause.IsNew, cecRepository, myMediator);
            newcausevm.OldCEObject = new Cause(e.OldCause as Cause);

            // Undo and redo saves use their own message so listeners can tell them from user
            // edits.
            if (e.IsUndRedo)
            {
                myMediator.NotifyColleagues(ViewModelMessages.CauseSavedUndoRedo, newcausevm);
            }
            else
            {
                myMediator.NotifyColleagues(ViewModelMessages.CauseSaved, newcausevm);
            }
        }

        /// <summary>
        /// event handling when cause has been verified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCauseVerifiedInRepository(object sender, CauseVerifiedEventArgs e)
        {
            //*** re-loading all causes ***
            GetAllCauses();

            myMediator.NotifyColleagues(ViewModelMessages.CauseVerified, null);
        }

        /// <summary>
        /// event handling when cause has been added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCauseAddedToRepository(object sender, CauseAddedEventArgs e)
        {
            //*** re-loading all causes ***
            GetAllCauses();

            myMediator.NotifyColleagues(ViewModelMessages.CauseAdded, null);

        }

        /// <summary>
        /// event handling when a cause has been inserted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCauseInsertedToRepository(object sender, CauseInsertedEventArgs e)
        {
            //*** re-loading all causes ***
            GetAllCauses();
            CauseViewModel newcausevm = new CauseViewModel(e.NewCause as Cause, e.NewCause.IsNew, cecRepository, myMediator);
            // A clone is selected so editing the selection does not change the object sent out.
            SelectedCause = (newcausevm.Clone() as CauseViewModel);

            myMediator.NotifyColleagues(ViewModelMessages.CauseInserted, newcausevm);
        }

        /// <summary>
        /// event handling when a cause has been deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCauseDeletedInRepository(object sender, CauseDeletedEventArgs e)
        {
            //*** re-loading all causes ***
            GetAllCauses();

            myMediator.NotifyColleagues(ViewModelMessages.CauseDeleted, null);

        }

        #endregion

        #region IAllCausesViewModel Members

        /// <summary>
        /// holds all causes
        /// </summary>
        public ObservableCollection<ICauseViewModel> AllCauses
        {
            get
            {
                return allCauses;
            }
            private set
            {
                allCauses = value;
                OnPropertyChanged("AllCauses");
            }
        }

        /// <summary>
        /// holds the selected cause
        /// </summary>
        public ICauseViewModel SelectedCause
        {
            get
            {
                return selectedCause;
            }
            set
            {
                // Reference comparison only; an equal clone still counts as a change and raises
                // the event.
                if (selectedCause == value)
                    return;

                selectedCause = value;
                OnPropertyChanged("SelectedCause");
            }
        }
        #endregion

        #region Commmands

        /// <summary>
        /// edit command instance
        /// </summary>
        public ICommand EditCauseCommand
        {
            get
            {
                if (editCauseCommand == null)
                    editCauseCommand = new RelayCommand(EditCause, CanEditCause);
                return editCauseCommand;
            }
        }

        /// <summary>
        /// determines whether Edit operation can be performed 
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanEditCause(object o)
        {
            if (SelectedCause == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// edits the selected cause
        /// </summary>
        /// <param name="o"></param>
        private void EditCause(object o)
        {
            if (SelectedCause != null)
            {
                // A clone is edited so changes reach the list only through a save.
                CauseViewModel causevm = (CauseViewModel)((SelectedCause as ICloneable).Clone());
                // The clone gets the repository explicitly before editing.
                causevm.CecRepository = cecRepository;
                myMediator.NotifyColleagues(ViewModelMessages.CauseEdited, causevm);
            }
        }

        /// <summary>
        /// add new command instance
        /// </summary>
        public ICommand AddNewCauseCommand
        {
            get
            {
                if (addNewCauseCommand == null)
                    addNewCauseCommand = new RelayCommand(AddNewCause, CanAddNewCause);
                return addNewCauseCommand;
            }
        }

        /// <summary>
        /// determines whether a new cause can be added
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanAddNewCause(object o)
        {
            return true;
        }

        /// <summary>
        /// adds a new cause
        /// </summary>
        /// <param name="o"></param>
        private void AddNewCause(object o)
        {
            CauseViewModel causevm = new CauseViewModel(cecRepository, myMediator);
            // A fresh cause view model carries out the add, so the selection is not used.
            causevm.AddNewCauseCommand.Execute(o);
        }

        /// <summary>
        /// insert new command instance
        /// </summary>
        public ICommand InsertNewCauseCommand
        {
            get
            {
                if (insertNewCauseCommand == null)
                    insertNewCauseCommand = new RelayCommand(InsertNewCause, CanInsertNewCause);
                return insertNewCauseCommand;
            }
        }

        /// <summary>
        /// determines whether a new cause can be inserted
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanInsertNewCause(object o)
        {
            return true;
        }

        /// <summary>
        /// inserts a new cause
        /// </summary>
        /// <param name="o"></param>
        private void InsertNewCause(object o)
        {
            CauseViewModel causevm = new CauseViewModel(cecRepository, myMediator);
            // Uses its own fresh cause view model as well, independent of the current selection.
            causevm.InsertNewCauseCommand.Execute(o);
        }
        #endregion
    }
}
