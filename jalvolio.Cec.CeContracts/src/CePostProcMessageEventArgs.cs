/*
 * Event data that carries a severity level and a message text. The constructor sets both, and
 * outside code can only read them afterwards.
 */
using System;

namespace jalvolio.Cec.CeContracts
{
    public class CePostProcMessageEventArgs : EventArgs
    {
        public CePostProcMessageEventArgs(PostProcErrorLevel postProcError, string message)
        {
            PostProcError = postProcError;
            Message = message;
        }

        public PostProcErrorLevel PostProcError
        {
            get;
            private set;
        }
        public string Message
        {
            get;
            private set;
        }
    }
}
