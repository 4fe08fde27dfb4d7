/*
 * Drives the editing of a cause-and-effect chart: it owns the repository, the XML reader and
 * writer, an undo/redo CommandManager and the WPF views, and builds view models that report back
 * through a Mediator. NewCEC, a successful OpenCEC or leaving online mode call
 * InitializeController, which registers the mediator handlers and binds fresh view models to the
 * views. The first edit in a detail view moves CeChartState to ST_CHANGED_MODE and locks the
 * grids, and the save, verify and cancel handlers call EnableGrids, which returns the chart to
 * ST_EDIT_MODE. Public menu methods check a Can... predicate and then run undoable commands
 * through the manager. oldRowIndex and oldColIndex restore the selected intersection cell after
 * each rebind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.Helper;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.Commands;
using jalvolio.Cec.DataRepository;
using jalvolio.Cec.Configuration;

namespace jalvolio.Cec.CeEditorControl
{
    public partial class CeEditorVmController:ViewModelBase ,ICeEditorVmController
    {
        #region FIELD
        /// <summary>
        /// Message hub handed to every view model built here. It stays null until
        /// InitializeController first runs, and later runs empty and reuse the same instance
        /// instead of replacing it.
        /// </summary>
        private Mediator myMediator;
        /// <summary>
        /// Finds the DataGridCell at a given row and column of the intersection grid, so the
        /// remembered cell can be selected again after the grid is rebound.
        /// </summary>
        private DataGridHelper mydgHelper;
        /// <summary>
        /// Undo/redo stack. Every save, verify, delete and paste goes through its Execute method,
        /// and SaveCEC and Dispose empty its history.
        /// </summary>
        private CommandManager manager;
        /// <summary>
        /// Gets its input stream through SetSource just before OpenCeChart reads from it, so one
        /// reader serves every open.
        /// </summary>
        private ICeReader myCeReader;
        /// <summary>
        /// Gets its output stream through SetTarget inside SaveCEC, just before the repository
        /// writes through it.
        /// </summary>
        private ICeWriter myCeWriter;

        // to see if the rows or cols are clicked
        private bool isIntersectionClicked;
        /// <summary>
        /// Set while OnCauseEdit or OnCauseSaved runs. While it is true, OnIntersectionEdit keeps
        /// the remembered indices and UpdateIntersectionGrid does not regenerate the columns.
        /// </summary>
        private bool isCausesClicked;
        /// <summary>
        /// Effect counterpart of isCausesClicked, set while OnEffectEdit or OnEffectSaved runs.
        /// </summary>
        private bool isEffectsClicked;

        /// <summary>
        /// Row of the last selected cause or intersection cell. It is used to select the cause row
        /// and the intersection cell again after a view is rebound, and it goes back to 0 whenever
        /// the view models are rebuilt.
        /// </summary>
        private int oldRowIndex;
        /// <summary>
        /// Column of the last selected effect or intersection cell, with the same role as
        /// oldRowIndex for effects.
        /// </summary>
        private int oldColIndex;
        /// <summary>
        /// View order of the cause being edited, added or verified. Cancel, undo/redo and delete
        /// select a row from it, and delete selects the row before it.
        /// </summary>
        private int oldCauseViewOrder;
        /// <summary>
        /// View order of the effect being edited, added or verified, used by the effect handlers
        /// the same way oldCauseViewOrder is used for causes.
        /// </summary>
        private int oldEffectViewOrder;

        // to see if the verify button is clicked 
        private bool effectSaved;
        /// <summary>
        /// causeSaved and effectSaved are one-shot flags set by the save handlers. The next
        /// OnIntersectionChanged selects and scrolls to the saved row or column, then clears them.
        /// </summary>
        private bool causeSaved;

        // copy object
        private CEObjectViewModel copyObject;
        // for the case copy later to copy cuase viewmodel
        private IRowIntersection copyRowIntersection;
        // for the case copy effect viewmodel
        private List<ISingleIntersection> copySingleIntersections;

        // to set the cec file as changed
        private bool isPasted;
        /// <summary>
        /// True after Cut and false after Copy. It is handed to the paste command, and a paste from
        /// a cut does not set isPasted.
        /// </summary>
        private bool isCutted;

        // to see if the copy is a cause or effect
        private bool isCauseCopy;
        /// <summary>
        /// isCauseCopy and isEffectCopy tell which buffer holds the last copy or cut. Copy and Cut
        /// set one and clear the other, and CanPaste requires the one that matches the kind being
        /// edited.
        /// </summary>
        private bool isEffectCopy;

        /// <summary>
        /// First step of a two-step cause delete. RequestDeleteCause sets it, DeleteCause runs only
        /// while it is set, and a new edit, DisableGrids, SaveCEC or a successful delete clears it.
        /// </summary>
        private bool isCauseDeleteRequested;
        /// <summary>
        /// Effect counterpart of isCauseDeleteRequested, set by RequestDeleteEffect and checked by
        /// DeleteEffect.
        /// </summary>
        private bool isEffectDeleteRequested;
        /// <summary>
        /// First step of a two-step cut. ReqCut sets it and CanCut requires it. Cut, any new edit,
        /// DisableGrids and SaveCEC clear it.
        /// </summary>
        private bool isCutRequested;

        // the list of all tab items
        private List<TabItem> tabItems;

        // the views
        private AllIntersectionsView allIsView;
        /// <summary>
        /// The list views are refreshed by setting DataContext to null and then back to the view
        /// model, and their rows are selected by index through causeGrid and effectGrid.
        /// </summary>
        private AllCausesView allCausesView;
        private AllEffectsView allEffectsView;
        private InformationView infoView;
        private CauseView causeView;
        private EffectView effectView;
        /// <summary>
        /// Detail view for one intersection cell. Its DataContext is null whenever no cell is
        /// current.
        /// </summary>
        private SingleIntersectionView currentIsView;
        private GroupView groupView;
        private AllIecVarView mappingView;
        private AllOpcVarView opcvarView;
        /// <summary>
        /// Its DataContext is always the GuiViewOptionsViewModel set by UpdateOptions.
        /// ChangeReadOnlyModeInProps casts it to that type directly, so UpdateOptions must have run
        /// first.
        /// </summary>
        private OptionView optionsView;

        // chart state
        private CEChartState cechartState;

        #endregion
        #region PROPERTY

        /// <summary>
        /// Created in the constructor as the concrete Repository. The controller reaches that
        /// class's events through as-casts, so this property is expected to hold a Repository.
        /// </summary>
        public IRepository CeRepository { get; set; }

        public IAllIecVariablesViewModel AllIecVarVm { get; set; }
        public IAllOpcVariablesViewModel AllOpcVarVm { get; set; }
        public ICEInformationViewModel CEInfoVm { get; set; }
        /// <summary>
        /// Created only by SetOnlineMode. SetEditMode disconnects it and clears its events when the
        /// chart leaves ST_ONLINE_MODE.
        /// </summary>
        public IAllCeObjectsOnlineViewModel AllCeObjectsOnlineVm { get; set; }
        /// <summary>
        /// The list view models are null until InitializeController runs. Most public commands read
        /// them, so NewCEC or OpenCEC has to come first.
        /// </summary>
        public IAllCausesViewModel AllCausesVm { get; set; }
        public IAllEffectsViewModel AllEffectsVm { get; set; }
        public IAllIntersectionsViewModel AllIntersectionsVm { get; set; }
        /// <summary>
        /// Replaced by UpdateGroups and by the grouping handlers, and each new instance gets its
        /// own GroupsChanged subscription.
        /// </summary>
        public AllGroupsViewModel AllGroupsVm { get; set; }

        /// <summary>
        /// False once Dispose has released the repository; otherwise the repository's change flag.
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                if (CeRepository == null)
                    return false;
                return CeRepository.IsChanged;
            }
        }
        /// <summary>
        /// Always read from the repository, and the setter ignores its value. Listeners learn of
        /// changes only through explicit OnPropertyChanged("IsAllVerified") calls after commands,
        /// verifies, opens and EnableGrids.
        /// </summary>
        public bool IsAllVerified
        {
            get
            {
                if (CeRepository == null)
                    return false;
                return CeRepository.IsAllVerified;
            }
            private set
            {
            }
        }
        /// <summary>
        /// The setter raises no change notice. Callers raise "CeChartState" themselves only where
        /// the UI must react (errors, read-only, online and edit mode), so the changes made by
        /// OnDataChanged and EnableGrids are not announced.
        /// </summary>
        public CEChartState CeChartState
        {
            get
            {
                return cechartState;
            }
            private set
            {
                cechartState = value;
            }
        }

        /// <summary>
        /// True while the repository shows only grouped data. It blocks inserting, copying, cutting
        /// and pasting.
        /// </summary>
        public bool IsFilter { get; set; }
        /// <summary>
        /// Tells which detail view was opened last. OnCauseEdit and OnEffectEdit set one and clear
        /// the other, and OnIntersectionEdit clears both. CanCopy, CanCut and CanPaste read them to
        /// pick causes or effects.
        /// </summary>
        public bool IsEffectEdited { get; set; }
        public bool IsCauseEdited { get; set; }

        #endregion PROPERTY

        #region EVENT
        /// <summary>
        /// Raised by OnIntersectionGeneration after the intersection grid's columns have been
        /// cleared, so that a subscriber can create them again.
        /// </summary>
        public event EventHandler<IntersectionViewUpdateEventArgs> IntersectionViewUpdate;
        /// <summary>
        /// Single outlet to the host for command start and end notices, forwarded repository
        /// messages, cancel notices, checksum errors and unknown errors.
        /// </summary>
        public event EventHandler<CeCommandExecutedEventArgs> CeVMCommandExecuted;
        /// <summary>
        /// Carries the message and context of a HelpObject sent through the mediator.
        /// </summary>
        public event EventHandler<HelpCalledEventArgs> HelpCalledExecuted;
        /// <summary>
        /// Carries the stored view options on each load and after each options save in the
        /// repository.
        /// </summary>
        public event EventHandler<GuiViewOptionsSavedEventArgs> GuiViewChangedExecuted;

        /// <summary>
        /// Online mode is left first. SetEditMode disconnects the online view model and rebuilds
        /// the editor view models, and the code below then clears them.
        /// </summary>
        public void Dispose()
        {
            if (this.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
              this.SetEditMode();
            }

            //Dispose of iecvarmappings
            if (this.AllIecVarVm != null)
            {
                // ClearEvents detaches each list view model from its sources before the reference
                // is dropped.
                this.AllIecVarVm.ClearEvents();
            }
            AllIecVarVm = null;
            if (this.AllOpcVarVm != null)
            {
                this.AllOpcVarVm.ClearEvents();
            }
            AllOpcVarVm = null;

            // These two handlers were attached straight to repository events in
            // InitializeController, so they are removed here through the same casts.
            if (this.CEInfoVm != null)
            {
               
				// Clean up
				(this.CeRepository as DataRepository.Repository).CEInformationSaved -= (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInformationSavedInRepository;
				(this.CeRepository as DataRepository.Repository).CEInfoVerified -= (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInfoVerifiedInRepository;
            }
            CEInfoVm = null;
            
            if (this.AllCausesVm != null)
            {
                this.AllCausesVm.ClearEvents();
            }
            AllCausesVm = null;
            if (this.AllEffectsVm != null)
            {
                this.AllEffectsVm.ClearEvents();
            }
            AllEffectsVm = null;

            if (this.AllIntersectionsVm != null)
            {
                this.AllIntersectionsVm.ClearEvents();
            }
            AllIntersectionsVm = null;

            // The repository's data is cleared first, then the controller's own two subscriptions
            // are removed, and finally the repository reference is dropped.
            if (this.CeRepository != null)
            {
                this.CeRepository.ClearAll();
            }

			(this.CeRepository as DataRepository.Repository).MessageToController -= OnMessageFromRepository;
            (this.CeRepository as DataRepository.Repository).GuiViewOptionsSaved -= this.OnGuiViewOptionsSaved;
            this.CeRepository = null;
            this.myCeReader = null;
            this.myCeWriter = null;


            //Dispose of views
            this.tabItems = null;
            this.infoView = null;
            this.causeView = null;
            this.allCausesView = null;
            this.effectView = null;
            this.allEffectsView = null;
            this.allIsView = null;
            this.currentIsView = null;
            this.groupView = null;
            this.mappingView = null;
            this.opcvarView = null;
            this.optionsView = null;

            // Mediator registrations and the undo/redo history are emptied after all view and
            // view-model references have been released.
            myMediator.ClearAll();
            manager.ClearHistory();

            
            // Forces a full garbage collection once the views, view models and repository are no
            // longer referenced.
            GC.Collect();
        }

        private void InitializeController()
        {
            // The first call creates the mediator. Later calls empty the existing one with
            // ClearAll before SubscribeToMessages registers the handlers again.
            if (myMediator != null)
            {
                myMediator.ClearAll();
            }
            else
            {
                myMediator = new Mediator();
            }

            SubscribeToMessages();

            //Create viewmodel for opcvar
            if (this.AllOpcVarVm != null)
            {
                // The old view model is detached with ClearEvents before a new one replaces it.
                this.AllOpcVarVm.ClearEvents();
               
            }
            // DataContext is set to null before the new view model is created and then assigned,
            // so the view rebinds even when the binding source looks the same.
            this.opcvarView.DataContext = null;
            // The variable view models get the grid control itself as well as the repository and
            // the mediator.
            this.AllOpcVarVm = new AllOpcVariablesViewModel(CeRepository, this.opcvarView.opcvarGrid, myMediator);

            this.opcvarView.DataContext = AllOpcVarVm;

            //Create viewmodel for mapping
            if (this.AllIecVarVm != null)
            {
                this.AllIecVarVm.ClearEvents();
            }
            this.mappingView.DataContext = null;
            this.AllIecVarVm = new AllIecVariablesViewModel(CeRepository, this.mappingView.iecvarGrid, myMediator);

            this.mappingView.DataContext = AllIecVarVm;

            // The previous CEInfoVm is unsubscribed from the repository before it is replaced, so
            // the old instance stops receiving saves and verifications.
            if (this.CEInfoVm != null)
            {
				// Clean up
				(this.CeRepository as DataRepository.Repository).CEInformationSaved -= (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInformationSavedInRepository;
				(this.CeRepository as DataRepository.Repository).CEInfoVerified -= (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInfoVerifiedInRepository;
            }

            //Create viewmodel for meta information
            this.CEInfoVm = new CEInformationViewModel(CeRepository, myMediator);
        
            // The view is bound to a clone, while CEInfoVm keeps the repository subscriptions.
            // Edits in the view raise CEInformationChanged on the clone, which moves the chart to
            // ST_CHANGED_MODE.
            object o = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
            ((ViewModel.CEInformationViewModel)o).CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
            this.infoView.DataContext = o;
            
			(this.CeRepository as DataRepository.Repository).CEInformationSaved += (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInformationSavedInRepository;
			(this.CeRepository as DataRepository.Repository).CEInfoVerified += (this.CEInfoVm as ViewModel.CEInformationViewModel).OnCEInfoVerifiedInRepository;

            //Create viewmodel for all causes
            if (this.AllCausesVm != null)
            {
                this.AllCausesVm.ClearEvents();
            }
            this.AllCausesVm = new AllCausesViewModel(CeRepository, myMediator);
            this.allCausesView.DataContext = this.AllCausesVm;
            // No cause is selected yet, so the cause detail view is left empty. The same holds for
            // the effect view below.
            this.causeView.DataContext = null;

            //Create viewmodel for all effects
            if (this.AllEffectsVm != null)
            {
                this.AllEffectsVm.ClearEvents();
            }
            this.AllEffectsVm = new AllEffectsViewModel(CeRepository, myMediator);
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.effectView.DataContext = null;

            //Create viewmodel for all intersections
            if (this.AllIntersectionsVm != null)
            {
                this.AllIntersectionsVm.ClearEvents();
            }
            this.AllIntersectionsVm = new AllIntersectionsViewModel(allIsView.intersectionGrid, CeRepository, myMediator);
            // The intersection grid gets the collection as ItemsSource and the view model as
            // DataContext.
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;

            allIsView.intersectionGrid.DataContext = AllIntersectionsVm as AllIntersectionsViewModel;
            {
                // The single intersection view is emptied, and the group view model is rebuilt for
                // the new data.
                this.currentIsView.DataContext = null;
                //dynamic create allgroupsviewmodel
                UpdateGroups();
            }

            // The options view is bound to a new view model, and the chart's options are applied
            // to the grids.
            this.UpdateOptions();
            // The stored options are pushed out through the same handler the repository event
            // uses, so GuiViewChangedExecuted subscribers also get them on every load.
            this.OnGuiViewOptionsSaved(this, new GuiViewOptionsSavedEventArgs(this.CeRepository.GetGuiViewOptions()));

            // reset variable
            this.oldCauseViewOrder = 0;
            this.oldEffectViewOrder = 0;
            this.oldColIndex = 0;
            this.oldRowIndex = 0;
            this.isIntersectionClicked = false;
            this.isCausesClicked = false;
            this.isEffectsClicked = false;
            this.isCutted = false;
            this.copyObject = null;
            this.copyRowIntersection = null;
            this.copySingleIntersections = null;
            this.isCauseCopy = false;
            this.isEffectCopy = false;
            this.IsEffectEdited = false;
            this.IsCauseEdited = false;
            this.isPasted = false;
            this.isCauseDeleteRequested = false;
            this.isEffectDeleteRequested = false;
            this.isCutRequested = false;
            // The state is set without a change notice.
            this.CeChartState = CEChartState.ST_EDIT_MODE;
        }

        private void UpdateOptions()
        {
            // A new options view model is built from the repository on every call. Its
            // OptionChanged event moves the chart to ST_CHANGED_MODE on the first edit.
            GuiViewOptionsViewModel optionsVm = new GuiViewOptionsViewModel(this.CeRepository, myMediator);
            optionsVm.OptionChanged += this.cloneGuiVm_OptionChanged;
            this.optionsView.DataContext = optionsVm;
        }

        private void UpdateGroups()
        {
            // Runs after deletes, inserts and every EnableGrids, so the groups always reflect the
            // current causes and effects.
            this.AllGroupsVm = null;

            this.AllGroupsVm = new AllGroupsViewModel(this.CeRepository, this.groupView.groupGrid, myMediator);
            // The group view is unbound and laid out before the new view model is assigned, so the
            // grid drops its old rows.
            groupView.DataContext = null;
            groupView.UpdateLayout();
            this.AllGroupsVm.GroupsChanged += AllGroupsVm_GroupsChanged;
            this.groupView.DataContext = this.AllGroupsVm;

            // The first group is selected whenever there is at least one, and with no groups the
            // selection is left as it is.
            if (this.AllGroupsVm.AllGroups.Count > 0)
            {
                this.AllGroupsVm.SelectedDataGridGroup = this.AllGroupsVm.AllGroups[0];
                this.groupView.groupGrid.SelectedIndex = 0;
            }
        }

        #endregion

        #region METHOD
        /// <summary>
        /// Ctor for all data in the cec editor control 
        /// </summary>
        /// <param name="opcMainPath"></param>
        /// <param name="tabitems"></param>
        /// <param name="infoview"></param>
        /// <param name="causeview"></param>
        /// <param name="effectview"></param>
        /// <param name="allcausesview"></param>
        /// <param name="alleffectsview"></param>
        /// <param name="intersectionview"></param>
        /// <param name="allisview"></param>
        /// <param name="groupview"></param>
        /// <param name="mapview"></param>
        /// <param name="opcvarview"></param>
        /// <param name="optionview"></param>
        public CeEditorVmController(
            string opcMainPath,
            List<TabItem> tabitems,
            InformationView infoview,
            CauseView causeview,
            AllCausesView allcausesview,
            EffectView effectview,
            AllEffectsView alleffectsview,
            SingleIntersectionView intersectionview,
            AllIntersectionsView allisview,
            GroupView groupview,
            AllIecVarView mapview,
            AllOpcVarView opcvarview,
            OptionView optionview)
        {
            // The constructor builds only the repository, reader, writer and command manager and
            // stores the views. The view models and the mediator come from InitializeController.
            this.mydgHelper = new DataGridHelper();

            // CeChart is created
            this.CeChartState = CEChartState.ST_EDIT_MODE;

            this.IsFilter = false;

            // The repository is created from opcMainPath, and its two controller events are
            // subscribed here and removed in Dispose.
            this.CeRepository = new Repository(opcMainPath);


			(this.CeRepository as DataRepository.Repository).MessageToController += OnMessageFromRepository;
            (this.CeRepository as DataRepository.Repository).GuiViewOptionsSaved += this.OnGuiViewOptionsSaved;


            // The reader and writer are kept for the controller's lifetime, and streams are
            // attached per open or save.
            this.myCeReader = new CeXmlReader();
            this.myCeWriter = new CeXmlWriter();

            // the view model part will be created after the creation of Repository, so that clearing these should not be harmful
            this.AllCausesVm = null;
            this.AllEffectsVm = null;
            this.AllIntersectionsVm = null;
            this.CEInfoVm = null;

            //Get views
            this.tabItems = tabitems;
            // The views are passed in by the control and kept for the controller's lifetime, and
            // every rebind works on these instances.
            this.groupView = groupview;
            this.mappingView = mapview;
            this.opcvarView = opcvarview;
            this.optionsView = optionview;
            this.infoView = infoview;
            this.causeView = causeview;
            this.allCausesView = allcausesview;
            this.effectView = effectview;
            this.allEffectsView = alleffectsview;
            this.allIsView = allisview;
            this.currentIsView = intersectionview;

            // The command manager is created once. SaveCEC and Dispose empty its history but never
            // replace it.
            this.manager = new CommandManager();
        }

		private void OnMessageFromRepository(object sender, CeCommandExecutedEventArgs e)
		{
            // Repository messages reach the host unchanged, with the controller as sender.
            if (CeVMCommandExecuted != null)
            {
                CeVMCommandExecuted(this, e);
            }
		}

        /// <summary>
        /// Saved options are handed on to the control, which shows or hides the P&amp;ID columns.
        /// </summary>
        private void OnGuiViewOptionsSaved(object sender, GuiViewOptionsSavedEventArgs e)
        {
            // Called both by the repository event and directly by InitializeController with the
            // options read from the repository.
            if (GuiViewChangedExecuted != null)
            {
                GuiViewChangedExecuted(this, e);
            }
        }

        #region functional mathods


        /// <summary>
        /// This method defines the responses of the viewmodel to the messages from the viewmodels which are related to this
        /// The messages are registered and handled in this method via mediator.
        /// </summary>
        private void SubscribeToMessages()
        {
            //////////////////////////////////
            // Handle exceptions
            /////////////////////////////////
            myMediator.Register(ViewModelMessages.WrongCRC, (s) => this.OnWrongCrcOccurred(s as WrongCrcException));



            //////////////////////////////////
            // Menu
            /////////////////////////////////

            // Notify: a command is executed
            myMediator.Register(ViewModelMessages.CommandStart, (s) => this.OnCommandStart());
            // CommandStart and CommandEnd bracket a view model command, and CommandEnd also
            // refreshes IsAllVerified.
            myMediator.Register(ViewModelMessages.CommandEnd, (s) => this.OnCommandEnd());

            //////////////////////////////////
            // Causes
            /////////////////////////////////
            // cause changed
            myMediator.Register(ViewModelMessages.CauseEdited, (s) => this.OnCauseEdit(s as CauseViewModel));
            // cauchanges are saved after verify
            myMediator.Register(ViewModelMessages.CauseSaved, (s) => this.OnCauseSaved(s as CauseViewModel));
            // undo/redo/
            myMediator.Register(ViewModelMessages.CauseSavedUndoRedo, (s) => this.OnCauseSavedUndoRedo(s as CauseViewModel));
            // new cause added by the user
            myMediator.Register(ViewModelMessages.CauseAdded, (s) => this.OnCauseAdded());
            // a cause is pasted or a cause with intersection list is inserted
            // remove paste command from command list, if command is from command manager of main controller.
            // only changes at the list and not at repository
            myMediator.Register(ViewModelMessages.CauseInserted, (s) => this.OnCauseInserted(s as CauseViewModel));


            // Delete and cancel messages carry no payload. The handlers work from the remembered
            // view orders and indices.
            myMediator.Register(ViewModelMessages.CauseDeleted, (s) => this.OnCauseDeleted());
            // Cancel handlers re-enable the grids and rebuild or unbind the cause detail view.
            myMediator.Register(ViewModelMessages.CauseCanceled, (s) => this.OnCauseCanceled());



            // cause verify is requested by verify button
            myMediator.Register(ViewModelMessages.CauseDoVerify, (s) => this.OnCauseDoVerify(s as CauseViewModel));
            //cause verified as a main controller notification
            myMediator.Register(ViewModelMessages.CauseVerified, (s) => this.OnCauseVerified());

            //////////////////////////////////
            // Effects
            /////////////////////////////////
            // effect changed
            myMediator.Register(ViewModelMessages.EffectEdited, (s) => this.OnEffectEdit(s as EffectViewModel));
            // effect changed are saved
            myMediator.Register(ViewModelMessages.EffectSaved, (s) => this.OnEffectSaved(s as EffectViewModel));
            // undo/redo
            myMediator.Register(ViewModelMessages.EffectSavedUndoRedo, (s) => this.OnEffectSavedUndoRedo(s as EffectViewModel));
            // new effect added
            myMediator.Register(ViewModelMessages.EffectAdded, (s) => this.OnEffectAdded());
            // paste or intersection list is added
            // remove paste command from command list, if command is from command manager of main controller.
            // only changes at the list and not at repository
            myMediator.Register(ViewModelMessages.EffectInserted, (s) => this.OnEffectInserted(s as EffectViewModel));
            // The effect delete and cancel handlers mirror the cause ones, using
            // oldEffectViewOrder and oldColIndex.
            myMediator.Register(ViewModelMessages.EffectDeleted, (s) => this.OnEffectDeleted());
            myMediator.Register(ViewModelMessages.EffectCanceled, (s) => this.OnEffectCanceled());

            // A DoVerify message runs a verify command through the manager, while the later
            // Verified message only re-enables and refreshes the views.
            myMediator.Register(ViewModelMessages.EffectDoVerify, (s) => this.OnEffectDoVerify(s as EffectViewModel));
            // The effect verified handler also regenerates the intersection grid, because an
            // effect is one of its columns.
            myMediator.Register(ViewModelMessages.EffectVerified, (s) => this.OnEffectVerified());


            //////////////////////////////////
            // Intersections
            /////////////////////////////////

            // intersection edit
            myMediator.Register(ViewModelMessages.IntersectionEdited, (s) => this.OnIntersectionEdit(s as CurrentSingleIntersectionViewModel));
            // the intersections are changed (will be done in allintersections view model)
            myMediator.Register(ViewModelMessages.IntersectionChanged, (s) => this.OnIntersectionChanged());

            // intersection changes are saved
            myMediator.Register(ViewModelMessages.IntersectionSaved, (s) => this.OnIntersectionSaved(s as CurrentSingleIntersectionViewModel));
            // undo/redo
            myMediator.Register(ViewModelMessages.IntersectionSavedUndoRedo, (s) => this.OnIntersectionSavedUndoRedo(s as CurrentSingleIntersectionViewModel));
            // Canceling an intersection edit empties the detail view and rebinds the whole
            // intersection grid.
            myMediator.Register(ViewModelMessages.IntersectionCanceled, (s) => this.OnIntersectionCanceled());


            // The verified handler receives the cell's view model and binds the single
            // intersection view to it.
            myMediator.Register(ViewModelMessages.IntersectionDoVerify, (s) => this.OnIntersectionDoVerify(s as CurrentSingleIntersectionViewModel));
            myMediator.Register(ViewModelMessages.IntersectionVerified, (s) => this.OnIntersectionVerified(s as CurrentSingleIntersectionViewModel));


            //////////////////////////////////
            // CEInformation
            /////////////////////////////////

            // ceinformation changes are canceled
            myMediator.Register(ViewModelMessages.CEInformationCanceled, (s) => this.OnCEInformationCanceled());
            // ceinformation changes are saved
            myMediator.Register(ViewModelMessages.CEInformationSaved, (s) => this.OnCEInformationSaved(s as CEInformationViewModel));
            // undo/redo
            myMediator.Register(ViewModelMessages.CEInformationSavedUndoRedo, (s) => this.OnCEInformationSavedUndoRedo(s as CEInformationViewModel));
            // The CE information verify command takes only the repository, and the handler for the
            // verified notice rebuilds the information view.
            myMediator.Register(ViewModelMessages.CEInformationDoVerify, (s) => this.OnCEInformationDoVerify());
            myMediator.Register(ViewModelMessages.CEInformationVerified, (s) => this.OnCEInformationVerified());

            //////////////////////////////////
            // Groupings
            /////////////////////////////////

            // grouping is cancel, 
            myMediator.Register(ViewModelMessages.GroupingCanceled, (s) => this.OnGroupingCanceled());
            // changes are really saved, 
            myMediator.Register(ViewModelMessages.GroupingSaved, (s) => this.OnGroupingSaved());
            // a group is added
            myMediator.Register(ViewModelMessages.GroupingAdded, (s) => this.OnGroupingAdded());

            //////////////////////////////////
            // IecVarMappings
            /////////////////////////////////

            // iecvar changes are canceled, 
            myMediator.Register(ViewModelMessages.IecVarCanceled, (s) => this.OnIecVarCanceled());
            // changes are really saved, 
            myMediator.Register(ViewModelMessages.IecVarSaved, (s) => this.OnIecVarSaved());
            // an iecvar is added
            myMediator.Register(ViewModelMessages.IecVarAdded, (s) => this.OnIecVarAdded());


            //////////////////////////////////
            // OpcVariables
            /////////////////////////////////

            // OPC_VAR changes, 
            myMediator.Register(ViewModelMessages.OpcVarCanceled, (s) => this.OnOpcVarCanceled());
            // changes are really saved, 
            myMediator.Register(ViewModelMessages.OpcVarSaved, (s) => this.OnOpcVarSaved());


            //////////////////////////
            // GuiViewOptions
            ///////////////////////////
            myMediator.Register(ViewModelMessages.GuiViewOptionsSaved, (s) => this.OnGuiViewOptionsChanged());
            // Saving and canceling options both re-enable the grids and rebuild the options view
            // model from the repository.
            myMediator.Register(ViewModelMessages.GuiViewOptionsCanceled, (s) => this.OnGuiViewOptionsChanged());

            //////////////////////////
            //Data changed (By group, option, is, varname)
            ///////////////////////////
            myMediator.Register(ViewModelMessages.DataChanged, (s) => this.OnDataChanged());


			//////////////////////////
			//Help
			///////////////////////////
			myMediator.Register(ViewModelMessages.HelpCalled, (s) => this.OnHelpCalled(s as HelpObject));
        }

		private void OnHelpCalled(HelpObject helpObj)
		{
            if (HelpCalledExecuted != null)
            {
                // helpObj is read only when the event has a subscriber.
                HelpCalledExecuted(this, new HelpCalledEventArgs(helpObj.Message, helpObj.Context));
            }
		}
		

		/// <summary>
        /// react to exception
        /// </summary>
        /// <param name="ex"></param>
        private void OnCommandExceptionOccurred(Exception ex)
        {
            // Any unexpected command error puts the chart into ST_INVALID, which blocks
            // editing commands until a new chart is created or opened.
            this.CeChartState = CEChartState.ST_INVALID; 
            // The setter raises no notice, so the state change is announced here for bound
            // controls.
            OnPropertyChanged("CeChartState");

            if (this.CeVMCommandExecuted != null)
            {
                // Only the exception's message reaches the host, tagged as a menu command with
                // UnknownException.
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs(ex.Message, CommandType.Menu,ExceptionType.UnknownException));
            }
         
        }
        private void OnWrongCrcOccurred(WrongCrcException wex)
        {
            // Reached from the mediator's WrongCRC message and from every catch block around
            // commands. A checksum mismatch invalidates the chart the same way an unknown error
            // does.
            this.CeChartState = CEChartState.ST_INVALID;
            OnPropertyChanged("CeChartState");

            if (this.CeVMCommandExecuted != null)
            {
                // WrongChecksum lets the host tell a checksum failure apart from other errors.
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs(wex.Message, CommandType.Menu, ExceptionType.WrongChecksum));
            }
        }

        /// <summary>
        /// set the chart state to changed and disable the grids
        /// </summary>
        private void OnDataChanged()
        {
            // ST_CHANGED_MODE marks unsaved edits in a detail view, and the grids are disabled until
            // that edit is saved, verified or canceled. Once in ST_CHANGED_MODE, or in read-only mode,
            // further change notices are ignored, so DisableGrids runs only once per edit.
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            } 
           // The state is set before DisableGrids, which changes only the controls and the pending
           // request flags.
           this.CeChartState = CEChartState.ST_CHANGED_MODE;
           this.DisableGrids();
        }
        /// <summary>
        /// The same rule applies to option changes: the first change moves the chart to ST_CHANGED_MODE
        /// and locks the grids.
        /// </summary>
        private void cloneGuiVm_OptionChanged(object sender, ObjectEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            } 
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();
        }
        /// <summary>
        /// Subscribed on each new group view model by UpdateGroups and the grouping handlers.
        /// </summary>
        private void AllGroupsVm_GroupsChanged(object sender, ObjectEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            } 
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();
        }


        /// <summary>
        /// Subscribed on the clone bound to infoView each time that clone is rebuilt.
        /// </summary>
        private void CeEditorVmController_CEInformationChanged(object sender, ObjectEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            } 
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();
        }

        /// <summary>
        /// Subscribed on the per-cell view model that OnIntersectionEdit creates for the detail
        /// view.
        /// </summary>
        private void IntersectionViewModel_IntersectionChanged(object sender, IntersectionEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            } 
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();

        }

        /// <summary>
        /// Subscribed each time a cause is opened in OnCauseEdit.
        /// </summary>
        private void CauseViewModel_CauseChanged(object sender, CauseEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            }
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();
        }

        /// <summary>
        /// Subscribed each time an effect is opened in OnEffectEdit.
        /// </summary>
        private void EffectViewModel_EffectChanged(object sender, EffectEditedEventArgs e)
        {
            if (CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState == CEChartState.ST_READONLY_MODE)
            {
                return;
            }
            this.CeChartState = CEChartState.ST_CHANGED_MODE;
            this.DisableGrids();
        }

        #endregion

        #region Some basic method

        private void OnCeCommandExecuted(object sender, CeCommandExecutedEventArgs e)
        {
          if (this.CeVMCommandExecuted != null)
          {
              // Re-raises the message and command type with ExceptionType.None, so any exception
              // type on the incoming arguments is dropped.
              this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs(e.Message, e.CurrentCommandType, ExceptionType.None));
          }
        }


        /// <summary>
        /// notify a command is starting
        /// </summary>
        private void OnCommandStart()
        {
            // raise an event to notify the command starting 
            if (this.CeVMCommandExecuted != null)
            {
                // Start notices are tagged InterComm, while the matching end notice is tagged
                // Menu.
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs("CommandStart", CommandType.InterComm, ExceptionType.None));
            }
        }
        /// <summary>
        /// notify a command was finished
        /// </summary>
        private void OnCommandEnd()
        {
            // IsAllVerified is refreshed before the end notice, so a host reacting to CommandEnd
            // reads the new verification state.
            OnPropertyChanged("IsAllVerified");
            // raise an event to notify a command was finished
            if (this.CeVMCommandExecuted != null)
            {
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs("CommandEnd", CommandType.Menu, ExceptionType.None));
            }
        }

        #endregion

        #region Causes
        /// <summary>
        /// a new cause is start editing (This method is called by mediator class)
        /// </summary>
        /// <param name="iviewModel"></param>
        private void OnCauseEdit(ICauseViewModel iviewModel)
        {
            // Grid selections set below may raise more mediator messages. While this flag is set,
            // OnIntersectionEdit keeps oldRowIndex and oldColIndex as they are.
            this.isCausesClicked = true;

            // A payload that is not a CauseViewModel becomes null here, and the next line then
            // throws NullReferenceException.
            CauseViewModel viewModel = iviewModel as CauseViewModel;
            // The handler is attached on every edit of this view model, so each change to the
            // cause can move the chart to ST_CHANGED_MODE.
            viewModel.CauseChanged += this.CauseViewModel_CauseChanged;
            // The repository is assigned before InitIecVars is called on the view model.
            viewModel.CecRepository = this.CeRepository;
            viewModel.InitIecVars();
            // Unbinding and a layout pass before rebinding make the cause view redraw even when
            // the same view model is opened again.
            this.causeView.DataContext = null;
            this.causeView.UpdateLayout();
            this.causeView.DataContext = viewModel;
            this.causeView.causeNameTxt.Focus();
            // The view order is kept for cancel, undo/redo and delete, which select a row from it.
            this.oldCauseViewOrder = viewModel.Vieworder;
            // Runs only when the cause grid has a selection and the edit did not start from an
            // intersection click, since the double negation equals isIntersectionClicked being
            // false.
            if (this.allCausesView.causeGrid.SelectedIndex != -1 && !this.isIntersectionClicked == true)
            {
                // The selected cause row is combined with the remembered effect column. For
                // example, choosing cause 2 after effect 3 was selected marks cell (2, 3).
                this.oldRowIndex = this.allCausesView.causeGrid.SelectedIndex;
                if (AllEffectsVm.AllEffects != null)
                {
                    if (AllEffectsVm.AllEffects.Count > 0)
                    {
                        this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
                        // The cell is synchronized only when the first intersection row has single
                        // intersections.
                        if (AllIntersectionsVm.AllIntersections[0].CurrentSingleIntersectionVMList.Count > 0)
                        {
                            // Looking up or selecting the cell only affects the display, so any
                            // exception is swallowed and the selection stays as it was.
                            try
                            {
                                DataGridCell cell = this.mydgHelper.GetCell(allIsView.intersectionGrid, this.oldRowIndex, this.oldColIndex);
                                if (cell != null)
                                {
                                        // The view model learns the current column and row before
                                        // the cell is visibly selected.
                                        AllIntersectionsVm.SetCurrentColRow(oldColIndex, oldRowIndex);
                                    cell.IsSelected = true;
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
                else
                {
                    // With no effect list, every intersection cell is unselected.
                    this.allIsView.intersectionGrid.UnselectAllCells();
                }
            }
            // Opening a cause cancels any pending cut or delete request, and IsCauseEdited makes
            // causes the target of copy, cut and paste.
            this.isCutRequested = false;

            this.isEffectDeleteRequested = false;
            this.isCauseDeleteRequested = false;
            this.IsEffectEdited = false;
            this.IsCauseEdited = true;
            this.isCausesClicked = false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnCauseDoVerify(CauseViewModel viewModel )
        {
            // The view order is kept for the reselection after verify. A checksum failure
            // invalidates the chart, while other exceptions propagate to the caller.
            this.oldCauseViewOrder = viewModel.Vieworder;
            try
            {
                this.manager.Execute(new VerifyCauseCommand(this.CeRepository, viewModel));
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// cause is verified 
        /// </summary>
        private void OnCauseVerified()
        {
            // EnableGrids ends ST_CHANGED_MODE before the cause list is rebound.
            this.EnableGrids();
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            // Setting -1 first makes the grid raise a selection change even when oldRowIndex
            // equals the current index.
            this.allCausesView.causeGrid.SelectedIndex = -1;
            this.allCausesView.causeGrid.SelectedIndex = this.oldRowIndex;

        }
        /// <summary>
        /// cause changes are dismissed !
        /// </summary>
        private void OnCauseCanceled()
        {
            // undo paste command
            this.EnableGrids();
            // isPasted is set only by a paste from a copy, whose PasteCauseCommand was executed
            // just before, so canceling drops that entry from the undo history.
            if (this.isPasted == true)
            {
                this.manager.RemoveLastUndoCommand();
            }
            this.isPasted = false;
            this.causeView.DataContext = null;
            this.allCausesView.causeGrid.SelectedIndex = -1;
            // Cancel selects by the view order of the cause that was open, while verify selects by
            // oldRowIndex.
            this.allCausesView.causeGrid.SelectedIndex = this.oldCauseViewOrder;
            this.causeView.UpdateLayout();
            this.causeView.causeScroll.ScrollToHome();

            // notify the cause changes are dismissed
            if (this.CeVMCommandExecuted != null)
            {
                // Only cause cancels send this notice to the host, tagged as a context menu
                // command.
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs("OnCauseCanceled", CommandType.ContextMent, ExceptionType.None));
            }
        }
        
        /// <summary>
        /// cause is saved after by undo/redo
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnCauseSavedUndoRedo(CauseViewModel viewModel)
        {
            // Undo or redo has already changed the repository, so this handler only re-enables and
            // rebinds without executing a command.
            this.EnableGrids();
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            this.allCausesView.causeGrid.UpdateLayout();
            this.allCausesView.causeGrid.SelectedIndex = this.oldCauseViewOrder;   
        }

        /// <summary>
        /// cause is saved
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnCauseSaved(CauseViewModel viewModel)
        {
            // undo paste command
            if (this.isPasted == true)
            {
                this.manager.RemoveLastUndoCommand();
            }
            // The flag is always reset, whether or not a paste preceded the save.
            this.isPasted = false;
            // The flag keeps intersection regeneration and index updates away while the save
            // command runs.
            this.isCausesClicked = true;
            // The state before the edit is rebuilt from OldCEObject as a separate view model and
            // handed to SaveCauseCommand with the IsNew flag, so the command holds both states.
            CauseViewModel oldViewModel =new CauseViewModel(viewModel.OldCEObject as Cause, viewModel.OldCEObject.IsNew, CeRepository, myMediator);
            this.manager.Execute(new SaveCauseCommand(this.CeRepository, viewModel, oldViewModel, viewModel.OldCEObject.IsNew));
            this.EnableGrids();
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            this.allCausesView.causeGrid.UpdateLayout();
            
            // The IEC and OPC variable views are rebuilt from the repository after the save.
            this.UpdateIecvars();
            // OnIntersectionChanged later reads this flag to select and scroll to the saved cause
            // row.
            this.causeSaved = true;
            this.isCausesClicked = false;
        }
        /// <summary>
        /// cause was deleted 
        /// </summary>
        private void OnCauseDeleted()
        {
            // The cause list is rebound and the detail view emptied, because the deleted cause can
            // no longer be shown.
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            this.causeView.DataContext = null;
            this.isCauseDeleteRequested = false;
            // Deleting view order 0 selects row 0 when causes remain, and otherwise the previous
            // row is selected. Deleting view order 3 selects row 2, and deleting the only cause
            // gives index -1.
            if (this.oldCauseViewOrder == 0 && this.AllCausesVm.AllCauses.Count > 0)
            {
                this.allCausesView.causeGrid.SelectedIndex = 0;
            }
            else
            {
                this.allCausesView.causeGrid.SelectedIndex = this.oldCauseViewOrder - 1;
            }
            // With no causes left, the effect selection and the intersection detail are cleared as
            // well.
            if (this.AllCausesVm.AllCauses.Count == 0)
            {
                this.allEffectsView.effectGrid.SelectedIndex = -1;
                this.currentIsView.DataContext = null;
            }


            //update groups and iecvars
            this.UpdateGroups();
            this.UpdateIecvars();
        }

        /// <summary>
        /// new cause is inserted 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnCauseInserted(CauseViewModel viewModel)
        {
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            // Setting -1 first forces a selection change when the inserted row reuses the
            // remembered index.
            this.allCausesView.causeGrid.SelectedIndex = -1;
            this.allCausesView.causeGrid.SelectedIndex = this.oldRowIndex;
            this.allCausesView.UpdateLayout();

            // The variable views and the groups are rebuilt because the inserted cause may bring
            // its own entries.
            this.UpdateIecvars();
            //update groups and iecvars
            this.UpdateGroups();
        }
        /// <summary>
        /// new cause is added 
        /// </summary>
        private void OnCauseAdded()
        {
            this.allCausesView.DataContext = null;
            this.allCausesView.DataContext = this.AllCausesVm;
            // A new cause is appended, so both remembered indices point to the last row. With 5
            // causes both become 4.
            this.oldCauseViewOrder = this.oldRowIndex = this.AllCausesVm.AllCauses.Count - 1;
            this.allCausesView.causeGrid.SelectedIndex = this.AllCausesVm.AllCauses.Count - 1;
        }
        #endregion
        #region Effects


        /// <summary>
        /// a new effect will be inserted (This method is called by mediator class)
        /// the content of Datagrid causeView.DataGroup will be reset !
        /// </summary>
        /// <param name="iviewModel"></param>
        private void OnEffectEdit(IEffectViewModel iviewModel)
        {
            // Same sequence as OnCauseEdit with causes and effects swapped, so that the remembered
            // indices survive the grid selections made here.
            this.isEffectsClicked = true;
            EffectViewModel viewModel = iviewModel as EffectViewModel;
            // A payload that is not an EffectViewModel becomes null here and throws on this line.
            viewModel.EffectChanged += this.EffectViewModel_EffectChanged;
            viewModel.CecRepository = this.CeRepository;
            viewModel.InitIecVars();
            this.effectView.DataContext = null;
            this.effectView.UpdateLayout();
            this.effectView.DataContext = viewModel;
            this.effectView.effectNameTxt.Focus();
            // Kept for cancel, undo/redo and delete of this effect.
            this.oldEffectViewOrder = viewModel.Vieworder;
            // Runs only when an effect is selected and the edit did not start from an intersection
            // click.
            if (this.allEffectsView.effectGrid.SelectedIndex != -1 && !this.isIntersectionClicked == true)
            {
                // The selected effect column is combined with the remembered cause row. Effect 4
                // after cause 1 marks cell (1, 4).
                this.oldColIndex = this.allEffectsView.effectGrid.SelectedIndex;
                if (this.AllCausesVm.AllCauses != null)
                {
                    if (this.AllCausesVm.AllCauses.Count > 0)
                    {
                        this.allCausesView.causeGrid.SelectedIndex = this.oldRowIndex;
                        // The intersection row count is checked before the first row is read.
                        if (this.AllIntersectionsVm.AllIntersections.Count > 0)
                        {
                            if (AllIntersectionsVm.AllIntersections[0].CurrentSingleIntersectionVMList.Count > 0)
                            {
                                // Display errors while selecting the cell are swallowed.
                                try
                                {
                                    DataGridCell cell = this.mydgHelper.GetCell(allIsView.intersectionGrid, this.oldRowIndex, this.oldColIndex);
                                    if (cell != null)
                                    {
                                        {
                                            AllIntersectionsVm.SetCurrentColRow(oldColIndex, oldRowIndex);
                                        }
                                        cell.IsSelected = true;
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
                else
                {
                    // With no cause list, every intersection cell is unselected.
                    this.allIsView.intersectionGrid.UnselectAllCells();
                }
            }
            // Opening an effect cancels pending requests and makes effects the target of copy, cut
            // and paste.
            this.isEffectDeleteRequested = false;
            this.isCauseDeleteRequested = false;
            this.isCutRequested = false;

            this.IsEffectEdited = true;
            this.isEffectsClicked = false;
            this.IsCauseEdited = false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnEffectDoVerify(EffectViewModel viewModel)
        {
            // The view order is kept for the reselection after verify, and a checksum failure
            // invalidates the chart.
            this.oldEffectViewOrder = viewModel.Vieworder;
            try
            {
                this.manager.Execute(new VerifyEffectCommand(this.CeRepository, viewModel));
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// effect is verified 
        /// </summary>
        private void OnEffectVerified()
        {
            // EnableGrids ends ST_CHANGED_MODE, and the effect list is rebound with a forced
            // selection change on oldColIndex.
            this.EnableGrids();
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.allEffectsView.effectGrid.SelectedIndex = -1;
            this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
            // The intersection columns are regenerated, since a verified effect is a column of
            // that grid.
            this.UpdateIntersectionGrid();
            // The selected effect is scrolled into view after the columns are rebuilt.
            this.allEffectsView.effectGrid.ScrollIntoView(this.AllEffectsVm.SelectedEffect);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnEffectSavedUndoRedo(EffectViewModel viewModel)
        {
            // Undo or redo has already applied the change, so the list is only rebound and the
            // effect at oldEffectViewOrder selected.
            this.EnableGrids();
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.allEffectsView.effectGrid.UpdateLayout();
            this.allEffectsView.effectGrid.SelectedIndex = this.oldEffectViewOrder;
        }
        /// <summary>
        /// effect will be saved
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnEffectSaved(EffectViewModel viewModel)
        {
            // undo paste command
            if (this.isPasted == true)
            {
                this.manager.RemoveLastUndoCommand();
            }
            // The flag is always reset, whether or not a paste preceded the save.
            this.isPasted = false;
            // The flag keeps intersection regeneration and index updates away while the save
            // command runs.
            this.isEffectsClicked = true;
            // The state before the edit is rebuilt from OldCEObject and handed to
            // SaveEffectCommand together with the edited view model and the IsNew flag.
            EffectViewModel oldViewModel = new EffectViewModel(viewModel.OldCEObject as Effect, viewModel.OldCEObject.IsNew, CeRepository, myMediator);
            this.manager.Execute(new SaveEffectCommand(this.CeRepository, viewModel, oldViewModel, viewModel.OldCEObject.IsNew));
            this.EnableGrids();
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.allEffectsView.UpdateLayout();
            this.UpdateIecvars();
            // OnIntersectionChanged later reads this flag to select and scroll to the saved effect
            // column.
            this.effectSaved = true;
            this.isEffectsClicked = false;

        }
        /// <summary>
        /// effecte changes are dismissed
        /// </summary>
        private void OnEffectCanceled()
        {
            // undo paste command
            if (this.isPasted == true)
            {
                // A paste from a copy left its command last on the undo stack, and canceling drops
                // it again.
                this.manager.RemoveLastUndoCommand();
            }
            this.isPasted = false;

            // The grids are enabled and the detail view emptied before the effect list is
            // reselected.
            this.EnableGrids();
            this.effectView.DataContext = null;
            this.allEffectsView.effectGrid.SelectedIndex = -1;
            // Effect cancel selects by oldColIndex. No cancel notice goes to the host here.
            this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
            this.effectView.UpdateLayout();
            this.effectView.effectScroll.ScrollToHome();
        }
        /// <summary>
        /// effect was deleted 
        /// </summary>
        private void OnEffectDeleted()
        {
            // The effect list is rebound and the detail view emptied, because the deleted effect
            // can no longer be shown.
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.effectView.DataContext = null;
            this.isEffectDeleteRequested = false;
            // Deleting view order 0 selects row 0 when effects remain, and otherwise the previous
            // row is selected. Deleting view order 2 selects 1, and deleting the only effect gives
            // -1.
            if (this.oldEffectViewOrder == 0 && this.AllEffectsVm.AllEffects.Count > 0)
            {
                this.allEffectsView.effectGrid.SelectedIndex = 0;
            }
            else
            {
                this.allEffectsView.effectGrid.SelectedIndex = this.oldEffectViewOrder - 1;
            }
            // With no effects left, the cause selection and the intersection detail are cleared.
            if (AllEffectsVm.AllEffects.Count == 0)
            {
                this.allCausesView.causeGrid.SelectedIndex = -1;
                this.currentIsView.DataContext = null;
            }


            //update groups
            UpdateGroups();
            //update iecvars
            UpdateIecvars();

            
        }
        /// <summary>
        /// new effect is inserted 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnEffectInserted(EffectViewModel viewModel)
        {
           
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.allEffectsView.effectGrid.UpdateLayout();
            // The remembered column is selected after a layout pass, so the inserted effect's row
            // exists in the grid.
            this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
            //update iecvars
            UpdateIecvars();

            //update all groups view
            UpdateGroups();
            
            
        }
        /// <summary>
        /// new effect is added 
        /// </summary>
        private void OnEffectAdded()
        {
            this.allEffectsView.DataContext = null;
            this.allEffectsView.DataContext = this.AllEffectsVm;
            // A new effect is appended, so both remembered indices point to the last one. With 3
            // effects both become 2.
            this.oldEffectViewOrder = this.oldColIndex = this.AllEffectsVm.AllEffects.Count - 1;
            this.allEffectsView.effectGrid.SelectedIndex = this.AllEffectsVm.AllEffects.Count - 1;
        }
        #endregion
        #region intersections

        private void UpdateIntersectionGrid()
        {
            // Columns are regenerated only when no cause or effect handler is running, and the
            // remembered cell is selected in either case.
            if (!isCausesClicked && !isEffectsClicked)
            {
                IntersectionGenerationEventArgs e1 = new IntersectionGenerationEventArgs();
                this.OnIntersectionGeneration(this, e1);
            }

            // Cell selection only affects the display, so any exception is swallowed.
            try
            {
                DataGridCell cell = this.mydgHelper.GetCell(allIsView.intersectionGrid, this.oldRowIndex, this.oldColIndex);
                if (cell != null)
                {
                    cell.IsSelected = true;
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// current intersection will be updated (This method is called by mediator class)
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnIntersectionEdit(CurrentSingleIntersectionViewModel viewModel)
        {
            // The flag tells OnCauseEdit and OnEffectEdit, which may be started by the grid
            // selections set below, to leave the intersection cell alone.
            this.isIntersectionClicked = true;
            // A column of -1 means none was reported, so the remembered column stays. Updates are
            // also skipped while a cause or effect handler runs.
            if (viewModel.CurrentColIdx != -1 && this.isEffectsClicked == false && this.isCausesClicked == false)
            {
                this.oldColIndex = viewModel.CurrentColIdx;
            }
            if (viewModel.CurrentRowIdx != -1 && this.isEffectsClicked == false && this.isCausesClicked == false)
            {
                this.oldRowIndex = viewModel.CurrentRowIdx;
            }

            // The row selection is dropped first, so only the single cell found below ends up
            // selected.
            this.allIsView.intersectionGrid.SelectedIndex = -1;
            // When no cell is found, the detail view keeps its previous content, but the cause and
            // effect grids are still synchronized.
            DataGridCell cell = this.mydgHelper.GetCell(allIsView.intersectionGrid, this.oldRowIndex, this.oldColIndex);
            if (cell != null)
            {
                this.AllIntersectionsVm.SetCurrentColRow(oldColIndex, oldRowIndex);
                cell.IsSelected = true;
                // A separate view model is created from the grid's cell view model at
                // [oldRowIndex][oldColIndex] and bound to the detail view. The grid cell's own
                // view model is not bound there.
                CurrentSingleIntersectionViewModel viewModel1 = new CurrentSingleIntersectionViewModel(((this.AllIntersectionsVm.AllIntersections[this.oldRowIndex] as CurrentRowIntersectionViewModel).CurrentSingleIntersectionVMList[this.oldColIndex] as CurrentSingleIntersectionViewModel), this.CeRepository, myMediator);
                // The handler moves the chart to ST_CHANGED_MODE on the first edit of this cell.
                viewModel1.IntersectionChanged += this.IntersectionViewModel_IntersectionChanged;
                viewModel1.CurrentColIdx = this.oldColIndex;
                viewModel1.CurrentRowIdx = this.oldRowIndex;

                this.currentIsView.DataContext = null;
                this.currentIsView.DataContext = viewModel1;
            }
            // The cause and effect grids follow the cell. Cell (2, 4) selects cause 2 and effect
            // 4.
            this.allEffectsView.effectGrid.SelectedIndex = oldColIndex;
            this.allEffectsView.effectGrid.UpdateLayout();

            this.allCausesView.causeGrid.SelectedIndex = oldRowIndex;
            this.allCausesView.causeGrid.UpdateLayout();

            // Opening a cell cancels pending requests and clears both edit flags, so copy and
            // paste are unavailable while a cell is current.
            this.isCutRequested = false;
            this.isEffectDeleteRequested = false;
            this.isCauseDeleteRequested = false;
            this.IsEffectEdited = false;
            this.IsCauseEdited = false;
            this.isIntersectionClicked = false;
        }
        /// <summary>
        /// the intersections changes will be done by ViewModels
        /// </summary>
        private void OnIntersectionChanged()
        {
            //  Update the intersection
            this.allIsView.intersectionGrid.ItemsSource = null;
            // Setting ItemsSource to null first forces the grid to rebind the same collection, and
            // the columns are then regenerated.
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;
            this.OnIntersectionGeneration(this, new IntersectionGenerationEventArgs());
            // The selected cause and effect are scrolled into view after the rebuild.
            if (this.oldRowIndex != -1 && this.allCausesView.causeGrid.SelectedItem != null)
            {
                this.allCausesView.causeGrid.ScrollIntoView(this.allCausesView.causeGrid.SelectedItem);
            }
            if (this.oldColIndex != -1 && this.allEffectsView.effectGrid.SelectedItem != null)
            {
                this.allEffectsView.effectGrid.ScrollIntoView(this.allEffectsView.effectGrid.SelectedItem);
            }

            //Set single intersection and current cell
            if (this.allCausesView.causeGrid.SelectedIndex != -1 && this.isIntersectionClicked == false)
            {
                // The remembered row follows the cause grid unless the change came from an
                // intersection click.
                this.oldRowIndex = this.allCausesView.causeGrid.SelectedIndex;
                if (this.AllEffectsVm.AllEffects.Count > 0 && this.AllCausesVm.AllCauses.Count > 0)
                {
                    this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
                    // The cell is looked up only when the regenerated grid has columns, and lookup
                    // errors are swallowed.
                    if (allIsView.intersectionGrid.Columns.Count > 0)
                    {
                        try
                        {
                            DataGridCell cell = this.mydgHelper.GetCell(allIsView.intersectionGrid, this.oldRowIndex, this.oldColIndex);
                            if(cell!=null)
                            {
                                this.AllIntersectionsVm.SetCurrentColRow(oldColIndex, oldRowIndex);
                                cell.IsSelected = true;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            // causeSaved and effectSaved are each handled once, selecting and scrolling to the
            // saved row or column before the flag is cleared.
            if (this.causeSaved == true)
            {
                this.allCausesView.causeGrid.SelectedIndex = this.oldRowIndex;
                this.allCausesView.causeGrid.ScrollIntoView(this.allCausesView.causeGrid.SelectedItem);
                this.causeSaved = false;
            }
            if (this.effectSaved == true)
            {
                this.allEffectsView.effectGrid.SelectedIndex = this.oldColIndex;
                this.allEffectsView.effectGrid.ScrollIntoView(this.allEffectsView.effectGrid.SelectedItem);
                this.effectSaved = false;
            }
           
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnIntersectionDoVerify(CurrentSingleIntersectionViewModel viewModel)
        {
            // The verify command is undoable, and a checksum failure invalidates the chart.
            try
            {
                this.manager.Execute(new VerifyIntersectionCommand(this.CeRepository, viewModel));
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// intersection is verify
        /// </summary>
        private void OnIntersectionVerified(CurrentSingleIntersectionViewModel viewModel)
        {
            // The grids are enabled, and the detail view is bound to the view model carried by the
            // verified message.
            this.EnableGrids();

            this.currentIsView.DataContext = viewModel;
            // The intersection grid is rebound to the same collection and the remembered cell
            // selected again.
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;
            this.UpdateIntersectionGrid();
        }

        /// <summary>
        /// intersection changes are saved !
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnIntersectionSavedUndoRedo(CurrentSingleIntersectionViewModel viewModel)
        {
            this.EnableGrids();
            this.currentIsView.DataContext = viewModel;
            // Undo or redo has already applied the change, so the grid is only rebound and the
            // selection restored.
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;
            this.UpdateIntersectionGrid();
            if (this.oldRowIndex != -1 && this.allCausesView.causeGrid.SelectedItem != null)
            {
                this.allCausesView.causeGrid.ScrollIntoView(this.allCausesView.causeGrid.SelectedItem);
            }
            if (this.oldColIndex != -1 && this.allEffectsView.effectGrid.SelectedItem != null)
            {
                this.allEffectsView.effectGrid.ScrollIntoView(this.allEffectsView.effectGrid.SelectedItem);
            }
        }
        /// <summary>
        /// intersection changes are saved !
        /// </summary>
        /// <param name="viewModel"></param>
        private void OnIntersectionSaved(CurrentSingleIntersectionViewModel viewModel)
        {

            // The cell before the edit is rebuilt from OldSingleIntersection so that
            // SaveIntersectionCommand holds both the old and the new state.
            CurrentSingleIntersectionViewModel oldViewModel = new CurrentSingleIntersectionViewModel(viewModel.OldSingleIntersection as SingleIntersection, CeRepository, myMediator);
            manager.Execute(new SaveIntersectionCommand(this.CeRepository, viewModel, oldViewModel));
            this.EnableGrids();
            // After the save, the grid is rebound and the remembered cell and rows are shown
            // again.
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;
            this.UpdateIntersectionGrid();
            if (this.oldRowIndex != -1 && this.allCausesView.causeGrid.SelectedItem != null)
            {
                this.allCausesView.causeGrid.ScrollIntoView(this.allCausesView.causeGrid.SelectedItem);
            }
            if (this.oldColIndex != -1 && this.allEffectsView.effectGrid.SelectedItem != null)
            {
                this.allEffectsView.effectGrid.ScrollIntoView(this.allEffectsView.effectGrid.SelectedItem);
            }

            if (this.CeVMCommandExecuted != null)
            {
                // An end notice tells the host the intersection save has finished.
                this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs("OnIntersectionSaved END", CommandType.ContextMent, ExceptionType.None));
            }

        }
        /// <summary>
        /// intersection is canceled!
        /// </summary>
        private void OnIntersectionCanceled()
        {

            // The detail view is emptied, and the grid is rebound from the unchanged collection.
            this.EnableGrids();
            this.currentIsView.DataContext = null;
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;
            this.UpdateIntersectionGrid(); 
        }
        #endregion

        #region CEInfomation

        /// <summary>
        /// CEinformation is canceled, a new ceinformation viewmodel will be created and the controller will refresh
        /// the ceinformationview
        /// </summary>
        private void OnCEInformationCanceled()
        {
            // A WrongCrcException from enabling the grids or from rebuilding the view model
            // invalidates the chart.
            try
            {
                this.EnableGrids();

                // A new view model is read from the repository, so the canceled edits on the old
                // clone are dropped.
                this.CEInfoVm = new CEInformationViewModel(this.CeRepository, myMediator);
                // As in InitializeController, the view gets a clone with the change handler
                // attached.
                CEInformationViewModel clone = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
                clone.CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
                this.infoView.DataContext = clone;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }

        }
        /// <summary>
        /// ceinformation changes are saved: the save is put on the undo stack and the controller
        /// refreshes the ceinformationview
        /// </summary>
        private void OnCEInformationSaved(CEInformationViewModel viewModel)
        {
            try
            {
                // The information before the edit becomes its own view model, so the save command
                // holds both states.
                CEInformationViewModel oldViewModel = new CEInformationViewModel(viewModel.OldInformation, this.CeRepository, myMediator);
                this.manager.Execute(new SaveCEInformationCommand(this.CeRepository, viewModel, oldViewModel));
                // After the save command, the grids are enabled and the information view is
                // rebuilt from the repository.
                this.EnableGrids();
                this.CEInfoVm = new CEInformationViewModel(this.CeRepository, myMediator);
                CEInformationViewModel clone = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
                clone.CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
                this.infoView.DataContext = clone;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// Undo or redo has already applied the change, so no command runs and the view is only
        /// rebuilt from the repository.
        /// </summary>
        private void OnCEInformationSavedUndoRedo(CEInformationViewModel viewModel)
        {
            try
            {
                this.EnableGrids();

                this.CEInfoVm = new CEInformationViewModel(this.CeRepository, myMediator);
                CEInformationViewModel clone = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
                clone.CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
                this.infoView.DataContext = clone;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }

        }

        /// <summary>
        /// verify was done by the user. enable the user inferfaces
        /// </summary>
        private void OnCEInformationVerified()
        {
            try
            {
                // The information view is rebuilt after a verify, and IsAllVerified is announced
                // because this verify can change it.
                this.EnableGrids();
                this.CEInfoVm = new CEInformationViewModel(this.CeRepository, myMediator);
                CEInformationViewModel clone = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
                clone.CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
                this.infoView.DataContext = clone;
                this.OnPropertyChanged("IsAllVerified");
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// execute the verify command for the ce information
        /// </summary>
        private void OnCEInformationDoVerify()
        {
            // The verify command takes only the repository and goes onto the undo stack.
            try
            {
                this.manager.Execute(new VerifyCEInformationCommand(this.CeRepository));
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        #endregion // CEInformation

        #region Grouping

        /// <summary>
        /// reset groups
        /// </summary>
        private void OnGroupingCanceled()
        {
            // Canceled group edits are dropped by building a new group view model from the
            // repository.
            this.EnableGrids();

            this.AllGroupsVm = null;

            this.AllGroupsVm = new AllGroupsViewModel(this.CeRepository, this.groupView.groupGrid, myMediator);
            this.groupView.DataContext = null;
            this.groupView.UpdateLayout();
            this.AllGroupsVm.GroupsChanged += AllGroupsVm_GroupsChanged;
            this.groupView.DataContext = AllGroupsVm;
            // The first group is refreshed and selected whenever the grid has rows.
            if (this.groupView.groupGrid.Items.Count > 0)
            {
                this.groupView.groupGrid.Items.Refresh();
                this.groupView.groupGrid.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void OnGroupingSaved()
        {
            // Saving rebuilds the groups the same way canceling does, reading them back from the
            // repository.
            this.EnableGrids();
            this.AllGroupsVm = null;

            this.AllGroupsVm = new AllGroupsViewModel(this.CeRepository, this.groupView.groupGrid, myMediator);
            this.groupView.DataContext = null;
            this.groupView.UpdateLayout();
            this.AllGroupsVm.GroupsChanged += AllGroupsVm_GroupsChanged;
            this.groupView.DataContext = AllGroupsVm;
            if (this.groupView.groupGrid.Items.Count > 0)
            {
                this.groupView.groupGrid.Items.Refresh();
                this.groupView.groupGrid.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// focus the group name of the added group.
        /// </summary>
        private void OnGroupingAdded()
        {
            // The name box of the added group gets focus with its text selected, ready to be
            // overwritten.
            this.groupView.grNameTxt.Focus();
            this.groupView.grNameTxt.SelectAll();
        }
        #endregion Grouping

        #region GuiViewOptions
        /// <summary>
        /// Options saved or canceled: the grids are enabled and the options view reloaded.
        /// </summary>
        private void OnGuiViewOptionsChanged()
        {
            // Both options messages end the pending edit and show the options as stored in the
            // repository.
            this.EnableGrids();
            this.UpdateOptions();
        }
        #endregion GuiViewOptions

        #region OpcVar

        /// <summary>
        /// OpcVar changes are canceled
        /// </summary>
        private void OnOpcVarCanceled()
        {
            // A new OPC variable view model built from the repository replaces the edited one,
            // dropping the canceled changes.
            this.EnableGrids();

            this.AllOpcVarVm = null;

            this.AllOpcVarVm = new AllOpcVariablesViewModel(this.CeRepository, this.opcvarView.opcvarGrid, myMediator);
            this.opcvarView.DataContext = null;
            this.opcvarView.UpdateLayout();
            this.opcvarView.DataContext = this.AllOpcVarVm;
        }
        /// <summary>
        /// OpcVar changes are saved
        /// </summary>
        private void OnOpcVarSaved()
        {
            // After a save, the OPC variable view is rebuilt the same way from the repository.
            this.EnableGrids();

            this.AllOpcVarVm = null; 
            
            this.AllOpcVarVm = new AllOpcVariablesViewModel(this.CeRepository, this.opcvarView.opcvarGrid, myMediator);
            this.opcvarView.DataContext = null;
            this.opcvarView.UpdateLayout();
            this.opcvarView.DataContext = this.AllOpcVarVm;
        }
        #endregion OpcVar

        #region IecVar



        private void UpdateIecvars()
        {
                // Both the IEC and the OPC variable views are rebuilt from the repository, because
                // cause and effect changes can affect either list.
                this.AllIecVarVm = null;
                this.AllIecVarVm = new AllIecVariablesViewModel(this.CeRepository, this.mappingView.iecvarGrid, myMediator);
                this.mappingView.DataContext = null;
                this.mappingView.UpdateLayout();
                this.mappingView.DataContext = this.AllIecVarVm;

                this.AllOpcVarVm = null;

                this.AllOpcVarVm = new AllOpcVariablesViewModel(this.CeRepository, this.opcvarView.opcvarGrid, myMediator);
                this.opcvarView.DataContext = null;
                this.opcvarView.UpdateLayout();
                this.opcvarView.DataContext = this.AllOpcVarVm;
        }
        private void OnIecVarCanceled()
        {
            // EnableGrids itself calls UpdateIecvars, so canceling rebuilds the IEC and OPC views
            // without further code.
            this.EnableGrids();
        }
        private void OnIecVarSaved()
        {
            // The saved IEC variables are reloaded, and the last one in the list is scrolled into
            // view.
            this.EnableGrids();
            this.AllIecVarVm = null;
            this.AllIecVarVm = new AllIecVariablesViewModel(this.CeRepository, this.mappingView.iecvarGrid, myMediator);
            this.mappingView.DataContext = null;
            this.mappingView.UpdateLayout();
            this.mappingView.DataContext = this.AllIecVarVm;
            this.mappingView.iecvarGrid.ScrollIntoView(this.AllIecVarVm.AllIecVars[this.AllIecVarVm.AllIecVars.Count - 1]);
        }

        /// <summary>
        /// 
        /// </summary>
        private void OnIecVarAdded()
        {
            // The name box of the new IEC variable gets focus with its text selected.
            this.mappingView.varCecNameTxt.Focus();
            this.mappingView.varCecNameTxt.SelectAll();
        }
        #endregion // IecVar

        /// <summary>
        /// check the current state of cechart editor
        /// </summary>
        /// <returns></returns>
        private bool IsFunctionAvailible()
        {
            // Editing commands are refused while an edit is pending (ST_CHANGED_MODE), in read-only
            // mode, after an error, and while online. New, open, close and save check only
            // ST_CHANGED_MODE, so they stay available after an error.
            if(CeChartState == CEChartState.ST_CHANGED_MODE || CeChartState ==CEChartState.ST_READONLY_MODE || CeChartState == CEChartState.ST_INVALID || CeChartState ==CEChartState.ST_ONLINE_MODE)
            {
                return false;
            }
            // Any other state, such as ST_EDIT_MODE, allows editing commands.
            return true;
        }

        #region Graphic display

        /// <summary>
        /// Generate the intersectons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIntersectionGeneration(object sender, IntersectionGenerationEventArgs e)
        {
            // Generate Grid
            this.allIsView.intersectionGrid.Columns.Clear();

            // Generate Grid Cells
            if (IntersectionViewUpdate != null)
            {
                // The cells are created by whoever handles IntersectionViewUpdate, after the
                // columns have been cleared above.
                IntersectionViewUpdate(this, new IntersectionViewUpdateEventArgs());
            }
        }

        #endregion // Graphic display

        #region Commands

        #region the public methods for the command execution; these methods are called from menu or toolstrip
        /// <summary>
        /// add new cause
        /// </summary>
        public void AddNewCause()
        {
            // Every public command checks its own Can... method first, so a call from an unchecked
            // menu path does nothing when the command is unavailable.
            if (!this.CanAddNewCause())
            {
                return;
            }
            // The remembered view order is 0 for an empty list, the selected cause's view order
            // when one is selected, and otherwise the last index. With 6 causes and none selected
            // it is 5.
            if (this.AllCausesVm.AllCauses.Count == 0)
            {
                this.oldCauseViewOrder = 0;
            }
            else
            if (this.AllCausesVm.SelectedCause != null)
            {
                this.oldCauseViewOrder = (this.AllCausesVm.SelectedCause as CauseViewModel).Vieworder;
            }
            else
            {
                this.oldCauseViewOrder = this.AllCausesVm.AllCauses.Count - 1;
            }
            try
            {
                // The view model's add command gets the controller as its parameter. After a
                // successful add, the copy buffer is emptied.
                this.AllCausesVm.AddNewCauseCommand.Execute(this);
                this.copyObject = null;

            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// to check can add new cause
        /// </summary>
        /// <returns></returns>
        public bool CanAddNewCause()
        {

            // Adding needs only an editable state, not a selection.
            if (!this.IsFunctionAvailible()) { return false; }

            return true;
        }


        /// <summary>
        /// insert new cause
        /// </summary>
        public void InsertNewCause()
        {
            if (!this.CanInsertNewCause())
            {
                return;
            }

            try
            {
                // The new cause is placed relative to the selected cause, which CanInsertNewCause
                // guarantees is set.
                this.AllCausesVm.InsertNewCauseCommand.Execute(this.AllCausesVm.SelectedCause);
                this.copyObject = null;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }

        }

        /// <summary>
        /// to check whether a new cause can be inserted
        /// </summary>
        /// <returns></returns>
        public bool CanInsertNewCause()
        {
            // Inserting is refused in any non-editable state and while a group filter is on.
            if (!this.IsFunctionAvailible()) { return false; }

            if (this.IsFilter == true)
            {
                return false;
            }

            // A selected cause and a non-empty list are both required.
            if(this.AllCausesVm.SelectedCause!=null  && this.AllCausesVm.AllCauses.Count>0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Request Delete Cause. 
        /// if an cause delete was requested, the second call will execute the command delete
        /// </summary>
        public void RequestDeleteCause() // no menu for this command
        {
            // The request is recorded without checking CanRequestDeleteCause.
            this.isCauseDeleteRequested = true;
        }

        /// <summary>
        /// to check whether request to delete cause can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanRequestDeleteCause()
        {
            if (!this.IsFunctionAvailible()) { return false; }

            return true;
        }
        /// <summary>
        /// delete the selected cause
        /// </summary>
        public void DeleteCause(bool isCut)
        {
            if (!this.CanDeleteCause())
            {
                return;
            }
            
            // Without a pending request, the call does nothing.
            if (this.isCauseDeleteRequested == false)
                return; 

            // When no cause is selected or the row check fails, nothing is deleted and the request
            // stays pending.
            if (this.AllCausesVm.SelectedCause != null && this.AllCausesVm.AllCauses.Count > 0 &&
                this.CeRepository.GetUnfilteredIntersections().Count > (this.AllCausesVm.SelectedCause as CauseViewModel).Vieworder)
            {
                try
                {
                    List<IRowIntersection> temp = this.CeRepository.GetUnfilteredIntersections();
                    // The row passed to DeleteCauseCommand comes from the unfiltered intersection
                    // list at the cause's view order. The guard above requires more unfiltered
                    // rows than that view order, so a cause at view order 3 needs at least 4 rows.
                    this.manager.Execute(new DeleteCauseCommand(this.CeRepository, this.AllCausesVm.SelectedCause as CauseViewModel, temp[(this.AllCausesVm.SelectedCause as CauseViewModel).Vieworder] as RowIntersection));
                    // A successful delete consumes the request.
                    this.isCauseDeleteRequested = false;
                    // A delete that is part of a cut keeps copyObject for the following paste,
                    // while a plain delete empties the buffer.
                    if (!isCut)
                    {
                        this.copyObject = null;
                    }

                }
                catch (WrongCrcException e)
                {
                    this.OnWrongCrcOccurred(e);
                    return;
                }
            }
        }
        /// <summary>
        /// to check whether delete can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteCause()
        {
            // Both an editable state and a pending request are required.
            if (!this.IsFunctionAvailible()) { return false; }

            if (this.isCauseDeleteRequested == false)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// add a new effect 
        /// </summary>
        public void AddNewEffect()
        {
            if (!this.CanAddNewEffect())
            {
                return;
            }
            // The remembered view order is 0 for an empty list, the selected effect's view order
            // when one is selected, and otherwise the last index.
            if (this.AllEffectsVm.AllEffects.Count == 0)
            {
                this.oldEffectViewOrder = 0;
            }
            else
            if (this.AllEffectsVm.SelectedEffect != null)
            {
                this.oldEffectViewOrder = (this.AllEffectsVm.SelectedEffect as EffectViewModel).Vieworder;
            }
            else
            {
                this.oldEffectViewOrder = this.AllEffectsVm.AllEffects.Count - 1;
            }
            try
            {
                // The view model's add command gets the controller as parameter, and the copy
                // buffer is emptied afterwards.
                this.AllEffectsVm.AddNewEffectCommand.Execute(this);
                this.copyObject = null;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// to check whether a new effect can be added
        /// </summary>
        /// <returns></returns>
        public bool CanAddNewEffect()
        {
            // Adding an effect needs only an editable state.
            if (!this.IsFunctionAvailible()) { return false; }

            return true;
        }


        /// <summary>
        /// to insert an new Effect 
        /// </summary>
        public void InsertNewEffect()
        {
            if (!this.CanInsertNewEffect())
            {
                return;
            }

            try
            {
                // The new effect is placed relative to the selected effect.
                this.AllEffectsVm.InsertNewEffectCommand.Execute(this.AllEffectsVm.SelectedEffect);
                this.copyObject = null;
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }

        }

        /// <summary>
        /// to check whether a new effect can be inserted
        /// </summary>
        /// <returns></returns>
        public bool CanInsertNewEffect()
        {
            if (!this.IsFunctionAvailible()) { return false; }

            // Inserting is refused while a group filter is on, and a selected effect is required.
            if (this.IsFilter == true)
            {
                return false;
            }

            if(this.AllEffectsVm.SelectedEffect!=null && this.AllEffectsVm.AllEffects.Count>0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Request Delete Effect. 
        /// if an effect delete was requested, the second call will execute the command delete
        /// </summary>
        public void RequestDeleteEffect()  // no menu 
        {
            // The request is recorded without checking CanRequestDeleteEffect.
            this.isEffectDeleteRequested = true;
        }
        /// <summary>
        /// to check whether request to delete effect can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanRequestDeleteEffect()// no menu
        {
            if (!this.IsFunctionAvailible()) { return false; }

            return true;
        }

        /// <summary>
        /// delete an effect 
        /// </summary>
        public void DeleteEffect(bool isCut)
        {
            if (!this.CanDeleteEffect())
            {
                return;
            }

            // Without a pending request, the call does nothing.
            if (this.isEffectDeleteRequested == false)
                return;

            // Nothing is deleted, and the request stays pending, when no effect is selected.
            if (this.AllEffectsVm.SelectedEffect != null && this.AllEffectsVm.AllEffects.Count > 0)
            {
                // The effect's column is collected from every unfiltered row. With 4 causes, the
                // list holds 4 single intersections, all taken at the effect's view order.
                List<SingleIntersection> unfilteredSingleIntersectionList = new List<SingleIntersection>();

                foreach (IRowIntersection rowIntersection in this.CeRepository.GetUnfilteredIntersections())
                {
                    RowIntersection currentRowIntersection = (RowIntersection)rowIntersection;
                    unfilteredSingleIntersectionList.Add(currentRowIntersection.CurrentIntersectionList[(this.AllEffectsVm.SelectedEffect as EffectViewModel).Vieworder] as SingleIntersection);
                }
                try
                {
                    // The effect and its column go to DeleteEffectCommand together, and the
                    // request is consumed on success.
                    this.manager.Execute(new DeleteEffectCommand(this.CeRepository, this.AllEffectsVm.SelectedEffect as EffectViewModel, unfilteredSingleIntersectionList));
                    this.isEffectDeleteRequested = false;
                    // Only a delete outside a cut empties the copy buffer.
                    if (!isCut)
                    {
                        this.copyObject = null;
                    }
                }
                catch (WrongCrcException e)
                {
                    this.OnWrongCrcOccurred(e);
                    return;
                }
            }

        }
        /// <summary>
        /// to check whether delete effect can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteEffect()
        {
            if (!this.IsFunctionAvailible()) { return false; }

            // Both an editable state and a pending effect delete request are required.
            if (this.isEffectDeleteRequested == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// to create a new CeChart 
        /// </summary>
        public void NewCEC()
        { 
            // The repository starts an empty chart and then every view model is rebuilt. This
            // method runs regardless of state, so callers check CanNewCEC first.
            this.CeRepository.NewCecChart();
            this.InitializeController();
        }
        /// <summary>
        /// to check whether a new cechart can be created
        /// only if the state of an Chart is not changed!
        /// </summary>
        /// <returns></returns>
        public bool CanNewCEC()
        {
            // A new chart is refused only while an edit is pending, so it stays possible after an
            // error.
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// to open an cechart with XmlReader
        /// </summary>
        public void OpenCEC(Stream mystream)
        {
            if (!this.CanOpenCEC())
            {
                return;
            }
            // A WrongCrcException invalidates the chart through OnWrongCrcOccurred, and any other
            // exception does so through OnCommandExceptionOccurred.
            try
            {
                // The external configuration is read before the stream is attached; OpenCeChart
                // compares the chart against it.
                this.CeRepository.GetExternalCEConfig();
            
                this.myCeReader.SetSource(mystream);
                // A false result from OpenCeChart puts the chart into ST_INVALID.
                // InitializeController is then skipped, and the view models stay bound to whatever
                // the repository now holds.
                if (!this.CeRepository.OpenCeChart(this.myCeReader))
                {
                    this.CeChartState = CEChartState.ST_INVALID;
                    this.OnPropertyChanged("CeChartState");
                    return;

                }
                // The controller's filter flag is reset before the view models are rebuilt for the
                // opened chart.
                this.IsFilter = false;
                this.InitializeController();
                // Opening changes the verification state, so bound controls are told to read
                // IsAllVerified again.
                this.OnPropertyChanged("IsAllVerified");
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
            catch (Exception e)
            {
                this.OnCommandExceptionOccurred(e);
                return;
            }
            finally
            {
            }
        }
        /// <summary>
        /// to check whether a cechart can be opened
        /// </summary>
        /// <returns></returns>
        public bool CanOpenCEC()
        {
            // Opening is refused only while an edit is pending.
            if (CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// to close an cechart 
        /// </summary>
        public void CloseCEC()
        {

        }
        /// <summary>
        /// to check whether a cechart can be closed
        /// </summary>
        /// <returns></returns>
        public bool CanCloseCEC()
        {
            // Closing is refused only while an edit is pending.
            if (CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// to save an cehcart with CeXmlWriter
        /// </summary>
        public void SaveCEC(Stream mystream)
        {
            try
            {
                // Pending cut and delete requests are dropped before writing, so they do not carry
                // over past a save.
                this.isCauseDeleteRequested = false;
                this.isEffectDeleteRequested = false;
                this.isCutRequested = false;

                // The writer gets the stream first, and the repository then writes the chart
                // through it.
                this.myCeWriter.SetTarget(mystream);
                this.CeRepository.SaveCeChart(this.myCeWriter);
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
            catch (Exception e)
            {
                if(this.CeVMCommandExecuted!=null)
                 {
                     // Errors other than a checksum failure only produce a message, and the chart
                     // state is left unchanged.
                     this.CeVMCommandExecuted(this, new CeCommandExecutedEventArgs("Error occurred during saving the CeChart! Editor cannot save the chart!", CommandType.None, ExceptionType.UnknownException));
                 }
            }
            finally
            {
                // The undo history is emptied whether the save succeeded or failed, so undo never
                // reaches past a save attempt.
                this.manager.ClearHistory();
            }
        }
        /// <summary>
        /// to check whether a cechart can be saved 
        /// </summary>
        /// <returns></returns>
        public bool CanSaveCEC()
        {
            // Saving needs no pending edit, a repository and unsaved changes; a null repository
            // gives false.
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                return false;
            }

            if (this.CeRepository != null)
            {
                if (this.CeRepository.IsChanged)
                {
                    return true; ;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// to save cec chart as another xml file 
        /// </summary>
        public void SaveAsCEC(Stream mystream)
        {
            // Save As only adds the ST_CHANGED_MODE check. SaveCEC does not require unsaved changes,
            // unlike CanSaveCEC.
            if (this.CanSaveAsCEC())
            {
                // SaveAsCEC runs SaveCEC after its own check, so a chart without changes can still
                // be written to a new stream.
                this.SaveCEC(mystream);
            }
        }
        /// <summary>
        /// to check whether a cec chart can be saved as another file
        /// </summary>
        /// <returns></returns>
        public bool CanSaveAsCEC()
        {
            // Save As is refused only while an edit is pending.
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// undo last action 
        /// </summary>
        public void Undo()
        {
            if (!this.CanUndo())
            {
                return;
            }

            try
            {
                // All selections and detail views are cleared before the undo. The undo/redo
                // handlers then select rows again from the remembered view orders.
                this.allCausesView.causeGrid.SelectedIndex = -1;
                this.allEffectsView.effectGrid.SelectedIndex = -1;
                this.allIsView.intersectionGrid.UnselectAllCells();
                this.causeView.DataContext = null;
                this.effectView.DataContext = null;
                this.currentIsView.DataContext = null;
                this.manager.Undo();
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// to check whether a undo can be done
        /// </summary>
        /// <returns></returns>
        public bool CanUndo()
        {
            if (!this.IsFunctionAvailible()) { return false; }

            // IsFunctionAvailible already excludes ST_CHANGED_MODE. An undo is never allowed while an
            // edit is pending.
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {

                return false;
            }

            // When the state allows it, the answer comes from the command manager's undo stack.
            return this.manager.CanUndo;
        }


        /// <summary>
        /// do last redo
        /// </summary>
        public void Redo()
        {
            if (!this.CanRedo())
            {
                return;
            }

            try
            {
                // Same clearing as Undo before the command manager redoes.
                this.allCausesView.causeGrid.SelectedIndex = -1;
                this.allEffectsView.effectGrid.SelectedIndex = -1;
                this.allIsView.intersectionGrid.UnselectAllCells();
                this.causeView.DataContext = null;
                this.effectView.DataContext = null;
                this.currentIsView.DataContext = null;
                this.manager.Redo();
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// to check whether a redo can be done
        /// </summary>
        /// <returns></returns>
        public bool CanRedo()
        {
            if (!this.IsFunctionAvailible()) { return false; }

            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {

                return false;
            }

            // When the state allows it, the answer comes from the command manager's redo stack.
            return this.manager.CanRedo;
        }

        /// <summary>
        /// to check whether a cause or an effect can be copied
        /// </summary>
        /// <returns></returns>
        public bool CanCopy()
        {
            // Copying needs an editable, unfiltered state.
            if (!this.IsFunctionAvailible() || this.IsFilter)
            {
                return false;
            }
            // Copying also needs a cause or effect as the last edited kind, and that list must not
            // be empty.
            bool result = false;
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                result = false;
            }
            else if ((this.IsCauseEdited && this.AllCausesVm.AllCauses.Count > 0) || (this.IsEffectEdited && this.AllEffectsVm.AllEffects.Count > 0))
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// copy and cut.
        /// If a cause will be cutted, then the cause with his intersections will be deep copied into the bufferExistObject.
        /// If an effect will be cutted, then the effect with its intersections will be deep copied into the bufferExistObject
        /// this method will be called by gui (copy and cut!)
        /// </summary>
        /// <param name="currentObject"></param>
        public void Copy(ICEObjectViewModel currentObject)
        {
            if (!this.CanCopy())
            {
                return;
            }

            try
            {
                // The whole repository's checksums are checked first, and a mismatch invalidates
                // the chart without copying.
                this.CeRepository.CheckAllCRC();
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
            // The buffer holds a Clone of the given object, not the object itself.
            this.copyObject = (currentObject as ICloneable).Clone() as CEObjectViewModel;

            if (this.copyObject is CauseViewModel)
            {
                // A cause copy keeps the intersection row at the cause's view order, as
                // GetUnfilteredIntersections returns it.
                this.copyRowIntersection = this.CeRepository.GetUnfilteredIntersections()[this.copyObject.Vieworder];
                this.isCauseCopy = true;
                this.isEffectCopy = false;
                this.copySingleIntersections = null;
            }
            else
            {
                this.copySingleIntersections = new List<ISingleIntersection>();
                foreach (IRowIntersection rowIntersection in this.CeRepository.GetUnfilteredIntersections())
                {
                    RowIntersection currentRowIntersection = (RowIntersection)rowIntersection;
                    // An effect copy keeps, for each unfiltered row, the GetEmpty result of the
                    // cell in the effect's column. With 3 causes the list has 3 entries.
                    this.copySingleIntersections.Add(currentRowIntersection.CurrentIntersectionList[this.copyObject.Vieworder].GetEmpty() as SingleIntersection);
                }
                this.copyRowIntersection = null;
                this.isEffectCopy = true;
                this.isCauseCopy = false;
            }
            // isCutted false marks the buffer as a plain copy.
            this.isCutted = false;
        }

        /// <summary>
        /// to check whether to request a cut
        /// </summary>
        /// <returns></returns>
        public bool CanReqCut()
        {
            // Requesting a cut has the same preconditions as copying.
            if (!this.IsFunctionAvailible() || this.IsFilter)
            {
                return false;
            }
            bool result = false;
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                result = false;
            }
            else if ((this.IsCauseEdited && this.AllCausesVm.AllCauses.Count > 0) || (this.IsEffectEdited && this.AllEffectsVm.AllEffects.Count > 0))
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// to request a cut
        /// </summary>
        public void ReqCut()
        {
            if (!this.CanReqCut())
            {
                return;
            }
            // Cut runs only while this request is pending.
            this.isCutRequested = true;
        }
        /// <summary>
        /// to check whether a cut is requested and be able to do 
        /// </summary>
        /// <returns></returns>
        public bool CanCut()
        {
            if (!this.IsFunctionAvailible() || this.IsFilter)
            {
                return false;
            }
            // Cut needs the copy conditions plus a pending cut request.
            if (!this.isCutRequested)
            {
                return false;
            }

            bool result = false;
            if (this.CeChartState == CEChartState.ST_CHANGED_MODE)
            {
                result= false;
            }
            else  if ((this.IsCauseEdited && this.AllCausesVm.AllCauses.Count > 0) || (this.IsEffectEdited && this.AllEffectsVm.AllEffects.Count > 0))
            {
                result= true;
            }

            return result;
        }
        public void Cut(ICEObjectViewModel currentObject)
        {
            if (!this.CanCut())
            {
                return;
            }
            try
            {
                // The request is consumed before the checksum check, so a failed check also ends
                // it.
                this.isCutRequested = false;
                this.CeRepository.CheckAllCRC();
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
            // Cut fills the buffer exactly as Copy does but marks it as a cut. The delete methods
            // take an isCut flag that keeps this buffer.
            this.copyObject = (currentObject as ICloneable).Clone() as CEObjectViewModel;
            if (this.copyObject is CauseViewModel)
            {
                this.copyRowIntersection = this.CeRepository.GetUnfilteredIntersections()[this.copyObject.Vieworder];
                this.isCauseCopy = true;
                this.isEffectCopy = false;
                this.copySingleIntersections = null;
            }
            else
            {
                this.copySingleIntersections = new List<ISingleIntersection>();
                foreach (IRowIntersection rowIntersection in this.CeRepository.GetUnfilteredIntersections())
                {
                    RowIntersection currentRowIntersection = (RowIntersection)rowIntersection;
                    this.copySingleIntersections.Add(currentRowIntersection.CurrentIntersectionList[this.copyObject.Vieworder].GetEmpty() as SingleIntersection);
                }
                this.copyRowIntersection = null;
                this.isEffectCopy = true;
                this.isCauseCopy = false;
            }
            // A cut buffer is handed to the paste command as a cut, and Paste then resets this
            // flag.
            this.isCutted = true;
        }

        /// <summary>
        /// to check whether an content of cause or effect can be pasted
        /// </summary>
        /// <returns></returns>
        public bool CanPaste()
        {
            if (!this.IsFunctionAvailible() || this.IsFilter)
            {
                return false;
            }
            bool result = false;
            // Pasting needs a filled buffer of a known kind and no pending edit.
            if (this.copyObject == null || ((this.isEffectCopy || this.isCauseCopy) == false) || (this.CeChartState == CEChartState.ST_CHANGED_MODE))
            {
                return false;
            }
            // The buffer kind must match the detail view opened last: a cause buffer pastes only
            // while a cause is being edited, and an effect buffer only while an effect is.
            if (this.isEffectCopy == true && this.IsEffectEdited == true)
            {
                result= true;
            }
            else if (this.isCauseCopy == true && this.IsCauseEdited == true)
            {
                result= true;
            }
            return result; 
        }
        /// <summary>
        /// method for paste the content of cause or effect.
        /// 1. If bufferExistObject is a cause, then parse the CRC of surpassed effect objects and set the intersections of copied cause with the filling value(= effect's CRC)
        /// 2. in the case of effect, do vice versa
        /// </summary>
        public void Paste()
        {
            if (!this.CanPaste())
            {
                return;
            }
            try
            {
                // The checksums of the whole repository are checked before anything is pasted. On
                // a mismatch, WrongCrcException skips the paste command and puts the chart into
                // ST_INVALID.
                this.CeRepository.CheckAllCRC();

                // The checksum check above runs before either branch, and CanPaste guarantees one
                // of them matches.
                if (this.isCauseCopy == true && this.IsCauseEdited == true)
                {
                    CauseViewModel viewModel = this.copyObject.Clone() as CauseViewModel;
                    // The pasted clone takes the selected cause's view order, and oldRowIndex
                    // follows it. With the selected cause at view order 2, both become 2.
                    this.oldRowIndex = viewModel.Vieworder = (this.AllCausesVm.SelectedCause as CauseViewModel).Vieworder;

                    // The saved row is passed with the clone, so the pasted cause brings the
                    // intersections of the copied one.
                    this.manager.Execute(new PasteCauseCommand(this.CeRepository, viewModel, this.copyRowIntersection as RowIntersection, this.isCutted));
                }
                else
                {
                    EffectViewModel viewModel = this.copyObject.Clone() as EffectViewModel;
                    // The pasted clone takes the selected effect's view order, and oldColIndex
                    // follows it.
                    this.oldColIndex = viewModel.Vieworder = (this.AllEffectsVm.SelectedEffect as EffectViewModel).Vieworder;

                    // The saved column of empty intersections is passed with the clone and the cut
                    // flag.
                    this.manager.Execute(new PasteEffectCommand(this.CeRepository, viewModel, this.copySingleIntersections, this.isCutted));
                }

                // A cut paste leaves isPasted false, so a later save or cancel of the pasted
                // object does not call RemoveLastUndoCommand and the paste command stays on the
                // undo stack. A copy paste sets isPasted and moves the chart to ST_CHANGED_MODE through
                // OnDataChanged. The user must then save or cancel the pasted cause or effect.
                // Either path removes the paste command from the undo history again, because the
                // save path pushes its own SaveCause or SaveEffect command.
                if (this.isCutted == true)
                {
                    // After a cut is pasted, the buffer counts as a copy for any later paste.
                    this.isCutted = false;
                    this.isPasted = false;
                }
                else
                {
                    // set isChanged on pasting. only changes at the view and not at repository
                    this.isPasted = true;
                    // OnDataChanged locks the grids until the pasted object is saved or canceled.
                    this.OnDataChanged();
                    
                }
            }
            catch (WrongCrcException e)
            {
                this.OnWrongCrcOccurred(e);
                return;
            }
        }
        /// <summary>
        /// to make all cechart items readonly this is a local readonly mode
        /// </summary>
        public void SetReadOnlyMode()
        {
            // Read-only mode is refused while the repository has unsaved changes.
            if (this.CeRepository.IsChanged)
            {
                return;
            }
            // All view models are switched to read-only before the state is set and announced.
            this.ChangeReadOnlyModeInProps(true);
            this.CeChartState = CEChartState.ST_READONLY_MODE;
            this.OnPropertyChanged("CeChartState");
        }
        /// <summary>
        /// clear readonly mode
        /// </summary>
        public void SetEditMode()
        {
            // if there is a existing AllCeObjectsOnlineViewModel, then reset 
            if (this.CeChartState == CEChartState.ST_ONLINE_MODE)
            {
                // Leaving online mode disconnects the online view model, detaches it, and rebuilds
                // every editor view model through InitializeController.
                this.AllCeObjectsOnlineVm.Disconnect();
                this.AllCeObjectsOnlineVm.ClearEvents();
                this.allCausesView.DataContext = null;
                this.allEffectsView.DataContext = null;
                this.InitializeController();
                // The intersection grid is rebound and its columns regenerated for the rebuilt
                // view models.
                this.allIsView.intersectionGrid.ItemsSource = null;
                this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections ;
                this.OnIntersectionGeneration(this, new IntersectionGenerationEventArgs());
                this.allIsView.UpdateLayout();
                this.ChangeReadOnlyModeInProps(false);  // overwritten the read only flag which is come from opc online mode
                // The first cause column and the last effect column, hidden by SetOnlineMode, are
                // shown again.
                this.allCausesView.causeGrid.Columns[0].Visibility = Visibility.Visible;
                this.allEffectsView.effectGrid.Columns[this.allEffectsView.effectGrid.Columns.Count - 1].Visibility = Visibility.Visible;
            }
            else
            {
                // Outside online mode, only the read-only flags are cleared.
                this.ChangeReadOnlyModeInProps(false);
            }

            // The first cause is selected whenever there is one.
            if (this.AllCausesVm.AllCauses.Count > 0)
            {
                this.allCausesView.causeGrid.SelectedIndex = 0;
            }
            // Edit mode is set and announced in both branches.
            this.CeChartState = CEChartState.ST_EDIT_MODE;
            this.OnPropertyChanged("CeChartState");
        }
        /// <summary>
        /// to make all cehcart items readonly ; this is a online readonly mode
        /// </summary>
        public void SetOnlineMode()
        {
            // create AllCausesObjectsOnlineViewMode
            this.AllCeObjectsOnlineVm = new AllCeObjectsOnlineViewModel(this.CeRepository, myMediator);
            // The first cause is selected when any exist, before the read-only switch below.
            if (this.AllCausesVm.AllCauses.Count > 0)
            {
                this.allCausesView.causeGrid.SelectedIndex = 0;
            }
            // all properties are readonly
            this.ChangeReadOnlyModeInProps(true);
            // because AllCausesOnlineVm is cause object and AllEffectsOnlineVm is effect object, they should assign directly to datagrids
            this.AllCausesVm.ClearEvents();
            // The editor list view models are detached, so the cause and effect lists are driven
            // by the online view model.
            this.AllEffectsVm.ClearEvents();
            this.allCausesView.DataContext = null;
            this.allEffectsView.DataContext = null;
            // Both list views share the online view model as DataContext.
            this.allCausesView.DataContext = AllCeObjectsOnlineVm;
            this.allEffectsView.DataContext = AllCeObjectsOnlineVm;
            // The state change is announced so bound controls switch to online mode.
            this.CeChartState = CEChartState.ST_ONLINE_MODE;
            this.OnPropertyChanged("CeChartState");


            // The first cause column and the last effect column are hidden, and SetEditMode shows
            // them again.
            this.allCausesView.causeGrid.Columns[0].Visibility = Visibility.Hidden;
            this.allEffectsView.effectGrid.Columns[this.allEffectsView.effectGrid.Columns.Count - 1].Visibility = Visibility.Hidden;

         
        }

        /// <summary>
        /// to check whether it can be changed to the online mode
        /// </summary>
        /// <returns></returns>
        public bool CanSetOnlineMode()
        {
            // Online mode needs an editable state and a fully verified repository.
            bool result = false;
            if (!this.IsFunctionAvailible())
            {
                return false;
            }
            if (this.IsAllVerified)
            {
                result = true;
            }
            return result;
        }


        private void ChangeReadOnlyModeInProps(bool isreadonly)
        {
            // The detail views are unbound in both directions, while selections are cleared only
            // when switching to read-only.
            this.causeView.DataContext = null;
            this.causeView.UpdateLayout();

            if(isreadonly == true)
            {
                this.allCausesView.causeGrid.SelectedIndex = -1;
            }
            this.effectView.DataContext = null;
            this.effectView.UpdateLayout();

            
            if(isreadonly == true)
            {
                this.allEffectsView.effectGrid.SelectedIndex = -1;
            }
            this.currentIsView.DataContext = null;
            this.currentIsView.UpdateLayout();
            
            
            if(isreadonly == true)
            {
                this.allIsView.intersectionGrid.UnselectAllCells();
            }


            // The information view model is rebuilt with the flag set before Clone is called, and
            // the clone gets the change handler again.
            this.CEInfoVm = new CEInformationViewModel(this.CeRepository, myMediator);
            this.infoView.DataContext = null;
            this.infoView.UpdateLayout();
            this.CEInfoVm.IsReadOnlyMode = isreadonly;
            CEInformationViewModel clone = (this.CEInfoVm as ICloneable).Clone() as CEInformationViewModel;
            clone.CEInformationChanged += this.CeEditorVmController_CEInformationChanged;
            this.infoView.DataContext = clone;
            
            // Groups, IEC variables and OPC variables keep their view models, which are rebound
            // after the flag is set.
            this.groupView.DataContext = null;
            this.AllGroupsVm.IsReadOnlyMode = isreadonly;
            this.groupView.DataContext= this.AllGroupsVm;
            
            this.mappingView.DataContext = null;
            this.AllIecVarVm.IsReadOnlyMode = isreadonly;
            this.mappingView.DataContext = this.AllIecVarVm;

            this.opcvarView.DataContext = null;
            this.AllOpcVarVm.IsReadOnlyMode = isreadonly;
            this.opcvarView.DataContext=this.AllOpcVarVm;

            ((GuiViewOptionsViewModel)this.optionsView.DataContext).IsReadOnlyMode = isreadonly;

            // The flag is also set on every cause, effect and intersection cell view model,
            // including each variable of a cause or effect.
            foreach (CauseViewModel viewModel in this.AllCausesVm.AllCauses)
            {
                viewModel.IsReadOnlyMode = isreadonly;
                foreach (VariableViewModel varviewModel in viewModel.VarVmList)
                {
                    varviewModel.IsReadOnlyMode = isreadonly;
                }
            }

            foreach (EffectViewModel viewModel in this.AllEffectsVm.AllEffects)
            {
                viewModel.IsReadOnlyMode = isreadonly;
                foreach (VariableViewModel varviewModel in viewModel.VarVmList)
                {
                    varviewModel.IsReadOnlyMode = isreadonly;
                }
            }

            foreach (CurrentRowIntersectionViewModel viewModel in this.AllIntersectionsVm.AllIntersections)
            {
                foreach (CurrentSingleIntersectionViewModel displayviewModel in viewModel.CurrentSingleIntersectionVMList)
                {
                    displayviewModel.IsReadOnlyMode = isreadonly;
                }
            }
        }
        /// <summary>
        /// to check whether it can be set in the filter mode
        /// </summary>
        /// <returns></returns>
        public bool CanSetFilterOn()
        {
            bool result = false;
            if (!this.IsFunctionAvailible())
            {
                return false;
            }
            // Filtering needs an editable state, the filter off and at least one group in the
            // repository.
            if (!this.IsFilter && this.CeRepository.GroupCount > 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// set the cecharteditor on the filter mode
        /// </summary>
        public void SetFilterOn()
        {
            // The controller and the repository both get the filter flag, so the view models
            // rebuilt below read filtered data.
            this.IsFilter = true;
            this.CeRepository.IsFilter = true; 

            //Create viewmodel for all causes
            if (this.AllCausesVm != null)
            {
                this.AllCausesVm.ClearEvents();
            }
            // Each list view model is detached and replaced, just as in InitializeController.
            this.AllCausesVm = new AllCausesViewModel(this.CeRepository, myMediator);
            this.allCausesView.DataContext = this.AllCausesVm;
            this.causeView.DataContext = null;

            //Create viewmodel for all effects
            if (this.AllEffectsVm != null)
            {
                this.AllEffectsVm.ClearEvents();
            }
            this.AllEffectsVm = new AllEffectsViewModel(this.CeRepository, myMediator);
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.effectView.DataContext = null;

            //Create viewmodel for all intersections
            if (this.AllIntersectionsVm != null)
            {
                this.AllIntersectionsVm.ClearEvents();
            }
            this.AllIntersectionsVm = new AllIntersectionsViewModel(this.allIsView.intersectionGrid, this.CeRepository, myMediator);
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;

            allIsView.intersectionGrid.DataContext = AllIntersectionsVm as AllIntersectionsViewModel;
            this.currentIsView.DataContext = null;

            // reset variable
            this.oldCauseViewOrder = 0;
            this.oldEffectViewOrder = 0;
            this.oldColIndex = 0;
            this.oldRowIndex = 0;
            this.isIntersectionClicked = false;
            this.isCausesClicked = false;
            this.isEffectsClicked = false;
            this.isCutted = false;
            // The clipboard is emptied on every filter switch, so CanPaste returns false until a
            // new copy is made.
            this.copyObject = null;
            this.copyRowIntersection = null;
            this.copySingleIntersections = null;
            this.isCauseCopy = false;
            this.isEffectCopy = false;
            this.IsEffectEdited = false;
            this.IsCauseEdited = false;
            this.isPasted = false;
            this.isCauseDeleteRequested = false;
            this.isEffectDeleteRequested = false;
            this.isCutRequested = false;
            // The state is set without a change notice.
            this.CeChartState = CEChartState.ST_EDIT_MODE;
        }
        /// <summary>
        /// to check whether it can be exited from the filter mode
        /// </summary>
        /// <returns></returns>
        public bool CanSetFilterOff()
        {
            // Leaving the filter needs an editable state and an active filter.
            bool result = true;
            if (!this.IsFunctionAvailible())
            {
                return false;
            }
            if (!this.IsFilter)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// set the cecharteditor out of the filter mode
        /// </summary>
        public void SetFilterOff()
        {

            // Both filter flags are cleared before the view models are rebuilt from the full data.
            this.IsFilter = false;
            this.CeRepository.IsFilter = false;
            //Create viewmodel for all causes
            if (AllCausesVm != null)
            {
                AllCausesVm.ClearEvents();
            }
            // Each list view model is detached and replaced to read the unfiltered chart.
            this.AllCausesVm = new AllCausesViewModel(this.CeRepository, myMediator);
            this.allCausesView.DataContext = this.AllCausesVm;
            this.causeView.DataContext = null;

            //Create viewmodel for all effects

            if (AllEffectsVm != null)
            {
                AllEffectsVm.ClearEvents();
            }
            this.AllEffectsVm = new AllEffectsViewModel(this.CeRepository, myMediator);
            this.allEffectsView.DataContext = this.AllEffectsVm;
            this.effectView.DataContext = null;

            //Create viewmodel for all intersections
            if (AllIntersectionsVm != null)
            {
                AllIntersectionsVm.ClearEvents();
            }
            this.AllIntersectionsVm = new AllIntersectionsViewModel(this.allIsView.intersectionGrid, this.CeRepository, myMediator);
            this.allIsView.intersectionGrid.ItemsSource = null;
            this.allIsView.intersectionGrid.ItemsSource = this.AllIntersectionsVm.AllIntersections;

            allIsView.intersectionGrid.DataContext = AllIntersectionsVm as AllIntersectionsViewModel;
            this.currentIsView.DataContext = null;

            // reset variable
            this.oldCauseViewOrder = 0;
            this.oldEffectViewOrder = 0;
            this.oldColIndex = 0;
            this.oldRowIndex = 0;
            this.isIntersectionClicked = false;
            this.isCausesClicked = false;
            this.isEffectsClicked = false;
            this.isCutted = false;
            this.copyObject = null;
            this.copyRowIntersection = null;
            this.copySingleIntersections = null;
            this.isCauseCopy = false;
            this.isEffectCopy = false;
            this.IsEffectEdited = false;
            this.IsCauseEdited = false;
            this.isPasted = false;
            this.isCauseDeleteRequested = false;
            this.isEffectDeleteRequested = false;
            this.isCutRequested = false;
            // The state returns to edit mode without a change notice.
            this.CeChartState = CEChartState.ST_EDIT_MODE;
        }
        #endregion

        #endregion
        #region SPECIAL METHODS for ENABLING or DISABLING the GUI

        #region enable and disable tabitems

        /// <summary>
        /// Enable the user interfaces in a default mode
        /// </summary>
        private void EnableGrids()
        {
            // Every tab is enabled again.
            foreach (TabItem tabItem in this.tabItems)
            {
                tabItem.IsEnabled = true;
            }
            // Enabling the grids also ends ST_CHANGED_MODE by setting ST_EDIT_MODE. Every save,
            // verify and cancel handler relies on this to unlock the editor.
            this.CeChartState = CEChartState.ST_EDIT_MODE;
            // The three grids take input again.
            this.allCausesView.IsHitTestVisible = true;
            this.allCausesView.IsEnabled = true;
            this.allIsView.IsHitTestVisible = true;
            this.allIsView.IsEnabled = true;
            this.allEffectsView.IsHitTestVisible = true;
            this.allEffectsView.IsEnabled = true;
            // update groupview since there are some changes concerned with causes and effects
            this.UpdateGroups();
            // The IEC and OPC variable views are rebuilt as well, and IsAllVerified is announced,
            // because saves and verifies can change it.
            this.UpdateIecvars();
            this.OnPropertyChanged("IsAllVerified");
        }
        /// <summary>
        /// disable the user interface when a cehcart is edited
        /// </summary>
        private void DisableGrids()
        {

            // Every tab is disabled, keeping the user in the current detail view until it is
            // saved, verified or canceled.
            foreach (TabItem tabItem in this.tabItems)
            {
                tabItem.IsEnabled = false;
            }

            // Pending cut and delete requests are dropped, so they cannot run once the edit ends.
            // The state itself is set by the callers, not here.
            this.isCutRequested = false;
            this.isCauseDeleteRequested = false;
            this.isEffectDeleteRequested = false;
            this.allCausesView.IsHitTestVisible = false;
            this.allCausesView.IsEnabled = false;
            this.allIsView.IsHitTestVisible = false;
            this.allIsView.IsEnabled = false;
            this.allEffectsView.IsHitTestVisible = false;
            this.allEffectsView.IsEnabled = false;
        }

        #endregion
        #endregion

        #endregion
    }
}
