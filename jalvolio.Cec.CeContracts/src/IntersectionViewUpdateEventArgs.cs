/*
 * Event data with no fields, used by IntersectionViewUpdate.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public class IntersectionViewUpdateEventArgs : EventArgs
    {
        public IntersectionViewUpdateEventArgs()
        {
        
        }
    }
}
