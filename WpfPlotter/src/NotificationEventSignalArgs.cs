/*
 * Event arguments that carry a Notification value, which handlers read as an int through a cast,
 * and a message string that starts empty and can be set by the raiser or by a handler.
 */
using System;

namespace WpfPlotter
{
    public class NotificationEventSignalArgs : EventArgs
    {
        public NotificationEventSignalArgs(Notification c)
         {
             this._notification = c;
         }

        private Notification _notification;
        private String _messageToOutputWindow = "";

        public int Notification { get { return (int)_notification; } }

        public string Message
        {
            get
            {
                return _messageToOutputWindow;
            }
            set
            {
                _messageToOutputWindow = value;
            }
        }

       
    }
}
