using System.Collections.ObjectModel;

namespace Obledex.Collections
{
    /// <summary>
    /// A list of fixed capacity: once full, each added item drops the oldest one.
    /// </summary>
    public class RingArray<T> : Collection<T>
    {
        private readonly int capacity;

        public RingArray(int capacity)
        {
            this.capacity = capacity;
        }

        protected override void InsertItem(int index, T item)
        {
            if (Count >= capacity)
            {
                base.RemoveItem(0);
                index = System.Math.Min(index, Count);
            }
            base.InsertItem(index, item);
        }
    }
}
