/*
 * Event data carrying one text message, fixed at construction and read-only to listeners
 * afterward.
 */
using System;

namespace jalvolio.Cec.CeEditorControl
{
    public class CeEditorMessageEventArgs : EventArgs
    {
        public CeEditorMessageEventArgs(string message)
        {
            Message = message;
        }
        public string Message { get; private set; }
    }

}
