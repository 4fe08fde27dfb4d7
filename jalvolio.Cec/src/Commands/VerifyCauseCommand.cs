using System;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to verify a cause
    /// </summary>
    public class VerifyCauseCommand : CeCommand
    {
        #region Private Members

        /// <summary>
        /// to check the operation is succesfull
        /// </summary>
        bool issuccess;

        /// <summary>
        /// instance of current cause
        /// </summary>
        CauseViewModel currentCause;

        /// <summary>
        /// instance of cecRepository
        /// </summary>
        IRepository cecRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="newCause"></param>
        public VerifyCauseCommand(IRepository cecRepos, CauseViewModel newCause)
        {
            this.cecRepository = cecRepos;
            this.currentCause = newCause.Clone() as CauseViewModel;
            // False until Execute runs, so an Undo before any Execute does nothing.
            this.issuccess = false;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            // Records whether verification took effect; Undo unverifies only in that case.
            issuccess = cecRepository.VerifyCause(currentCause.CurrentCEObject.Clone() as Cause);
        }

        public override void Undo()
        {
            // A failed verification leaves nothing to reverse.
            if (issuccess)
            {
                cecRepository.UnVerifyCause(currentCause.CurrentCEObject.Clone() as Cause);
            }
        }

        public override void Redo()
        {
            // Redo verifies again and refreshes the success flag.
            this.Execute();
        }

        public override String ToString()
        {
            return " ";
        }

        #endregion
    }
}
