using System;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to save an existing cause in cec
    /// </summary>
    public class SaveCauseCommand : CeCommand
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
        RowIntersection oldRowIs;

        /// <summary>
        /// bool to decide if the cause is new
        /// </summary>
        bool isNew;
        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="newCause"></param>
        /// <param name="oldCause"></param>
        /// <param name="isNew"></param>
        public SaveCauseCommand(IRepository cecRepos, CauseViewModel newCause, CauseViewModel oldCause, bool isNew)
        {
            // The save has already happened; this command only records before and after states for
            // Undo and Redo.
            this.cecRepository = cecRepos;
            this.currentCause = newCause.Clone() as CauseViewModel;
            this.oldCause = oldCause.Clone() as CauseViewModel;
            // Stays null until the first Undo of a new cause captures its row intersection.
            this.oldRowIs = null;
            this.isNew = isNew;
        }

        #endregion

        #region CeCommand Members

        /// <summary>
        /// execute operation
        /// </summary>
        public override void Execute()
        {
        }

        /// <summary>
        /// undo operation
        /// </summary>
        public override void Undo()
        {
            // A new cause has no previous state, so undoing the save deletes it.
            if (isNew)
            {
                // Its row intersection is captured before deletion so Redo can reinsert it at the
                // same place.
                oldRowIs = new RowIntersection(cecRepository
                                    .GetUnfilteredIntersections()
                                    .Find(x => x.IdCause.Equals(currentCause.Id))
                                    as RowIntersection);

                // Guards against deleting an unrelated cause when the id lookup does not match.
                if (currentCause.CurrentCEObject.Id != oldRowIs.IdCause)
                    throw new Exception("invalid DeleteCause command");

                cecRepository.DeleteCause(currentCause.Vieworder);
            }
            else
            {
                // The true flag marks this save as an undo or redo, which raises a distinct
                // notification.
                cecRepository.SaveCause((oldCause.CurrentCEObject.Clone() as Cause), true);
            }
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
        public override void Redo()
        {
            // Reinsertion needs the row captured by Undo; without it the cause is saved in place.
            if (isNew && oldRowIs != null)
            {
                if (currentCause.CurrentCEObject.Id != oldRowIs.IdCause)
                    throw new Exception("invalid InsertCause command");

                // Reuses the captured row intersection; the clone keeps the stored cause free of
                // repository changes.
                cecRepository.InsertCause((currentCause.CurrentCEObject.Clone() as Cause), oldRowIs, false);
            }
            else
            {
                cecRepository.SaveCause((currentCause.CurrentCEObject.Clone() as Cause), true);
            }
        }

        public override String ToString()
        {
            return "Name : " + currentCause.Name;
        }

        #endregion
    }
}
