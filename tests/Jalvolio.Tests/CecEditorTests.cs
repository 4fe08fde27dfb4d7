/*
 * xUnit tests that drive the chart editor's view models, Mediator, CommandManager and undo/redo
 * commands against a Repository loaded from the Data/Cec files next to the test binaries. xUnit
 * builds a new instance for each fact, so every test gets its own repository, mediator and command
 * manager after the static importers have been run again. Most tests build causes, effects and
 * intersection cells directly through the repository, run one command through the manager, and
 * then check repository state after Execute, Undo and Redo.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.Commands;
using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.DataRepository;
using jalvolio.Cec.ViewModel;
using Xunit;

namespace Jalvolio.Tests
{
    /// <summary>
    /// The chart editor's plain C# part (jalvolio.Cec): view models, Mediator, CommandManager and the
    /// undo/redo commands against a real Repository, joined the way CeEditorVmController joins
    /// them (its Register lines are repeated here, since the controller itself is WPF). The
    /// importers hold static state, so this class shares the collection of CecChartTests and never
    /// runs beside it.
    /// </summary>
    [Collection("Test collection for Jalvolio.Tests.CecChartTests")]
    public class CecEditorTests
    {
        /// <summary>
        /// Per-test state: the repository is created in the constructor, and the mediator and
        /// manager start with no handlers and no history.
        /// </summary>
        readonly Repository repo;
        readonly Mediator mediator = new Mediator();
        readonly CommandManager manager = new CommandManager();

        /// <summary>
        /// The configuration, dictionary and framework variables are loaded before the Repository
        /// is constructed, so the repository is created only after that static state is in place.
        /// </summary>
        public CecEditorTests()
        {
            string message;
            string dir = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "Cec");
            using (var config = File.OpenRead(Path.Combine(dir, "config.xml")))
                Assert.True(ConfigImporter.InitConfiguration(config, out message), message);
            DictionaryImporter.InitDictionary(null, "en");
            using (var vars = File.OpenRead(Path.Combine(dir, "variables.xml")))
                VariableImporter.InitFrameworkVariables(vars, false);
            repo = new Repository("OPC/Main/");
            // The tests rely on the new chart starting with no causes or effects, since they index
            // the lists from what they add themselves.
            Assert.True(repo.NewCecChart());
        }

        /// <summary>
        /// GetCauses honours IsFilter, as SavedGroupFiltersTheChart shows, so under a filter this
        /// lists only the shown causes.
        /// </summary>
        List<string> CauseNames() { return repo.GetCauses().Select(c => c.Name).ToList(); }

        [Fact]
        public void MediatorMessageReachesItsRegisteredHandlers()
        {
            var got = new List<object>();
            mediator.Register(ViewModelMessages.CauseSaved, got.Add);
            mediator.Register(ViewModelMessages.CauseSaved, o => got.Add("second"));
            // No handler is registered for this message, so nothing is added.
            mediator.NotifyColleagues(ViewModelMessages.CauseSavedUndoRedo, "other");
            mediator.NotifyColleagues(ViewModelMessages.CauseSaved, "vm");
            // Without an argument the handlers receive null, hence the null in the expected list.
            mediator.NotifyColleagues(ViewModelMessages.CauseSaved);
            // Trace: "vm" reaches the first handler and then the second, in registration order;
            // the bare notify then gives null and "second".
            Assert.Equal(new object[] { "vm", "second", null, "second" }, got);
        }

        [Fact]
        public void SavedCauseIsUndoneAndRedone()
        {
            var all = new AllCausesViewModel(repo, mediator);
            // CeEditorVmController.OnCauseSaved
            mediator.Register(ViewModelMessages.CauseSaved, s =>
            {
                // The old view model is built from OldCEObject and keeps its IsNew flag, so the
                // command can tell an edit from a first save.
                var vm = (CauseViewModel)s;
                var old = new CauseViewModel(vm.OldCEObject as Cause, vm.OldCEObject.IsNew, repo, mediator);
                manager.Execute(new SaveCauseCommand(repo, vm, old, vm.OldCEObject.IsNew));
            });
            repo.AddNewCause();
            repo.AddNewCause();
            // The clone is edited so the stored cause changes only through SaveCause.
            var first = (Cause)repo.GetCauses()[0].Clone();
            first.Name = "Manual_Stop";
            // With IsNew false the cause counts as existing, so a later undo restores its old name
            // instead of removing it.
            first.IsNew = false;
            repo.SaveCause(first);
            // The history is cleared here, so the Accept below is the only step that can be
            // undone.
            manager.ClearHistory();

            // The user edits the first cause in the cause view and presses Accept.
            var edit = (CauseViewModel)((CauseViewModel)all.AllCauses[0]).Clone();
            edit.Name = "Pressure_High";
            Assert.True(edit.SaveCommand.CanExecute(null));
            // The test relies on Execute raising CauseSaved, which reaches the handler above and
            // pushes a SaveCauseCommand; that is why CanUndo holds afterwards.
            edit.SaveCommand.Execute(null);
            Assert.Equal("Pressure_High", CauseNames()[0]);
            Assert.True(manager.CanUndo);

            manager.Undo();
            Assert.Equal("Manual_Stop", CauseNames()[0]);
            // Undo renames the cause but does not remove it, so both causes remain.
            Assert.Equal(2, CauseNames().Count);
            Assert.True(manager.CanRedo);

            manager.Redo();
            Assert.Equal("Pressure_High", CauseNames()[0]);
            // The AllCausesViewModel list shows the redone name as well as the repository.
            Assert.Equal("Pressure_High", ((CauseViewModel)all.AllCauses[0]).Name);
            // Redo used up the only undone step.
            Assert.False(manager.CanRedo);
        }

        [Fact]
        public void SavedNewCauseIsRemovedByUndoAndPutBackByRedo()
        {
            repo.AddNewCause();
            repo.AddNewEffect();
            var cause = (Cause)repo.GetCauses()[0].Clone();
            // The old view model wraps an unnamed clone marked new, so undo is expected to remove
            // the cause and not rename it.
            var old = new CauseViewModel((Cause)cause.Clone(), true, repo, mediator);
            cause.Name = "Level_Low_Alarm";
            repo.SaveCause(cause);
            manager.Execute(new SaveCauseCommand(repo, new CauseViewModel(cause, false, repo, mediator), old, true));

            manager.Undo();
            Assert.Empty(repo.GetCauses());
            // The cause's intersection row goes with it.
            Assert.Empty(repo.GetIntersections());

            manager.Redo();
            Assert.Equal(new[] { "Level_Low_Alarm" }, CauseNames());
            // Redo restores the row, and it still points at the saved cause's id.
            Assert.Equal(cause.Id, repo.GetIntersections().Single().IdCause);
        }

        [Fact]
        public void DeleteCauseUndoRestoresCauseAndItsIntersectionRow()
        {
            repo.AddNewCause();
            repo.AddNewCause();
            repo.AddNewEffect();
            var second = (Cause)repo.GetCauses()[1].Clone();
            second.Name = "Reset_Pump";
            repo.SaveCause(second);
            // Row 1 belongs to the second cause, and its cell 0 is the cell of the only effect;
            // the cell is cloned, set and saved back.
            var si = (SingleIntersection)((SingleIntersection)repo.GetIntersections()[1].CurrentIntersectionList[0]).Clone();
            si.IntersectionValue = "S";
            repo.SaveIntersection(si);

            var selected = new CauseViewModel((Cause)repo.GetCauses()[1], false, repo, mediator);
            var row = (RowIntersection)repo.GetIntersections()[1];
            // The selected cause and its row are passed to the command so that undo can put both
            // back.
            manager.Execute(new DeleteCauseCommand(repo, selected, row));
            Assert.DoesNotContain("Reset_Pump", CauseNames());
            Assert.Single(repo.GetIntersections());

            manager.Undo();
            // Undo puts the cause back at its old position, index 1, and not at the end.
            Assert.Equal("Reset_Pump", CauseNames()[1]);
            var restored = repo.GetIntersections()[1];
            Assert.Equal(second.Id, restored.IdCause);
            Assert.Equal("S", restored.CurrentIntersectionList[0].IntersectionValue);

            manager.Redo();
            Assert.DoesNotContain("Reset_Pump", CauseNames());
        }

        [Fact]
        public void DeleteCauseUnderFilterUndoKeepsItsCells()
        {
            // Six causes give rows 0 to 5; the cell of the last row gets "N".
            for (int i = 0; i < 6; i++)
                repo.AddNewCause();
            repo.AddNewEffect();
            var si = (SingleIntersection)((SingleIntersection)repo.GetIntersections()[5].CurrentIntersectionList[0]).Clone();
            si.IntersectionValue = "N";
            repo.SaveIntersection(si);
            var rowId = repo.GetIntersections()[5].Id;
            // A shown group of causes 0, 2 and 5 and the effect; Filter On (CeEditorVmController.SetFilterOn).
            var group = new Group { Id = "g001", Name = "Group_1", Show = true };
            repo.SaveGroups(new List<IGroup> { group });
            foreach (int i in new[] { 0, 2, 5 })
                repo.AddCeObjectToGroup(group, repo.GetCauses()[i], true);
            repo.AddCeObjectToGroup(group, repo.GetEffects()[0], false);
            repo.IsFilter = true;
            var all = new AllCausesViewModel(repo, mediator);
            // With the filter on, only the three grouped causes have rows.
            Assert.Equal(3, repo.GetIntersections().Count);

            // CeEditorVmController.DeleteCause on the third shown cause (view order 5).
            var selected = (CauseViewModel)all.AllCauses[2];
            // The view order indexes the unfiltered rows: the filtered list has only three rows,
            // so index 5 would be out of range there.
            manager.Execute(new DeleteCauseCommand(repo, selected, repo.GetUnfilteredIntersections()[selected.Vieworder] as RowIntersection));
            // Six rows drop to five.
            Assert.Equal(5, repo.GetUnfilteredIntersections().Count);

            manager.Undo();
            var restored = repo.GetUnfilteredIntersections()[5];
            Assert.Equal(rowId, restored.Id);
            Assert.Equal(selected.Id, restored.IdCause);
            Assert.Equal("N", restored.CurrentIntersectionList.Single().IntersectionValue);
            // The restored cause is shown under the filter again, so the filtered view is back to
            // three rows.
            Assert.Equal(3, repo.GetIntersections().Count);
        }

        [Fact]
        public void PastedCopyOfEffectIsNewAndUndoRemovesIt()
        {
            repo.AddNewCause();
            repo.AddNewEffect();
            var effect = (Effect)repo.GetEffects()[0].Clone();
            effect.Name = "Pump_Off";
            repo.SaveEffect(effect);
            var si = (SingleIntersection)((SingleIntersection)repo.GetIntersections()[0].CurrentIntersectionList[0]).Clone();
            si.IntersectionValue = "N";
            repo.SaveIntersection(si);

            // Copy (CeEditorVmController.Copy) then Paste of the copied effect.
            var copied = new EffectViewModel((Effect)repo.GetEffects()[0], false, repo, mediator);
            // One empty cell per row, in row order, is used as the pasted effect's column.
            var column = repo.GetUnfilteredIntersections().Select(r => ((SingleIntersection)r.CurrentIntersectionList[0]).GetEmpty() as ISingleIntersection).ToList();
            manager.Execute(new PasteEffectCommand(repo, copied, column, false));

            // The copy goes in before the selected effect (its view order), named empty and new,
            // with a new id and empty cells of its own.
            var effects = repo.GetEffects();
            Assert.Equal(new[] { "", "Pump_Off" }, effects.Select(e => e.Name));
            Assert.True(effects[0].IsNew);
            Assert.NotEqual(effects[1].Id, effects[0].Id);
            var cells = repo.GetIntersections()[0].CurrentIntersectionList;
            // The new cell is empty and comes first, and the copied effect's "N" cell follows it.
            Assert.Equal(new[] { "", "N" }, cells.Select(c => c.IntersectionValue));
            Assert.Equal(effects[0].Id, cells[0].IdEffect);

            manager.Undo();
            // Undo removes both the copy and its cell column.
            Assert.Equal(new[] { "Pump_Off" }, repo.GetEffects().Select(e => e.Name));
            Assert.Equal("N", repo.GetIntersections()[0].CurrentIntersectionList.Single().IntersectionValue);
        }

        [Fact]
        public void SavedGroupFiltersTheChart()
        {
            // The group view's Add group, Add cause, Add effect and Accept end in SaveGroups;
            // FilterOn needs GroupCount and sets IsFilter. (AllGroupsViewModel holds a WPF grid.)
            repo.AddNewCause();
            repo.AddNewCause();
            repo.AddNewEffect();
            repo.AddNewEffect();
            // Cause 1 and effect 0 are chosen so that the filter has to drop cause 0 and effect 1.
            string cause = repo.GetCauses()[1].Id, effect = repo.GetEffects()[0].Id;
            var group = new Group { Id = repo.GetNewGroupId(), Name = "Pump_Group", Show = true };
            group.Causelist.Add(new CeObjectRef { IdRef = cause });
            group.Effectlist.Add(new CeObjectRef { IdRef = effect });
            Assert.True(repo.SaveGroups(new List<IGroup> { group }));
            Assert.Single(repo.GetGroups());
            // GroupCount reflects the saved group, which is what FilterOn checks.
            Assert.Equal(1, repo.GroupCount);

            repo.IsFilter = true;
            Assert.Equal(new[] { cause }, repo.GetCauses().Select(c => c.Id));
            Assert.Equal(new[] { effect }, repo.GetEffects().Select(e => e.Id));

            // Delete group and Accept.
            repo.IsFilter = false;
            repo.SaveGroups(new List<IGroup>());
            // Saving an empty list removes every group.
            Assert.Empty(repo.GetGroups());
            Assert.Equal(0, repo.GroupCount);
        }

        [Fact]
        public void AddedIecVariableIsSavedThenDeleted()
        {
            // Mapping tab: Add (AddVar), the input row edits a clone (ChangeIecVar), Accept, Delete.
            var added = new IecVariableViewModel(repo.AddNewIecVariable() as IecVariable, repo);
            // The clone is edited, and the original view model keeps the Id used to find the saved
            // row.
            var edit = (IecVariableViewModel)added.Clone();
            edit.CecName = "Tank_Level01";
            edit.DataType = "REAL";
            repo.SaveIecVariable(edit.CurrentIecVariable);
            var saved = repo.GetIecVariables().Single(v => v.Id == added.Id);
            // Both fields are joined into one string so a single assertion checks them.
            Assert.Equal("Tank_Level01|REAL", saved.CecName + "|" + saved.DataType);

            Assert.True(repo.DeleteIecVariable(saved));
            Assert.DoesNotContain(repo.GetIecVariables(), v => v.Id == added.Id);
        }

        [Fact]
        public void EditedIntersectionViewModelIsBuiltAndCopied()
        {
            repo.AddNewCause();
            repo.AddNewEffect();
            var si = (SingleIntersection)repo.GetIntersections()[0].CurrentIntersectionList[0];
            var edited = new CurrentSingleIntersectionViewModel(si, repo, true, 0, 0, mediator);
            var copy = new CurrentSingleIntersectionViewModel(edited, repo, mediator);
            // The copy constructor carries over the edited state of the view model it copies.
            Assert.True(copy.IsEdited);
            Assert.True(copy.CurrentSingleIntersection.IsChanged);
            // The wrapped intersection is marked as changed and not verified.
            Assert.False(copy.CurrentSingleIntersection.IsVerified);
        }

        [Fact]
        public void AcceptedViewOptionsAreSavedAndReported()
        {
            // CeEditorVmController hands GuiViewOptionsSaved on to the control as GuiViewChangedExecuted.
            var reported = new List<string>();
            // Each save adds ShowCausePid and ShowEffectPid, joined by "|".
            repo.GuiViewOptionsSaved += (s, e) => reported.Add(e.ViewOptions.ShowCausePid + "|" + e.ViewOptions.ShowEffectPid);
            var options = new GuiViewOptionsViewModel(repo, mediator);
            int changed = 0;
            options.OptionChanged += (s, e) => changed++;
            // Accept is disabled until an option differs.
            Assert.False(options.AcceptCommand.CanExecute(null));

            options.ShowCausePid = true;
            Assert.True(options.AcceptCommand.CanExecute(null));
            // Setting an option raises OptionChanged.
            Assert.True(changed > 0);
            options.AcceptCommand.Execute(null);

            // Exactly one save is reported, with the cause PID on and the effect PID off.
            Assert.Equal(new[] { "True|False" }, reported);
            Assert.True(repo.GetGuiViewOptions().ShowCausePid);
            // After Accept there is nothing left to cancel.
            Assert.False(options.CancelCommand.CanExecute(null));
        }
    }
}
