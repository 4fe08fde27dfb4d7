using System;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.Commands;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to save single intersection 
    /// </summary>
    public class SaveIntersectionCommand : CeCommand
    {

        #region Private Members

        /// <summary>
        /// to stores the older SI
        /// </summary>
        CurrentSingleIntersectionViewModel oldSingleIntersectionVm;

        /// <summary>
        /// to stores the new SI
        /// </summary>
        CurrentSingleIntersectionViewModel newSingleIntersectionVm;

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
        /// <param name="newSIVm"></param>
        /// <param name="oldSIVm"></param>
        public SaveIntersectionCommand(IRepository cecRepos, CurrentSingleIntersectionViewModel newSIVm, CurrentSingleIntersectionViewModel oldSIVm)
        {
            // Snapshots both intersection states so history is unaffected by later edits.
            this.cecRepository = cecRepos;
            this.newSingleIntersectionVm = newSIVm.Clone() as CurrentSingleIntersectionViewModel;
            this.oldSingleIntersectionVm = oldSIVm.Clone() as CurrentSingleIntersectionViewModel;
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
            // Writes the earlier intersection back; true flags the save as undo or redo.
            cecRepository.SaveIntersection(oldSingleIntersectionVm.CurrentSingleIntersection.Clone() as SingleIntersection, true);
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
        public override void Redo()
        {
            // Reapplies the newer intersection from a clone, keeping the snapshot reusable.
            cecRepository.SaveIntersection(newSingleIntersectionVm.CurrentSingleIntersection.Clone() as SingleIntersection, true);
        }

        public override String ToString()
        {
            // Returns a blank description instead of an empty one.
            return " ";
        }

        #endregion
    }
}
