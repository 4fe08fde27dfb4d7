using System;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using System.Collections.Generic;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to paste an effect in cec
    /// </summary>
    public class PasteEffectCommand : CeCommand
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
        /// stores the current Effect
        /// </summary>
        private EffectViewModel currentEffect;

        /// <summary>
        /// stores the current single intersections
        /// </summary>        
        List<ISingleIntersection> currentSingleIntersections;

        /// <summary>
        /// bool to decide if the effect is copied or cut
        /// </summary>
        bool isCutted;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="pastedEffect"></param>
        /// <param name="pastedSingleIntersections"></param>
        /// <param name="isCutted"></param> 
        public PasteEffectCommand(IRepository cecRepos, EffectViewModel pastedEffect, List<ISingleIntersection> pastedSingleIntersections, bool isCutted)
        {
            // The intersection list is copied so caller changes do not alter what is pasted on
            // Redo.
            this.cecRepository = cecRepos;
            this.currentEffect = pastedEffect.Clone() as EffectViewModel;
            this.oldEffect = pastedEffect.Clone() as EffectViewModel;
            this.currentSingleIntersections = new List<ISingleIntersection>(pastedSingleIntersections);
            this.isCutted = isCutted;
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            Effect redoEffect = new Effect(currentEffect.CurrentCEObject as Effect);
            // A copy gets an empty name and is flagged new, while a cut keeps its identity.
            if (!isCutted)
            {
                redoEffect.Name = String.Empty;
                redoEffect.IsNew = true;
            }

            // The same stored intersection list is reused on every Execute and Redo.
            cecRepository.InsertEffect(redoEffect, currentSingleIntersections, false, true);
        }

        public override void Undo()
        {
            // Removes by the view order captured at construction.
            cecRepository.DeleteEffect(oldEffect.Vieworder);
        }

        public override void Redo()
        {
            this.Execute();
        }

        public override String ToString()
        {
            return "Name : " + currentEffect.Name;
        }

        #endregion
    }
}
