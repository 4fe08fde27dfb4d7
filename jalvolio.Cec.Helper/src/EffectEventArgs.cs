using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Repository events of effects.
    /// </summary>
    public class EffectAddedEventArgs : EventArgs
    {
        public EffectAddedEventArgs(ICEObject newEffect)
        {
        }
    }

    public class EffectInsertedEventArgs : EventArgs
    {
        public EffectInsertedEventArgs(ICEObject newEffect)
        {
            NewEffect = newEffect;
        }

        /// <summary>
        /// The only value this args type exposes.
        /// </summary>
        public ICEObject NewEffect { get; private set; }
    }

    public class EffectDeletedEventArgs : EventArgs
    {
        public EffectDeletedEventArgs(int vieworder)
        {
        }
    }

    public class EffectSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Both versions of the effect are carried so handlers can compare them or reverse the
        /// change.
        /// </summary>
        public EffectSavedEventArgs(ICEObject newEffect, ICEObject oldEffect, bool isUndoRedo)
        {
            NewEffect = newEffect;
            OldEffect = oldEffect;
            IsUndRedo = isUndoRedo;
        }

        public ICEObject NewEffect { get; private set; }

        public ICEObject OldEffect { get; private set; }

        /// <summary>
        /// True when the save came from an undo or redo step.
        /// </summary>
        public bool IsUndRedo { get; private set; }
    }

    /// <summary>
    /// Carries no data; the event itself says that verification happened.
    /// </summary>
    public class EffectVerifiedEventArgs : EventArgs
    {
    }
}
