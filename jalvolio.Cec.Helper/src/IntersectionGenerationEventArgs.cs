using System;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Asks for the intersection grid columns to be generated again.
    /// </summary>
    public class IntersectionGenerationEventArgs : EventArgs
    {
    }
}
