using System;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to paste a cause in cec
    /// </summary>
    public class PasteCauseCommand : CeCommand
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
        /// stores the current rowintersection
        /// </summary>
        RowIntersection currentRowIs;

        /// <summary>
        /// bool to decide if the cause is copied or cut
        /// </summary>
        bool isCutted;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="pastedCause"></param>
        /// <param name="pastedRowIntersection"></param>
        /// <param name="isCutted"></param>
        public PasteCauseCommand(IRepository cecRepos, CauseViewModel pastedCause, RowIntersection pastedRowIntersection, bool isCutted)
        {
            // The cut flag is fixed at construction, so Redo repeats the same copy or move
            // behaviour.
            this.cecRepository = cecRepos;
            this.currentCause = pastedCause.Clone() as CauseViewModel;
            this.oldCause = pastedCause.Clone() as CauseViewModel;
            this.currentRowIs = pastedRowIntersection.Clone() as RowIntersection;
            this.isCutted = isCutted;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            Cause redoCause = new Cause(currentCause.CurrentCEObject as Cause);
            // A copied cause gets an empty name and is marked new; a cut cause keeps its name as a
            // move.
            if (!isCutted)
            {
                redoCause.Name = String.Empty;
                redoCause.IsNew = true;
            }

            // A new row intersection per Execute leaves the stored one untouched for Redo.
            RowIntersection redoRowIs = new RowIntersection(currentRowIs);

            // Last flag true here, unlike the delete-undo reinsertion.
            cecRepository.InsertCause(redoCause, redoRowIs, true);
        }

        public override void Undo()
        {
            // Undo removes by the view order captured at construction, so it assumes the pasted
            // cause landed at that position.
            cecRepository.DeleteCause(oldCause.Vieworder);
        }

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
