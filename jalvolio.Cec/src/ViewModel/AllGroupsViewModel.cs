namespace jalvolio.Cec.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Input;
    using jalvolio.Cec.CeContracts;
    using jalvolio.Cec.DataModel;
    using jalvolio.Cec.Helper;

    /// <summary>
    /// ViewModel of AllGroupsUserControl
    /// </summary>
    public class AllGroupsViewModel : ViewModelBase
    {
        /// <summary>
        /// The mediator.
        /// </summary>
        private Mediator myMediator;
        
        /// <summary>
        /// The flag if it is added new group.
        /// </summary>
        private bool isAdded;

        /// <summary>
        /// The data Grid<see cref="Group"/>.
        /// </summary>
        private DataGrid groupDataGrid;

        /// <summary>
        /// The cec repository.
        /// </summary>
        private IRepository cecRepository;

        /// <summary>
        /// The flag if the data is changed.
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// The selected <see cref="Group"/> in the data grid.
        /// </summary>
        private Group selectedDataGridGroup;

        /// <summary>
        /// The selected <see cref="Group"/> in the combo box.
        /// </summary>
        private Group mySelectedComboBoxGroup;

        /// <summary>
        /// The selected <see cref="CeObjectRef"/> in cause combo box.
        /// </summary>
        private CeObjectRef mySelectedCause;

        /// <summary>
        /// The selected <see cref="CeObjectRef"/> in effect combo box.
        /// </summary>
        private CeObjectRef mySelectedEffect;

        /// <summary>
        /// The selected <see cref="CeObjectRef"/> in data grid of causes.
        /// </summary>
        private CeObjectRef selectedAssignedCause;

        /// <summary>
        /// The selected <see cref="CeObjectRef"/> in data grid of effects.
        /// </summary>
        private CeObjectRef selectedAssignedEffect;

        /// <summary>
        /// The command to add a <see cref="Group"/>.
        /// </summary>
        private ICommand addGroupCommand;

        /// <summary>
        /// The command to delete a <see cref="Group"/>.
        /// </summary>
        private ICommand deleteGroupCommand;

        /// <summary>
        /// The command to change to a <see cref="Group"/>.
        /// </summary>
        private ICommand changeGroupCommand;

        /// <summary>
        /// The command to add a <see cref="Cause"/> to a <see cref="Group"/>.
        /// </summary>
        private ICommand addCauseToGroupCommand;

        /// <summary>
        /// The command to delete a <see cref="Cause"/> from a <see cref="Group"/>.
        /// </summary>
        private ICommand deleteCauseFromGroupCommand;

        /// <summary>
        /// The command to add a <see cref="Effect" /> to a <see cref="Group" />.
        /// </summary>
        private ICommand addEffectToGroupCommand;

        /// <summary>
        /// The command to delete a <see cref="Effect"/> from a <see cref="Group"/>.
        /// </summary>
        private ICommand deleteEffectFromGroupCommand;

        /// <summary>
        /// The accept command.
        /// </summary>
        private ICommand acceptCommand;

        /// <summary>
        /// The cancel command.
        /// </summary>
        private ICommand cancelCommand;

        /// <summary>
        /// Initializes a new instance of the AllGroupsViewModel class.
        /// </summary>
        /// <param name="repos">The cec repository.</param>
        /// <param name="myGrid">The groups data grid.</param>
        /// <param name="mediator">The mediator.</param>
        public AllGroupsViewModel(IRepository repos, DataGrid myGrid, Mediator mediator)
        {
            this.myMediator = mediator;

            // AllGroups and OldGroups are still null on a new instance, so these Clear calls do
            // nothing on first construction.
            if (this.AllGroups != null)
            {
                this.AllGroups.Clear();
            }

            if (this.OldGroups != null)
            {
                this.OldGroups.Clear();
            }

            this.groupDataGrid = myGrid;
            this.AllGroups = new ObservableCollection<Group>();
            this.OldGroups = new ObservableCollection<Group>();
            this.cecRepository = repos;
            // Each repository group is cloned twice: AllGroups holds the copies being edited, and
            // OldGroups holds an untouched snapshot that CanAccept compares against.
            foreach (Group m in this.cecRepository.GetGroups())
            {
                this.AllGroups.Add(m.Clone() as Group);
                this.OldGroups.Add(m.Clone() as Group);
            }

            if (this.AvailableGroups != null)
            {
                this.AvailableGroups.Clear();
            }

            this.AvailableGroups = new ObservableCollection<Group>();
            // The combo box always starts with one "New Group" template whose Id is taken from the
            // repository up front.
            this.AvailableGroups.Add(new Group
            {
                Id = this.cecRepository.GetNewGroupId(),
                Name = "New Group",
                Description = "Enter description here.",
                Show = false
            });
            if (this.AvailableGroups.Count > 0)
            {
                this.MySelectedComboBoxGroup = this.AvailableGroups[0];
            }

            this.AssignedCauses = new ObservableCollection<CeObjectRef>();
            this.AssignedEffects = new ObservableCollection<CeObjectRef>();
            // The initial load is not counted as an edit, so Accept and Cancel start disabled.
            this.IsEdited = false;
            this.isAdded = false;
        }

        /// <summary>
        /// The event if the group are changed.
        /// </summary>
        public event EventHandler<ObjectEditedEventArgs> GroupsChanged;

        /// <summary>
        /// Gets or sets the available <see cref="Group"/>s.
        /// </summary>
        public ObservableCollection<Group> AvailableGroups { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Group"/> in combo box.
        /// </summary>
        public Group MySelectedComboBoxGroup
        {
            get
            {
                return this.mySelectedComboBoxGroup;
            }

            set
            {
                if (this.mySelectedComboBoxGroup == value)
                {
                    return;
                }
                
                this.mySelectedComboBoxGroup = value;
                this.OnPropertyChanged("MySelectedComboBoxGroup");
            }
        }

        /// <summary>
        /// Gets or sets the all available <see cref="Cause"/>s.
        /// </summary>
        public ObservableCollection<CeObjectRef> AllMyCauses { get; set; }

        /// <summary>
        /// Gets or sets all available <see cref="Effect"/>s.
        /// </summary>
        public ObservableCollection<CeObjectRef> AllMyEffects { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Cause"/> in the ComboBox.
        /// </summary>
        public CeObjectRef MySelectedCause
        {
            get
            {
                return this.mySelectedCause;
            }

            set
            {
                if (this.mySelectedCause == value)
                {
                    return;
                }

                this.mySelectedCause = value;
                this.OnPropertyChanged("MySelectedCause");
            }
        }

        /// <summary>
        /// Gets or sets the selected <see cref="Effect"/> in the ComboBox.
        /// </summary>
        public CeObjectRef MySelectedEffect
        {
            get
            {
                return this.mySelectedEffect;
            }

            set
            {
                if (this.mySelectedEffect == value)
                {
                    return;
                }

                this.mySelectedEffect = value;
                this.OnPropertyChanged("MySelectedEffect");
            }
        }

        /// <summary>
        /// Gets or sets the assigned <see cref="Cause"/>s.
        /// </summary>
        public ObservableCollection<CeObjectRef> AssignedCauses { get; set; }

        /// <summary>
        /// Gets or sets the assigned <see cref="Effect"/>s.
        /// </summary>
        public ObservableCollection<CeObjectRef> AssignedEffects { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Cause"/> in the cause data grid.
        /// </summary>
        public CeObjectRef SelectedAssignedCause
        {
            get
            {
                return this.selectedAssignedCause;
            }

            set
            {
                if (this.selectedAssignedCause == value)
                {
                    return;
                }
                
                this.selectedAssignedCause = value;
                this.OnPropertyChanged("SelectedAssignedCause");
            }
        }

        /// <summary>
        /// Gets or sets the selected <see cref="Effect"/> in the effect data grid.
        /// </summary>
        public CeObjectRef SelectedAssignedEffect
        {
            get
            {
                return this.selectedAssignedEffect;
            }

            set
            {
                if (this.selectedAssignedEffect == value)
                {
                    return;
                }

                this.selectedAssignedEffect = value;
                this.OnPropertyChanged("SelectedAssignedEffect");
            }
        }

        /// <summary>
        /// Gets or sets all the <see cref="Group"/>s.
        /// </summary>
        public ObservableCollection<Group> AllGroups { get; set; }

        /// <summary>
        /// Gets or sets the old <see cref="Group"/>s for cancel
        /// </summary>
        public ObservableCollection<Group> OldGroups { get; set; }

        /// <summary>
        /// Gets or sets the selected <see cref="Group"/> in the <see cref="System.Windows.Controls.DataGrid" />.
        /// </summary>
        public Group SelectedDataGridGroup
        {
            get
            {
                return this.selectedDataGridGroup;
            }

            set
            {
                if (this.selectedDataGridGroup == value)
                {
                    return;
                }

                this.selectedDataGridGroup = value;
                // A change notice for AllGroups is raised along with the selection so bindings on
                // the list refresh too.
                this.OnPropertyChanged("AllGroups");
                this.OnPropertyChanged("SelectedDataGridGroup");
            }
        }

        /// <summary>
        /// Gets or sets the name of the selected <see cref="Group"/>.
        /// </summary>
        public string GroupName
        {
            get
            {
                // Both accessors dereference the selected group, so GroupName must not be read or
                // set while no row is selected.
                return this.selectedDataGridGroup.Name;
            }

            set
            {
                if (this.selectedDataGridGroup.Name == value)
                {
                    return;
                }

                // The flag is reset first so that a rename away from a clashing name clears the
                // marker.
                this.selectedDataGridGroup.IsDuplicated = false;
                // The duplicate check here looks only at groups already in the repository, so a
                // clash with another unsaved group is caught later in CanAccept. An Id match means
                // the group kept or reclaimed its own saved name, which is not a duplicate.
                Group test = this.cecRepository.GetGroups().Find(x => x.Name.Equals(value)) as Group;
                if (test != null && this.selectedDataGridGroup.Id != test.Id)
                {
                    this.selectedDataGridGroup.IsDuplicated = true;
                }

                this.selectedDataGridGroup.Name = value;
                this.OnPropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="Group"/> is edited.
        /// </summary>
        public bool IsEdited
        {
            get
            {
                return this.isEdited;
            }

            set
            {
                this.isEdited = value;
                this.OnPropertyChanged("IsEdited");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating readonly-mode.
        /// </summary>
        public bool IsReadOnlyMode { get; set; }

        /// <summary>
        /// Gets the command to add a new <see cref="Group"/> in the list.
        /// </summary>
        public ICommand AddGroupCommand
        {
            get
            {
                if (this.addGroupCommand == null)
                {
                    this.addGroupCommand = new RelayCommand(
                        this.AddGroup, this.CanAddGroup);
                }

                return this.addGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to delete the selected <see cref="Group"/>.
        /// </summary>
        public ICommand DeleteGroupCommand
        {
            get
            {
                if (this.deleteGroupCommand == null)
                {
                    this.deleteGroupCommand = new RelayCommand(
                        this.DeleteGroup, this.CanDeleteGroup);
                }

                return this.deleteGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to change the <see cref="Group"/>.
        /// </summary>
        public ICommand ChangeGroupCommand
        {
            get
            {
                if (this.changeGroupCommand == null)
                {
                    this.changeGroupCommand = new RelayCommand(
                        this.ChangeGroup, this.CanChangeGroup);
                }

                return this.changeGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to add the <see cref="Cause"/> to the <see cref="Group"/>.
        /// </summary>
        public ICommand AddCauseToGroupCommand
        {
            get
            {
                if (this.addCauseToGroupCommand == null)
                {
                    this.addCauseToGroupCommand = new RelayCommand(
                        this.AddCauseToGroup, this.CanAddCauseToGroup);
                }

                return this.addCauseToGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to delete the selected <see cref="Cause"/> from the <see cref="Group"/>.
        /// </summary>
        public ICommand DeleteCauseFromGroupCommand
        {
            get
            {
                if (this.deleteCauseFromGroupCommand == null)
                {
                    this.deleteCauseFromGroupCommand = new RelayCommand(
                        this.DeleteCauseFromGroup, this.CanDeleteCauseFromGroup);
                }

                return this.deleteCauseFromGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to add the <see cref="Effect" /> to the <see cref="Group" />.
        /// </summary>
        public ICommand AddEffectToGroupCommand
        {
            get
            {
                if (this.addEffectToGroupCommand == null)
                {
                    this.addEffectToGroupCommand = new RelayCommand(
                        this.AddEffectToGroup, this.CanAddEffectToGroup);
                }

                return this.addEffectToGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to delete the selected <see cref="Effect"/> from the <see cref="Group"/>.
        /// </summary>
        public ICommand DeleteEffectFromGroupCommand
        {
            get
            {
                if (this.deleteEffectFromGroupCommand == null)
                {
                    this.deleteEffectFromGroupCommand = new RelayCommand(
                        this.DeleteEffectFromGroup, this.CanDeleteEffectFromGroup);
                }

                return this.deleteEffectFromGroupCommand;
            }
        }

        /// <summary>
        /// Gets the command to accept the changes.
        /// </summary>
        public ICommand AcceptCommand
        {
            get
            {
                if (this.acceptCommand == null)
                {
                    this.acceptCommand = new RelayCommand(
                        this.Accept, this.CanAccept);
                }

                return this.acceptCommand;
            }
        }

        /// <summary>
        /// Gets the command to cancel the changes.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(
                        this.Cancel, this.CanCancel);
                }

                return this.cancelCommand;
            }
        }

        /// <summary>
        /// The method witch checks the preconditions to add a <see cref="Group"/> in the list,
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Group"/> can be added. False if not.</returns>
        private bool CanAddGroup(object o)
        {
            // Adding needs a combo box choice and is refused in read-only mode or while an added
            // group is still unsaved.
            if ((this.MySelectedComboBoxGroup == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            if (this.isAdded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method witch adds a <see cref="Group"/> in the list.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void AddGroup(object o)
        {
            // The new group starts with empty Name and Description and gets a fresh Id from the
            // repository.
            Group newValue = new Group
            {
                Id = this.cecRepository.GetNewGroupId(),
                Name = string.Empty, 
                Description = string.Empty
            };

            this.AllGroups.Add(newValue);
            // Selecting the new row first lets ScrollIntoView below bring it into view.
            this.SelectedDataGridGroup = newValue;
            // A group picked from the combo box other than the "New Group" template is used up
            // once added, so it leaves the list and the selection falls back to the template.
            if (this.MySelectedComboBoxGroup.Name != "New Group")
            {
                this.AvailableGroups.Remove(this.MySelectedComboBoxGroup);
                // Index 0 is assumed to exist; the template added in the constructor is never
                // removed, since only names other than "New Group" are taken out.
                this.MySelectedComboBoxGroup = this.AvailableGroups[0];
            }

            this.IsEdited = true;
            // isAdded blocks further adds through CanAddGroup until Accept resets it, so at most
            // one new group is pending at a time.
            this.isAdded = true;
            // The grid becomes editable so the new empty Name and Description can be typed in;
            // Accept and Cancel make it read-only again.
            this.groupDataGrid.IsReadOnly = false;
            this.groupDataGrid.ScrollIntoView(this.SelectedDataGridGroup);
            this.myMediator.NotifyColleagues(ViewModelMessages.GroupingAdded, this);
        }

        /// <summary>
        /// The method witch checks the preconditions to delete the <see cref="Group"/> from the list.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Group"/> can be deleted. False if not.</returns>
        private bool CanDeleteGroup(object o)
        {
            if ((this.SelectedDataGridGroup == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method witch deletes the <see cref="Group"/> from the list.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void DeleteGroup(object o)
        {
            this.IsEdited = true;
            // Groups with Ids "990", "991" and "992" are returned to AvailableGroups when deleted,
            // so they can be picked again from the combo box.
            if (this.SelectedDataGridGroup.Id == "990" || this.SelectedDataGridGroup.Id == "991" ||
                this.SelectedDataGridGroup.Id == "992")
            {
                this.AvailableGroups.Add(this.SelectedDataGridGroup);
                // The combo box is reset to the first entry, which stays the "New Group" template
                // added in the constructor.
                this.MySelectedComboBoxGroup = this.AvailableGroups[0];
            }
            
            // Removal happens before the selection is cleared because it uses
            // SelectedDataGridGroup as the item to remove.
            this.AllGroups.Remove(this.SelectedDataGridGroup);
            this.SelectedDataGridGroup = null;
        }

        /// <summary>
        /// The method witch checks the preconditions to change the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Group"/> can be changed. False if not.</returns>
        private bool CanChangeGroup(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method witch changes the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void ChangeGroup(object o)
        {
            // Without a selected row, changing the group does nothing and the assigned lists keep
            // their old contents.
            if (this.SelectedDataGridGroup != null)
            {
                // The assigned lists are rebuilt from the selected group before the selectable
                // lists, because GetAllCauses and GetAllEffects leave out whatever is already
                // assigned.
                this.AssignedCauses.Clear();
                foreach (CeObjectRef cor in this.SelectedDataGridGroup.Causelist)
                {
                    this.AssignedCauses.Add(cor);
                }

                this.AssignedEffects.Clear();
                foreach (CeObjectRef cor in this.SelectedDataGridGroup.Effectlist)
                {
                    this.AssignedEffects.Add(cor);
                }

                try
                {
                    this.GetAllCauses();
                    this.GetAllEffects();
                }
                catch (WrongCrcException e)
                {
                    this.groupDataGrid.IsEnabled = false;
                    this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                }
            }
        }

        /// <summary>
        /// The method witch checks the preconditions to add a <see cref="Cause"/> to the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Cause"/> can be added. False if not.</returns>
        private bool CanAddCauseToGroup(object o)
        {
            if ((this.SelectedDataGridGroup == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            // The cause count is asked of the repository on every poll of this check.
            if ((this.cecRepository.GetCountCauses() > 0) && (this.MySelectedCause != null))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The method witch adds a Cause to the Group.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void AddCauseToGroup(object o)
        {
            if (this.MySelectedCause != null)
            {
                // The entry with IdRef "999" is the "All Causes" placeholder that GetAllCauses
                // puts first in the list; picking it assigns every listed cause except the
                // placeholder itself.
                if (this.MySelectedCause.IdRef == "999")
                {
                    foreach (CeObjectRef cor in this.AllMyCauses)
                    {
                        if (cor.IdRef != "999")
                        {
                            // The same reference is put into both the group's Causelist and
                            // AssignedCauses so that removal by reference later works on both.
                            this.SelectedDataGridGroup.Causelist.Add(cor);
                            this.AssignedCauses.Add(cor);
                        }
                    }
                }
                else
                {
                    this.SelectedDataGridGroup.Causelist.Add(this.MySelectedCause);
                    this.AssignedCauses.Add(this.MySelectedCause);
                }

                this.IsEdited = true;
                // The selectable list is rebuilt so the causes just assigned drop out of it.
                try
                {
                    this.GetAllCauses();
                }
                catch (WrongCrcException e)
                {
                    this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                }
            }
        }

        /// <summary>
        /// The method witch checks the preconditions to delete a <see cref="Cause"/> from the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Cause"/> can be deleted. False if not.</returns>
        private bool CanDeleteCauseFromGroup(object o)
        {
            if ((this.SelectedDataGridGroup == null) || (this.SelectedAssignedCause == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method witch deletes a <see cref="Cause"/> from the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void DeleteCauseFromGroup(object o)
        {
            // Removal is by reference, which relies on the entry having been added from the same
            // object held in AssignedCauses.
            this.SelectedDataGridGroup.Causelist.Remove(this.SelectedAssignedCause);
            this.AssignedCauses.Remove(this.SelectedAssignedCause);
            try
            {
                this.GetAllCauses();
            }
            catch (WrongCrcException e)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
            }

            this.IsEdited = true;
        }

        /// <summary>
        /// The method witch checks the preconditions to add a <see cref="Effect"/> to the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Effect"/> can be added. False if not.</returns>
        private bool CanAddEffectToGroup(object o)
        {
            if ((this.SelectedDataGridGroup == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            // Unlike the cause check, a WrongCrcException from the effect count is caught here,
            // reported, and treated as not allowed.
            try
            {
                if ((this.cecRepository.GetCountEffects() > 0) && (this.MySelectedEffect != null))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (WrongCrcException e)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                return false;
            }
        }

        /// <summary>
        /// The method witch adds a effect to the group.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void AddEffectToGroup(object o)
        {
            if (this.MySelectedEffect != null)
            {
                if (this.MySelectedEffect.IdRef == "999")
                {
                    foreach (CeObjectRef cor in this.AllMyEffects)
                    {
                        // The placeholder itself is skipped; every other listed effect is added to
                        // both the group and the assigned list.
                        if (cor.IdRef != "999")
                        {
                            this.SelectedDataGridGroup.Effectlist.Add(cor);
                            this.AssignedEffects.Add(cor);
                        }
                    }
                }
                else
                {
                    this.SelectedDataGridGroup.Effectlist.Add(this.MySelectedEffect);
                    this.AssignedEffects.Add(this.MySelectedEffect);
                }

                this.IsEdited = true;
                try
                {
                    this.GetAllEffects();
                }
                catch (WrongCrcException e)
                {
                    this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
                }
            }
        }

        /// <summary>
        /// The method witch checks the preconditions to delete a <see cref="Effect"/> from the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if a <see cref="Effect"/> can be deleted. False if not.</returns>
        private bool CanDeleteEffectFromGroup(object o)
        {
            if ((this.SelectedDataGridGroup == null) || (this.SelectedAssignedEffect == null) || this.IsReadOnlyMode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method witch deletes a <see cref="Effect"/> from the <see cref="Group"/>.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void DeleteEffectFromGroup(object o)
        {
            // Removal by reference from both lists; the selectable list is rebuilt next so the
            // removed effect becomes available again.
            this.SelectedDataGridGroup.Effectlist.Remove(this.SelectedAssignedEffect);
            this.AssignedEffects.Remove(this.SelectedAssignedEffect);
            try
            {
                this.GetAllEffects();
            }
            catch (WrongCrcException e)
            {
                this.myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, e);
            }

            this.IsEdited = true;
        }

        /// <summary>
        /// The method witch checks the preconditions to accept the change.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if the changes can be acceped. False if not.</returns>
        private bool CanAccept(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            // CanAccept is polled by the command system, so GroupsChanged is raised on every poll
            // while IsEdited is true, not once per edit.
            if (this.IsEdited)
            {
                if (this.GroupsChanged != null)
                {
                    this.GroupsChanged(this, new ObjectEditedEventArgs());
                }
            }
            else if (this.OldGroups.Count == this.AllGroups.Count)
            {
                for (int i = 0; i < this.OldGroups.Count; i++)
                {
                    if (this.OldGroups[i].Show != this.AllGroups[i].Show ||
                        this.OldGroups[i].Id != this.AllGroups[i].Id ||
                        this.OldGroups[i].Name != this.AllGroups[i].Name ||
                        this.OldGroups[i].Description != this.AllGroups[i].Description)
                    {
                        // Setting IsEdited here makes the change detection stick, so later polls
                        // take the first branch and Cancel becomes available.
                        this.IsEdited = true;
                        if (this.GroupsChanged != null)
                        {
                            this.GroupsChanged(this, new ObjectEditedEventArgs());
                        }

                        break;
                    }
                }
            }

            if (this.selectedDataGridGroup != null)
            {
                this.selectedDataGridGroup.IsDuplicated = false;
                List<Group> newList = new List<Group>(this.AllGroups);
                Group test = newList.Find(x => x != this.selectedDataGridGroup && x.Name.Equals(this.selectedDataGridGroup.Name));
                if (test != null && this.selectedDataGridGroup.Id != test.Id)
                {
                    this.selectedDataGridGroup.IsDuplicated = true;
                    this.OnPropertyChanged("SelectedDataGridGroup");
                    return false;
                }
                   
                // A name clash with a saved group in the repository also blocks Accept, unless it
                // is the same group by Id. Renaming one group to the former name of another that
                // is being renamed away is still refused until saved.
                test = this.cecRepository.GetGroups().Find(x => x.Name.Equals(this.selectedDataGridGroup.Name)) as Group;
                if (test != null && this.selectedDataGridGroup.Id != test.Id)
                {
                    this.selectedDataGridGroup.IsDuplicated = true;
                    this.OnPropertyChanged("SelectedDataGridGroup");
                    return false;
                }
            }

            // Accept is enabled only when something changed and the selected group's name is
            // unique both in the working list and in the repository.
            return this.IsEdited;
        }

        /// <summary>
        /// The method witch accepts the changes.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void Accept(object o)
        {
            // CommandStart and CommandEnd wrap the save so other view models can react to the
            // whole operation.
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
           
            // The groups are copied into a list of IGroup because SaveGroups takes that type.
            List<IGroup> saveList = new List<IGroup>();
            foreach (Group g in this.AllGroups)
            {
                saveList.Add(g);
            }

            this.groupDataGrid.IsReadOnly = true;
            this.cecRepository.SaveGroups(saveList);
            // Clearing isAdded after the save allows another group to be added.
            this.isAdded = false;
            this.myMediator.NotifyColleagues(ViewModelMessages.GroupingSaved, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        /// <summary>
        /// The method witch checks the preconditions to cancel the change.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        /// <returns>True if the changes can be canceled. False if not.</returns>
        private bool CanCancel(object o)
        {
            if (this.IsReadOnlyMode)
            {
                return false;
            }

            // Cancel is only offered when something has changed and the screen is not read-only.
            return this.IsEdited;
        }

        /// <summary>
        /// The method witch cancels the changes.
        /// </summary>
        /// <param name="o">The argument will not be used here.</param>
        private void Cancel(object o)
        {
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandStart, null);
            
            // Cancel only resets the flags and grid and sends GroupingCanceled; it does not
            // restore AllGroups from OldGroups here.
            this.IsEdited = false;
            this.groupDataGrid.IsReadOnly = true;
            this.myMediator.NotifyColleagues(ViewModelMessages.GroupingCanceled, this);
            this.myMediator.NotifyColleagues(ViewModelMessages.CommandEnd, null);
        }

        /// <summary>
        /// The method which gets all causes
        /// </summary>
        private void GetAllCauses()
        {
            // The old list is cleared even when the repository has no causes, so the combo box
            // empties instead of showing stale entries.
            if (this.AllMyCauses != null)
            {
                this.AllMyCauses.Clear();
            }

            if (this.cecRepository.GetCountCauses() > 0)
            {
                List<ICEObject> causeList = this.cecRepository.GetCauses();
                List<CeObjectRef> restList = new List<CeObjectRef>();
                foreach (Cause c in causeList)
                {
                    CeObjectRef cor = new CeObjectRef { IdRef = c.Id, NameRef = c.Name, DescriptionRef = c.Description };
                    bool inList = false;
                    // Matching is by IdRef, since a new CeObjectRef is built for each cause and
                    // reference equality would never match.
                    foreach (CeObjectRef ref1 in this.AssignedCauses)
                    {
                        if (ref1.IdRef == cor.IdRef)
                        {
                            inList = true;
                            break;
                        }
                    }

                    if (!inList)
                    {
                        restList.Add(cor);
                    }
                }

                // The "All Causes" entry is added only when at least one cause is still
                // unassigned, so it never appears alone in an empty list.
                if (restList.Count > 0)
                {
                    // The IdRef "999" marks the placeholder that AddCauseToGroup expands into
                    // every remaining cause.
                    CeObjectRef cor = new CeObjectRef { IdRef = "999", NameRef = "All Causes" };
                    restList.Insert(0, cor);
                }

                // A new collection is assigned rather than refilled, so the property change notice
                // below is needed for the combo box to rebind.
                this.AllMyCauses = new ObservableCollection<CeObjectRef>(restList);
                this.OnPropertyChanged("AllMyCauses");
            }
        }

        /// <summary>
        /// The method which gets all effects
        /// </summary>
        private void GetAllEffects()
        {
            // Cleared before the count check, so an empty repository leaves an empty list and not
            // the previous group's effects.
            if (this.AllMyEffects != null)
            {
                this.AllMyEffects.Clear();
            }

            if (this.cecRepository.GetCountEffects() > 0)
            {
                List<ICEObject> effectList = this.cecRepository.GetEffects();
                List<CeObjectRef> restList = new List<CeObjectRef>();
                foreach (Effect e in effectList)
                {
                    CeObjectRef cor = new CeObjectRef { IdRef = e.Id, NameRef = e.Name, DescriptionRef = e.Description };
                    bool inList = false;
                    // Effects already assigned to the selected group are matched by IdRef and left
                    // out of the selectable list.
                    foreach (CeObjectRef ref1 in this.AssignedEffects)
                    {
                        if (ref1.IdRef == cor.IdRef)
                        {
                            inList = true;
                            break;
                        }
                    }

                    if (!inList)
                    {
                        restList.Add(cor);
                    }
                }

                // The "All Effects" placeholder with IdRef "999" is added only when at least one
                // effect is still unassigned; AddEffectToGroup expands it into all of them.
                if (restList.Count > 0)
                {
                    CeObjectRef cor = new CeObjectRef { IdRef = "999", NameRef = "All Effects" };
                    restList.Insert(0, cor);
                }

                // A new collection is assigned, so the property change notice is required for the
                // bound combo box to pick it up.
                this.AllMyEffects = new ObservableCollection<CeObjectRef>(restList);
                this.OnPropertyChanged("AllMyEffects");
            }
        }
    }
}
