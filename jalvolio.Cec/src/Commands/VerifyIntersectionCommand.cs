using System;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.ViewModel;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to verify a single intersection
    /// </summary>
    public class VerifyIntersectionCommand : CeCommand
    {
        #region Private Members

        /// <summary>
        /// instance of single intersection view model
        /// </summary>
        CurrentSingleIntersectionViewModel currentsisvm;

        /// <summary>
        /// instance of cec repository
        /// </summary>
        IRepository cecRepository;

        /// <summary>
        /// bool to check the operation was success
        /// </summary>
        bool issuccess;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="currentsisvm"></param>
        public VerifyIntersectionCommand(IRepository cecRepos, CurrentSingleIntersectionViewModel currentsisvm)
        {
            this.cecRepository = cecRepos;
            this.currentsisvm = currentsisvm.Clone() as CurrentSingleIntersectionViewModel;
            // Starts false so an Undo before Execute changes nothing.
            this.issuccess = false;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            // The verification result is kept; only a successful verify is reversed.
            issuccess = cecRepository.VerifyIntersection((currentsisvm.CurrentSingleIntersection.Clone() as SingleIntersection));
        }

        public override void Undo()
        {
            // Guards against unverifying an intersection whose verification failed.
            if (issuccess)
            {
                cecRepository.UnVerifyIntersection(currentsisvm.CurrentSingleIntersection.Clone() as SingleIntersection);
            }
        }

        public override void Redo()
        {
            // Verifies again; the flag reflects the latest attempt.
            this.Execute();
        }

        public override String ToString()
        {
            return " ";
        }

        #endregion
    }
}
