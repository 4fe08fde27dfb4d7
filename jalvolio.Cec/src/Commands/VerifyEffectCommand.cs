using System;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to verify an effect
    /// </summary>
    public class VerifyEffectCommand : CeCommand
    {
        #region Private Members

        /// <summary>
        /// bool to check the operation is successfull
        /// </summary>
        bool issuccess;

        /// <summary>
        /// instance of currenteffect
        /// </summary>
        EffectViewModel currentEffect;

        /// <summary>
        /// instance of cecrepository
        /// </summary>
        IRepository cecRepository;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="newEffect"></param>
        public VerifyEffectCommand(IRepository cecRepos, EffectViewModel newEffect)
        {
            this.cecRepository = cecRepos;
            this.currentEffect = newEffect.Clone() as EffectViewModel;
            // Starts false so an Undo before Execute is a no-op.
            this.issuccess = false;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            // The result decides whether Undo may unverify the effect.
            issuccess = cecRepository.VerifyEffect(currentEffect.CurrentCEObject.Clone() as Effect);
        }

        public override void Undo()
        {
            // Skipped when verification failed, so a failed verify is never reversed.
            if (issuccess)
            {
                cecRepository.UnVerifyEffect(currentEffect.CurrentCEObject.Clone() as Effect);
            }
        }

        public override void Redo()
        {
            // Verifies again and overwrites the success flag.
            this.Execute();
        }

        public override String ToString()
        {
            return " ";
        }

        #endregion
    }
}
