using System;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Raised when an edited object (CE information, groups, view options) changes.
    /// </summary>
    public class ObjectEditedEventArgs : EventArgs
    {
    }
}
