/*
 * Observer list for one event argument type: Subscribe stores one callback per observer object,
 * Invoke calls every stored callback with the argument, and Unsubscribe removes it. Notification
 * can be paused for one handler, or for all handlers at once through the static
 * GlobalMyEventHandlerNotify flag. Invoke checks both flags before doing anything, and events
 * raised while paused are dropped rather than queued.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class GlobalMyEventHandlerNotify
    {
        private static bool _isStopNotify = false;

        public static void SuspendNotify()
        {
            _isStopNotify = true;
        }

        public static void ResumeNotify()
        {
            _isStopNotify = false;
        }

        public static bool IsStopNotify()
        {
            return _isStopNotify;
        }
    }

    public sealed class MyEventHandler<T>
    {
        #region private Field
        /// <summary>
        /// Observers in subscription order; Invoke calls them in this same order.
        /// </summary>
        private List<ObserverStruct<T>> _observerList = new List<ObserverStruct<T>>();
        #endregion

        private bool _isStopNotify = false;

        public MyEventHandler()
        {
        }

        public void SuspendNotify()
        {
            _isStopNotify = true;
        }

        public void ResumeNotify()
        {
            _isStopNotify = false;
        }

        public bool IsStopNotify()
        {
            return _isStopNotify;
        }

        /// <summary>
        /// Observers are matched with Equals, so one object cannot register twice; a second call
        /// returns false and keeps the first callback.
        /// </summary>
        public bool Subscribe(object observer, Action<T> clientNotify)
        {
            var result = _observerList.FirstOrDefault(x => x.Observer.Equals(observer));

            if (result == null)
            {
                _observerList.Add(new ObserverStruct<T>(observer, clientNotify));
                return true;
            }
            else
                return false;
        }

        public void Unsubscribe(object observer)
        {
            var result = _observerList.FirstOrDefault(x => x.Observer.Equals(observer));

            if (result != null)
            {
                // Clearing the callback matters because Invoke works on a snapshot: an observer
                // removed by an earlier callback in the same pass is still in the snapshot, but
                // the null check then skips it.
                result.NotifyEvent = null;
                _observerList.Remove(result);
            }
        }

        public void Invoke(T args)
        {
            if (GlobalMyEventHandlerNotify.IsStopNotify() || IsStopNotify())
                return;

            // ToList takes a copy, so callbacks may subscribe or unsubscribe during the loop
            // without breaking the enumeration.
            foreach (var observer in _observerList.ToList())
            {
                try
                {
                    // The callback runs on the caller's thread (no WPF dispatcher here). An
                    // exception in one observer only goes to debug output, and the rest are
                    // still notified.
                    observer.NotifyEvent?.Invoke(args);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }
        }

        public bool IsRegister(object observer)
        {
            return _observerList.Any(x => x.Observer.Equals(observer));
        }

        #region private Class
        private class ObserverStruct<T2>
        {
            public ObserverStruct(object observer, Action<T2> notifyEvent)
            {
                Observer = observer;
                NotifyEvent = notifyEvent;
            }

            public object Observer { get; set; }
            public Action<T2> NotifyEvent { get; set; }
        }
        #endregion
    }
}
