/*
 * Keeps a list of observers, each an object key paired with a callback, and calls every callback
 * with one argument when Invoke or Trigger runs. Observers are matched with Equals, so an equal
 * object can subscribe only once. SuspendNotify makes Invoke do nothing until ResumeNotify.
 * Trigger builds its argument with the function given to SetTriggerParameter and then goes through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Obledex.PLC.Common.Utility
{
    //Handle多個Observer的情況，沒發現此功能需求。
    //1.移除Global Suspend (不必要被實作，會造成Code階層太複雜)
    public sealed class MyEventHandlerTWithoutGlobalSuspend<T>
    {
        private List<ObserverStruct<T>> _observerList = new List<ObserverStruct<T>>();
        private bool _isStopNotify = false;

        private Func<T> _triggerFunc = null;
        public MyEventHandlerTWithoutGlobalSuspend()
        {
        }

        /// <summary>
        /// 去做一次 Invoke(agrs);
        /// </summary>
        public void Trigger()
        {
            if (_triggerFunc == null)
                return;

            // The trigger function still runs while notifications are suspended; only delivery is
            // skipped.
            var args = _triggerFunc();
            Invoke(args);
        }
        /// <summary>
        /// 設置Notify的參數 (原本歸類在 UserControl.RefreshUI)
        /// </summary>
        /// <param name="triggerFunc"></param>
        public void SetTriggerParameter(Func<T> triggerFunc)
        {
            _triggerFunc = triggerFunc;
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

        #region Subscribe/Unscript/Invoke/IsRegister

        public bool Subscribe(object observer, Action<T> clientNotify)
        {
            // Subscribing an equal observer again returns false and keeps the first callback.
            var item = _observerList.FirstOrDefault(x => x.Observer.Equals(observer));
            if (item == null)
            {
                _observerList.Add(new ObserverStruct<T>(observer, clientNotify));
                return true;
            }

            return false;
        }

        public void Unsubscribe(object observer)
        {
            var item = _observerList.FirstOrDefault(x => x.Observer.Equals(observer));

            if (item != null)
            {
                // Clearing the callback first means an Invoke already walking its copy of the list
                // skips this observer instead of calling it.
                item.NotifyEvent = null;
                _observerList.Remove(item);
            }
        }

        public void Invoke(T args)
        {
            //由於fileService的Sender就是FileService，所以在此只判斷是否有註冊全域的SuspendNotify旗標，
            //假如fileService的有註冊SuspendNotify任然會持續通知。
            if (!IsStopNotify())
            {
                // Walking a copy lets callbacks subscribe or unsubscribe without breaking the
                // loop. An exception in one callback is written to debug output, and the rest
                // still run.
                foreach (var observer in _observerList.ToList())
                {
                    try
                    {
                        // Callbacks run on the calling thread (no WPF dispatcher here).
                        observer.NotifyEvent?.Invoke(args);
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                }
            }
        }

        public bool IsRegister(object observer)
        {
            return _observerList.Any(x => x.Observer.Equals(observer));
        }

        #endregion Subscribe/Unscript/Invoke/IsRegister

        #region Definition struct of observer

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

        #endregion Definition struct of observer
    }
}
