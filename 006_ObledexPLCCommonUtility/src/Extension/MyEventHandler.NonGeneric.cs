/*
 * Keeps a list of observer objects, each with a parameterless callback, and calls them all when
 * Invoke runs. An observer is listed at most once, matched by Equals. Callbacks run only while
 * neither this instance is suspended nor GlobalMyEventHandlerNotify reports a global stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.Common.Utility.Extension
{
    public sealed class MyEventHandler
    {
        List<ObserverStruct> _observerList = new List<ObserverStruct>();
        /// <summary>
        /// Set by SuspendNotify and cleared by ResumeNotify; while it is true, Invoke calls
        /// nothing, and calls that come in meanwhile are not replayed later.
        /// </summary>
        bool _isStopNotify = false;
        class ObserverStruct
        {
            public ObserverStruct(object observer, Action notifyEvent)
            {
                this.Observer = observer;
                this.NotifyEvent = notifyEvent;
            }
            public object Observer { get; set; }
            public Action NotifyEvent { get; set; }
        }
        public MyEventHandler()
        {

        }
        #region public
        public void SuspendNotify()
        {
            this._isStopNotify = true;
        }
        public void ResumeNotify()
        {
            this._isStopNotify = false;
        }
        public bool IsStopNotify()
        {
            return this._isStopNotify;
        }
        public bool Subscribe(object observer, Action clientNotify)
        {
            ObserverStruct observerStruct = this._observerList.FirstOrDefault(x => x.Observer.Equals(observer));

            if (observerStruct == null)
            {
                this._observerList.Add(new ObserverStruct(observer, clientNotify));
                // A second Subscribe for the same observer returns false and keeps the original
                // callback.
                return true;
            }
            else return false;
        }

        public void Unsubscribe(object observer)
        {
            ObserverStruct observerStruct = this._observerList.FirstOrDefault(x => x.Observer.Equals(observer));

            if (observerStruct != null)
            {
                // Nulling the callback makes an Invoke that is already iterating its snapshot skip
                // this observer through the ?. call.
                observerStruct.NotifyEvent = null;
                this._observerList.Remove(observerStruct);
            }
        }

        public void Invoke()
        {
            if (!GlobalMyEventHandlerNotify.IsStopNotify() && !IsStopNotify())
            {
                // Iterating a copy lets callbacks subscribe or unsubscribe without breaking the
                // enumeration.
                foreach (var observer in this._observerList.ToList())
                {
                    try
                    {
                        observer.NotifyEvent?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        // A throwing callback is only logged, and the remaining observers are
                        // still notified.
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                    }
                }
            }
        }

        #endregion
    }
}
