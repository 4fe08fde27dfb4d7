using System;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using System.Collections.Generic;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to delete a cause in cec
    /// </summary>
    public class DeleteCauseCommand : CeCommand
    {
        #region Private Members
        /// <summary>
        /// instance of cecRepository
        /// </summary>
        private IRepository cecRepository;

        /// <summary>
        /// stores the old cause
        /// </summary>
        private CauseViewModel oldCause;

        /// <summary>
        /// stores the current Cause
        /// </summary>
        CauseViewModel currentCause;

        /// <summary>
        /// stores the old rowintersection
        /// </summary>
        RowIntersection oldRowIsVm;

        /// <summary>
        /// stores the groups the cause was removed from
        /// </summary>
        List<IGroup> oldGroups;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="selectedCause"></param>
        /// <param name="selectedRowIntersection"></param>
        public DeleteCauseCommand(IRepository cecRepos, CauseViewModel selectedCause, RowIntersection selectedRowIntersection)
        {
            // Both cause copies and the row intersection are cloned so later edits of the
            // selection cannot change what Undo restores.
            this.cecRepository = cecRepos;
            this.currentCause = selectedCause.Clone() as CauseViewModel;
            this.oldCause = selectedCause.Clone() as CauseViewModel;
            this.oldRowIsVm = selectedRowIntersection.Clone() as RowIntersection;
            this.oldGroups = new List<IGroup>();
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            oldGroups.Clear();
            // The groups the cause leaves are recorded on every Execute, including Redo, so Undo
            // re-adds exactly the latest set.
            oldGroups = cecRepository.DeleteCauseInGroups(currentCause.Id);
            // Group membership is removed before the cause itself, while the cause id is still
            // known to the repository.
            cecRepository.DeleteCause(currentCause.Vieworder);
        }

        public override void Undo()
        {
            // Fresh copies are built on each Undo so the stored snapshot stays unchanged for a
            // later Undo.
            Cause undoCause = new Cause(oldCause.CurrentCEObject as Cause);
            RowIntersection undoRowIs = new RowIntersection(oldRowIsVm);

            // Group links are restored before the cause is reinserted.
            foreach (IGroup group in oldGroups)
            {
                cecRepository.AddCeObjectToGroup(group as Group, undoCause, true);
            }

            // Reinserts at the saved row intersection with the last flag false, unlike the paste
            // path.
            cecRepository.InsertCause(undoCause, undoRowIs, false);
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
        public override void Redo()
        {
            this.Execute();
        }

        public override String ToString()
        {
            return "Name : " + currentCause.Name;
        }

        #endregion
    }
}
