using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Obledex.CSharp;

namespace Obledex.Data
{
    public abstract class NotifyPropertyChangedModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged for the named property when it differs.
        /// </summary>
        protected void OnPropertyChanged<T>(ref T field, T value, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyHelper.PropertyChanged(PropertyChanged, this, property);
        }
    }
}
