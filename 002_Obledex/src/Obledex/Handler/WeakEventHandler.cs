/*
 * Lets an event keep only a weak hold on a callback's target object. Handler binds the stored
 * method to the target again on every call and invokes it only while the target is still alive.
 */
using System;
using System.Reflection;

namespace Obledex.Handler
{
    // Avoid the closure of attaching event and its handler.
    public sealed class WeakEventHandler<TEventArgs> where TEventArgs : EventArgs
    {
        private readonly WeakReference _targetReference;
        private readonly MethodInfo _method;

        public WeakEventHandler(EventHandler<TEventArgs> callback)
        {
            this._method    = callback.Method;
            // A static callback has a null Target, so its Handler never invokes it.
            this._targetReference = new WeakReference(callback.Target, true);
        }

        public void Handler(object sender, TEventArgs e)
        {
            var target = this._targetReference.Target;
            if (target != null) {
                // The final true makes CreateDelegate throw rather than return null when the
                // method cannot bind to the target.
                var callback = (Action<object, TEventArgs>)Delegate.CreateDelegate(typeof(Action<object, TEventArgs>), target, this._method, true);
                if (callback != null)
                    callback(sender, e);
            }
        }
    }
}
