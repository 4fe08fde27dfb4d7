/*
 * Makes verifying the CE information an undoable command: Execute asks the repository to verify
 * it, Undo asks it to unverify, and Redo repeats Execute. Unlike VerifyCauseCommand, it keeps no
 * success flag, so Undo always calls UnVerifyCEInfo.
 */
using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to verify a CEInformation
    /// </summary>
    public class VerifyCEInformationCommand : CeCommand
    {
        #region Private Members

        /// <summary>
        /// instance of cec repository
        /// </summary>
        IRepository cecRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        public VerifyCEInformationCommand(IRepository cecRepos)
        {
            this.cecRepository = cecRepos;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            cecRepository.VerifyCEInfo();
        }

        public override void Undo()
        {
            cecRepository.UnVerifyCEInfo();
        }

        public override void Redo()
        {
            this.Execute();
        }

        public override String ToString()
        {
            // The description is a single space, not an empty string.
            return " ";
        }

        #endregion

    }
}
