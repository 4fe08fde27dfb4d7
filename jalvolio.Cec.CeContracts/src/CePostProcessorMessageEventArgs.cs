/*
 * Event data with no fields; raising the event is the whole signal.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public class CePostProcessorMessageEventArgs : EventArgs
    {
        public CePostProcessorMessageEventArgs()
        {
        }
    }
}
