/*
 * Base class that raises PropertyChanged for data binding. Custom add and remove accessors update
 * the handler field with a compare-and-swap loop instead of a lock. NotifyPropertyChanged reads
 * the field once and invokes it.
 */
using System.ComponentModel;

namespace Kernel.ViewModels
{
    public class ViewModel : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _handler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldValue = this._handler;
                // Combines with a snapshot, then CompareExchange stores the result only if the
                // field still equals that snapshot; otherwise it retries with the newer value, so
                // two concurrent subscriptions don't overwrite each other.
                do
                {
                    handler = oldValue;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)System.Delegate.Combine(handler, value);
                    oldValue = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._handler, combined, handler);
                }
                while (oldValue != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldValue = this._handler;
                do
                {
                    handler = oldValue;
                    // Removing a handler that isn't subscribed leaves the list unchanged; removing
                    // the last one yields null.
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)System.Delegate.Remove(handler, value);
                    oldValue = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._handler, remaining, handler);
                }
                while (oldValue != handler);
            }
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            // The local copy keeps a concurrent removal from setting the field to null between the
            // check and the call.
            PropertyChangedEventHandler eventHandler = _handler;
            if (eventHandler != null)
                eventHandler(this, new PropertyChangedEventArgs(propertyName));

        }
    }
}
