using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Raised while an intersection is being edited in its detail view.
    /// </summary>
    public class IntersectionEditedEventArgs : EventArgs
    {
        public IntersectionEditedEventArgs(ISingleIntersection intersection)
        {
        }
    }
}
