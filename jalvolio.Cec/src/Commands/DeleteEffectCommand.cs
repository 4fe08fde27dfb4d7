using System;
using jalvolio.Cec.ViewModel;
using jalvolio.Cec.DataModel;
using jalvolio.Cec.CeContracts;
using System.Collections.Generic;

namespace jalvolio.Cec.Commands
{
    /// <summary>
    /// command to delete an effect in cec
    /// </summary>
    public class DeleteEffectCommand : CeCommand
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
        EffectViewModel currentEffect;

        /// <summary>
        /// stores the previous single intersections
        /// </summary>
        List<ISingleIntersection> effIntersections;

        /// <summary>
        /// instance of the oldgroups
        /// </summary>
        List<IGroup> oldGroups;

        #endregion

        #region Constructor

        /// <summary>
        /// ctor initializes properties
        /// </summary>
        /// <param name="cecRepos"></param>
        /// <param name="selectedEffect"></param>
        /// <param name="effIntersections"></param>
        public DeleteEffectCommand(IRepository cecRepos, EffectViewModel selectedEffect, List<SingleIntersection> effIntersections)
        {
            // Clones the effect twice and copies the intersection list so the snapshot is
            // independent of the caller's list.
            this.cecRepository = cecRepos;
            this.currentEffect = selectedEffect.Clone() as EffectViewModel;
            this.oldEffect = selectedEffect.Clone() as EffectViewModel;
            this.effIntersections = new List<ISingleIntersection>(effIntersections);
            oldGroups = new List<IGroup>();
        }

        #endregion

        #region CeCommand Members

        public override void Execute()
        {
            oldGroups.Clear();
            // Captures the groups anew on each Execute, so Redo followed by Undo restores the
            // current membership.
            oldGroups = cecRepository.DeleteEffectInGroups(currentEffect.Id);
            cecRepository.DeleteEffect(currentEffect.Vieworder);
        }

        public override void Undo()
        {
            // A new Effect per Undo keeps the stored snapshot reusable.
            Effect undoEffect = new Effect(oldEffect.CurrentCEObject as Effect);

            foreach (IGroup group in oldGroups)
            {
                // Passes false where cause deletion passes true, so this flag distinguishes
                // effects from causes.
                cecRepository.AddCeObjectToGroup(group as Group, undoEffect, false);
            }

            // The saved intersections are reinserted together with the effect.
            cecRepository.InsertEffect(undoEffect, effIntersections, false, false);
        }

        /// <summary>
        /// carries out the redo operation
        /// </summary>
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
