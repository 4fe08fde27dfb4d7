/*
 * Keeps a bindable list of effect view models in step with the repository, and turns user commands
 * and repository events into mediator messages. The constructor subscribes to five repository
 * effect events and then loads the list. Each event handler rebuilds the whole list through
 * GetAllEffects before it notifies colleagues, so receivers already see the refreshed AllEffects.
 * The add and insert commands hand their work to a fresh EffectViewModel, while edit sends a clone
 * of the selected item. ClearEvents undoes the subscriptions and drops the list.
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
    using System.Windows.Input;


    public class AllEffectsViewModel : ViewModelBase, IAllEffectsViewModel
    {
        /// <summary>
        /// Must be a Repository instance at runtime, because subscribing and unsubscribing both go
        /// through a cast to that type.
        /// </summary>
        private IRepository cecRepository;
        private Mediator myMediator;
        private IEffectViewModel selectedEffect;

        private ICommand addNewEffectCommand;
        private ICommand editEffectCommand;
        private ICommand insertNewEffectCommand;

        /// <summary>
        /// unregister all events from repository.
        /// </summary>
        public void ClearEvents()
        {
            // Without a repository there are no subscriptions to remove, so the list is left as it
            // is too.
            if(cecRepository == null)
            {
                return;
            }

            ((cecRepository as Repository)).EffectVerified -= OnEffectVerifiedInRepository;
            ((cecRepository as Repository)).EffectAdded -= OnEffectAddedToRepository;
            ((cecRepository as Repository)).EffectDeleted -= OnEffectDeletedInRepository;
            ((cecRepository as Repository)).EffectSaved -= OnEffectSavedInRepository;
            ((cecRepository as Repository)).EffectInserted -= OnEffectInsertedToRepository;

            // AllEffects is then set to null without a change notification, so bound views keep
            // the old collection, which Clear has just emptied.
            if(AllEffects != null)
                AllEffects.Clear();
            AllEffects = null;
        }

        public AllEffectsViewModel(IRepository repos, Mediator mediator)
        {
            cecRepository = repos;
            myMediator = mediator;

            ((cecRepository as Repository)).EffectVerified += OnEffectVerifiedInRepository;
            ((cecRepository as Repository)).EffectAdded += OnEffectAddedToRepository;
            ((cecRepository as Repository)).EffectDeleted += OnEffectDeletedInRepository;
            ((cecRepository as Repository)).EffectSaved += OnEffectSavedInRepository;
            ((cecRepository as Repository)).EffectInserted += OnEffectInsertedToRepository;

            // Subscribing first and loading second means any later repository change refreshes a
            // list that already exists.
            GetAllEffects();
        }

        public void GetAllEffects()
        {
            List<ICEObject> effectList = null;
            try
            {
                // On a CRC mismatch the WrongCRC message carries the exception, and AllEffects
                // keeps its previous value, which is null on the first load.
                effectList = cecRepository.GetEffects();
            } catch(WrongCrcException ex)
            {
                myMediator.NotifyColleagues(ViewModelMessages.WrongCRC, ex);
                return;
            }
            List<EffectViewModel> effectVMList = new List<EffectViewModel>();
            // The foreach casts every item to Effect, so the repository must return only Effect
            // objects; IsNew is read through the CEObject base and passed to each view model.
            foreach (Effect effect in effectList)
            {
                effectVMList.Add(new EffectViewModel(effect, ((CEObject)effect).IsNew, cecRepository, myMediator));
            }
            // A new collection is assigned, and change notification is raised for AllEffects,
            // so bindings move to the new instance.
            AllEffects = new ObservableCollection<IEffectViewModel>(effectVMList);
            OnPropertyChanged("AllEffects");
        }

        public IEffectViewModel SelectedEffect
        {
            get
            {
                return selectedEffect;
            }
            set
            {
                // Interface references compare by reference here, so assigning the same instance
                // again raises no notification.
                if (selectedEffect != value)
                {
                    selectedEffect = value;
                    OnPropertyChanged("SelectedEffect");
                }
            }
        }

        public ObservableCollection<IEffectViewModel> AllEffects { get; set; }

        private void OnEffectSavedInRepository(Object sender, EffectSavedEventArgs e)
        {
            // The list is rebuilt before the message goes out; the view model that is sent is a
            // separate instance, not an item of AllEffects, and its OldCEObject holds a copy of
            // the previous effect.
            GetAllEffects();
            EffectViewModel tempEffect = new EffectViewModel(e.NewEffect as Effect, e.NewEffect.IsNew, cecRepository, myMediator);
            tempEffect.OldCEObject = new Effect(e.OldEffect as Effect);
            // Saves that come from undo or redo use their own message, so receivers can tell them
            // apart from ordinary saves.
            if (e.IsUndRedo)
            {
                myMediator.NotifyColleagues(ViewModelMessages.EffectSavedUndoRedo, tempEffect);
            }
            else
            {
                myMediator.NotifyColleagues(ViewModelMessages.EffectSaved, tempEffect);
            }
        }

        private void OnEffectVerifiedInRepository(Object sender, EffectVerifiedEventArgs e)
        {
            GetAllEffects();
            myMediator.NotifyColleagues(ViewModelMessages.EffectVerified, null);
        }

        private void OnEffectAddedToRepository(Object sender, EffectAddedEventArgs e)
        {
            GetAllEffects();
            myMediator.NotifyColleagues(ViewModelMessages.EffectAdded, null);
        }

        private void OnEffectInsertedToRepository(Object sender, EffectInsertedEventArgs e)
        {
            GetAllEffects();
            // As with a save, the message carries a fresh view model of the inserted effect rather
            // than the list item.
            EffectViewModel tempEffect = new EffectViewModel(e.NewEffect as Effect, e.NewEffect.IsNew, cecRepository, myMediator);
            myMediator.NotifyColleagues(ViewModelMessages.EffectInserted, tempEffect);
        }

        private void OnEffectDeletedInRepository(Object sender, EffectDeletedEventArgs e)
        {
            GetAllEffects();
            myMediator.NotifyColleagues(ViewModelMessages.EffectDeleted, null);
        }

        public ICommand AddNewEffectCommand
        {
            get
            {
                if (addNewEffectCommand == null)
                {
                    // Created on first access and then cached; CanAddNewEffect always returns
                    // true, so the command is always enabled.
                    addNewEffectCommand = new RelayCommand(AddNewEffect, CanAddNewEffect);
                }
                return addNewEffectCommand;
            }
        }

        private bool CanAddNewEffect(Object o)
        {
            return true;
        }

        private void AddNewEffect(Object o)
        {
            EffectViewModel newEffect = new EffectViewModel(cecRepository, myMediator);
            // The parameter is passed through unchanged; AllEffects is not touched here and
            // changes only when the repository raises one of the subscribed events.
            newEffect.AddNewEffectCommand.Execute(o);
        }

        public ICommand EditEffectCommand
        {
            get
            {
                if (editEffectCommand == null)
                {
                    editEffectCommand = new RelayCommand(EditEffect, CanEditEffect);
                }
                return editEffectCommand;
            }
        }

        private bool CanEditEffect(Object o)
        {
            return true;
        }

        private void EditEffect(Object o)
        {
            // With nothing selected the command does nothing.
            if (SelectedEffect != null)
            {
                (SelectedEffect as EffectViewModel).CecRepository = cecRepository;
                // The repository is set on the selected item before it is cloned, and EffectEdited
                // carries the clone instead of the displayed item; SelectedEffect must be an
                // EffectViewModel for both casts.
                EffectViewModel myEffectViewModel = ((ICloneable)SelectedEffect).Clone() as EffectViewModel;
                myMediator.NotifyColleagues(ViewModelMessages.EffectEdited, myEffectViewModel);
            }
        }

        public ICommand InsertNewEffectCommand
        {
            get
            {
                if (insertNewEffectCommand == null)
                {
                    // Cached like the other commands, and also always enabled.
                    insertNewEffectCommand = new RelayCommand(InsertNewEffect, CanInsertNewEffect);
                }
                return insertNewEffectCommand;
            }
        }

        private bool CanInsertNewEffect(Object o)
        {
            return true;
        }

        private void InsertNewEffect(Object o)
        {
            EffectViewModel newEffect = new EffectViewModel(cecRepository, myMediator);
            // Uses the same delegation as AddNewEffect, but through the new view model's insert
            // command.
            newEffect.InsertNewEffectCommand.Execute(o);
        }
    }
}
