using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Raised while a cause is being edited in its detail view.
    /// </summary>
    public class CauseEditedEventArgs : EventArgs
    {
        public CauseEditedEventArgs(ICEObject cause)
        {
        }
    }
}
