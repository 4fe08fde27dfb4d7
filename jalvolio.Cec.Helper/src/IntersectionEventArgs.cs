using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Repository events of single intersections.
    /// </summary>
    public class IntersectionSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Both versions of the single intersection are carried so handlers can compare them or
        /// reverse the change.
        /// </summary>
        public IntersectionSavedEventArgs(ISingleIntersection newIntersection, ISingleIntersection oldIntersection, bool isUndoRedo)
        {
            NewIntersection = newIntersection;
            OldIntersection = oldIntersection;
            IsUndRedo = isUndoRedo;
        }

        public ISingleIntersection NewIntersection { get; private set; }

        public ISingleIntersection OldIntersection { get; private set; }

        /// <summary>
        /// True when the save came from an undo or redo step.
        /// </summary>
        public bool IsUndRedo { get; private set; }
    }

    public class IntersectionVerifiedEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike the other verified events, this one names the intersection concerned.
        /// </summary>
        public IntersectionVerifiedEventArgs(ISingleIntersection newIntersection)
        {
            NewIntersection = newIntersection;
        }

        public ISingleIntersection NewIntersection { get; private set; }
    }
}
