/*
 * Base for observable view models that stores PropertyChanged subscribers in its own delegate
 * field. Because of that field, ClearPropertyChangedEventHandler can detach every subscriber at
 * once, and OnPropertyChanged raises notifications through it.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// WPF實作Mvvm時的基礎
    /// </summary> 
    public abstract class ClearablePropertyObservable : INotifyPropertyChanged
    {
        [JsonIgnore] private PropertyChangedEventHandler _propertyChanged;

        protected internal ClearablePropertyObservable()
        {
        }

        /// <summary>
        /// Custom accessors store handlers in the private field. A null handler is not added, and
        /// Debug.Fail flags it in debug builds.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (value != null)
                    _propertyChanged += value;
                else
                    Debug.Fail("null value");
            }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// 清除事件
        /// </summary>
        public void ClearPropertyChangedEventHandler()
        {
            _propertyChanged = null;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (_propertyChanged is null) return;
            // Handlers run on the calling thread (no WPF dispatcher here).
            _propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
