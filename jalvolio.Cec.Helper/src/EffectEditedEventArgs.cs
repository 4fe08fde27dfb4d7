using System;
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Raised while a effect is being edited in its detail view.
    /// </summary>
    public class EffectEditedEventArgs : EventArgs
    {
        public EffectEditedEventArgs(ICEObject effect)
        {
        }
    }
}
