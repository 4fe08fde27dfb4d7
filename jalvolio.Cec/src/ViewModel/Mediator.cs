/*
 * Lets view models exchange messages without holding references to each other. Register stores
 * callbacks under each message type, and NotifyColleagues synchronously calls every callback
 * registered for a message, in registration order, with the given argument.
 */
using System;

namespace jalvolio.Cec.ViewModel
{
    public sealed class Mediator
    {
        MultiDictionary<ViewModelMessages, Action<Object>> internalList;
        private volatile object locker = new object();

        public Mediator()
        {
            internalList = new MultiDictionary<ViewModelMessages, Action<Object>>();
        }
        public void Register(ViewModelMessages message, Action<Object> callback)
        {
            internalList.AddValue(message, callback);
        }

        /// <summary>
        /// A message with no registrations is ignored, and a callback registered twice runs twice.
        /// </summary>
        public void NotifyColleagues(ViewModelMessages message, Object args = null)
        {
            if (internalList.ContainsKey(message))
            {
                foreach (var callback in internalList[message])
                {
                    callback(args);
                }
            }
        }

        public void ClearAll()
        {
            internalList.Clear();
        }
    }
}
