using System;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// Help request passed from the controller to the hosting control.
    /// </summary>
    public class HelpCalledEventArgs : EventArgs
    {
        public HelpCalledEventArgs(string message, HelpContext context)
        {
            this.Message = message;
            this.CurrentContext = context;
        }

        public string Message { get; private set; }

        public HelpContext CurrentContext { get; private set; }
    }
}
