/*
 * Base for view models that raise property-change notifications and expose an overridable disposal
 * hook.
 */
namespace jalvolio.Cec.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        protected ViewModelBase()
        {
        }

        /// <summary>
        /// Calls to this method are removed unless DEBUG is defined. A name missing from the
        /// object's properties throws only when a subclass overrides ThrowOnInvalidPropertyName to
        /// return true; otherwise nothing happens.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler into a local keeps it from becoming null between the check and
            // the call if the last subscriber detaches.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        public void Dispose()
        {
            // Subclasses release their resources by overriding OnDispose.
            this.OnDispose();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
