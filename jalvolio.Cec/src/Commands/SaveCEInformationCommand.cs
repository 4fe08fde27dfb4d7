using System;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.ViewModel;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to update cec information
    /// </summary>
    public class SaveCEInformationCommand : CeCommand
    {
        #region Private Members

        /// <summary>
        /// to stores the older info vm
        /// </summary>
        CEInformationViewModel oldInfoVm;

        /// <summary>
        /// to stores the new info vm
        /// </summary>
        CEInformationViewModel newInfoVm;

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
        /// <param name="newinfovm"></param>
        /// <param name="oldinfovm"></param>
        public SaveCEInformationCommand(IRepository cecRepos, CEInformationViewModel newinfovm, CEInformationViewModel oldinfovm)
        {
            // Both states are cloned so later edits to the live information view models do not
            // change the history.
            this.cecRepository = cecRepos;
            this.newInfoVm = newinfovm.Clone() as CEInformationViewModel;
            this.oldInfoVm = oldinfovm.Clone() as CEInformationViewModel;
        }

        #endregion

        #region CeCommand Members

        /// <summary>
        /// execute operation
        /// </summary>
        public override void Execute()
        {
            // nothing to handle here
        }

        /// <summary>
        /// undo operation
        /// </summary>
        public override void Undo()
        {
            // Restores the earlier information; the clone keeps the snapshot reusable for repeated
            // undo.
            cecRepository.SaveCEInformation(oldInfoVm.CurrentInformation.Clone() as CEInformation, true);
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
        public override void Redo()
        {
            // Reapplies the newer information, flagged true as an undo or redo save.
            cecRepository.SaveCEInformation(newInfoVm.CurrentInformation.Clone() as CEInformation, true);
        }

        public override String ToString()
        {
            // Returns a blank description instead of an empty one.
            return " ";
        }
        #endregion
    }
}
