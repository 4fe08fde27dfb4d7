using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Repository events of causes.
    /// </summary>
    public class CauseAddedEventArgs : EventArgs
    {
        public CauseAddedEventArgs(ICEObject newCause, IRowIntersection newRowIntersection)
        {
            NewCause = newCause;
        }

        /// <summary>
        /// The only value this args type exposes.
        /// </summary>
        public ICEObject NewCause { get; private set; }
    }

    public class CauseInsertedEventArgs : EventArgs
    {
        public CauseInsertedEventArgs(ICEObject newCause)
        {
            NewCause = newCause;
        }

        public ICEObject NewCause { get; private set; }
    }

    public class CauseDeletedEventArgs : EventArgs
    {
        public CauseDeletedEventArgs(int vieworder)
        {
        }
    }

    public class CauseSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Both versions of the cause are carried so handlers can compare them or reverse the
        /// change.
        /// </summary>
        public CauseSavedEventArgs(ICEObject newCause, ICEObject oldCause, bool isUndoRedo)
        {
            NewCause = newCause;
            OldCause = oldCause;
            IsUndRedo = isUndoRedo;
        }

        public ICEObject NewCause { get; private set; }

        public ICEObject OldCause { get; private set; }

        /// <summary>
        /// True when the save came from an undo or redo step.
        /// </summary>
        public bool IsUndRedo { get; private set; }
    }

    /// <summary>
    /// Carries no data; the event itself says that verification happened.
    /// </summary>
    public class CauseVerifiedEventArgs : EventArgs
    {
    }
}
