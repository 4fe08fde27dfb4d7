using System;
using jalvolio.Cec.CeContracts;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to save an existing effect in cec
    /// </summary>
    public class SaveEffectCommand : CeCommand
    {
        #region Private Members
        /// <summary>
        /// instance of cecRepository
        /// </summary>
        private IRepository cecRepository;

        /// <summary>
        /// stores the old effect
        /// </summary>
        private EffectViewModel oldEffect;

        /// <summary>
        /// stores the current effect
        /// </summary>
        private EffectViewModel currentEffect;

        /// <summary>
        /// bool to decide if the effect is new
        /// </summary>
        private bool isNew;
        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="newEffect"></param>
        /// <param name="oldEffect"></param>
        /// <param name="isNew"></param>
        public SaveEffectCommand(IRepository cecRepos, EffectViewModel newEffect, EffectViewModel oldEffect, bool isNew)
        {
            // The save was done before this command was created; it only stores both states for
            // reversal.
            this.cecRepository = cecRepos;
            this.currentEffect = newEffect.Clone() as EffectViewModel;
            this.oldEffect = oldEffect.Clone() as EffectViewModel;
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
            // Undoing the save of a new effect removes it by the view order captured at
            // construction.
            if (isNew)
            {
                cecRepository.DeleteEffect(currentEffect.Vieworder);
            }
            else
            {
                // Flag true marks this as an undo or redo save.
                cecRepository.SaveEffect((oldEffect.CurrentCEObject.Clone() as Effect), true);
            }
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
        public override void Redo()
        {
            if (isNew)
            {
                // Reinserts without intersections, with flags unlike those used when pasting.
                cecRepository.InsertEffect((currentEffect.CurrentCEObject.Clone() as Effect), null, true, false);
            }
            else
            {
                // Clones again so the stored snapshot is never handed to the repository.
                cecRepository.SaveEffect((currentEffect.CurrentCEObject.Clone() as Effect), true);
            }
        }

        public override String ToString()
        {
            return "Name : " + currentEffect.Name;
        }

        #endregion
    }
}
