/*
 * Extends BindingList with index-based swap and move operations and with callbacks around removal
 * and insertion. The swap and move methods turn off standard ListChanged notifications while they
 * remove and reinsert items, then report the whole operation through FireAfterListCustomChanged
 * with an enum kind and the indices as passed in. RemoveItem and InsertItem are the override
 * points that every removal and insertion here goes through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Obledex.PLC.Common.Utility
{
    public sealed class BindingListEx<T> : BindingList<T>
    {
        public BindingListEx()
        {
        }

        public BindingListEx(IList<T> list) : base(list)
        {
        }

        /// <summary>
        /// JsonIgnore keeps these delegate properties out of Json.NET serialization of the list.
        /// </summary>
        [JsonIgnore] public Action<T> FireBeforeRemove { get; set; }
        [JsonIgnore] public Action<T> FireAfterRemove { get; set; }
        [JsonIgnore] public Action<T> FireBeforeInsert { get; set; }
        [JsonIgnore] public Action<CustomListChangeEventArgs> FireAfterListCustomChanged { get; set; }

        public void SwapItems(int oldIndex, int newIndex) 
        {
            // The flag is saved before the early return so the finally block can restore whatever
            // the caller had set.
            bool rafbk = RaiseListChangedEvents;
            if (oldIndex == newIndex)
                return;

            try
            {
                RaiseListChangedEvents = false;
                int firStIndex = (oldIndex < newIndex) ? oldIndex : newIndex;
                int secStIndex = (oldIndex < newIndex) ? newIndex : oldIndex;

                T firstItem = this.Items[firStIndex];
                T secondItem = this.Items[secStIndex];
                // The higher index is removed first so the lower index still points at the same
                // item. For example, swapping 1 and 3 in [A,B,C,D] gives [A,B,C], then [A,C], then
                // [A,D,C] and finally [A,D,C,B].
                this.RemoveAt(secStIndex);
                this.RemoveAt(firStIndex);
                base.Insert(firStIndex, secondItem);
                base.Insert(secStIndex, firstItem);
                // With ListChanged suppressed, this callback is the only report of the swap. The
                // removals above run FireBeforeRemove but not FireAfterRemove.
                FireAfterListCustomChanged?.Invoke(new CustomListChangeEventArgs(CustomListChangedType.IsSwap, firStIndex, secStIndex));
            }
            finally
            {
                RaiseListChangedEvents = rafbk;
            }
        }

        public void MoveSrcItemsAfterDstItem(int srcIndex, int dstIndex)
        {
            bool rafbk = RaiseListChangedEvents;
            if (srcIndex == dstIndex)
                return;
            try
            {
                RaiseListChangedEvents = false;
                T srcItem = this.Items[srcIndex];

                // Moving up, for example src 3 and dst 1 in [A,B,C,D]: removing D leaves dst in
                // place, so inserting at dst+1 gives [A,B,D,C].
                if (srcIndex > dstIndex)
                {
                    this.RemoveAt(srcIndex);
                    base.Insert(dstIndex + 1, srcItem);
                }
                else
                {
                    // Moving down, removing src shifts dst back by one, so inserting at dst lands
                    // just after it. For example, src 0 and dst 2 gives [B,C,A,D].
                    this.RemoveAt(srcIndex);
                    base.Insert(dstIndex, srcItem);
                }
                FireAfterListCustomChanged?.Invoke(new CustomListChangeEventArgs(CustomListChangedType.IsMoveAfterDstItem, srcIndex, dstIndex));
            }
            finally
            {
                RaiseListChangedEvents = rafbk;
            }
        }

        public void MoveSrcItemsBeforeDstItem(int srcIndex, int dstIndex)
        {
            bool rafbk = RaiseListChangedEvents;
            if (srcIndex == dstIndex)
                return;
            try
            {
                RaiseListChangedEvents = false;
                T srcItem = this.Items[srcIndex];

                if (srcIndex > dstIndex)
                {
                    this.RemoveAt(srcIndex);
                    base.Insert(dstIndex, srcItem);
                }
                else
                {
                    this.RemoveAt(srcIndex);
                    // Moving down, for example src 0 and dst 2: after removal the dst item C sits
                    // at index 1, so inserting at dst-1 gives [B,A,C,D].
                    base.Insert(dstIndex - 1, srcItem);
                }
                FireAfterListCustomChanged?.Invoke(new CustomListChangeEventArgs(CustomListChangedType.IsMoveBeforeDstItem, srcIndex, dstIndex));
            }
            finally
            {
                RaiseListChangedEvents = rafbk;
            }
        }

        public void ReplaceIntoBindingListEx(int index, T item)
        {
            // Writing to Items directly skips SetItem, so none of the insert or remove callbacks
            // fire. ResetItem then raises an ItemChanged notification for that index.
            this.Items[index] = item;
            ResetItem(index);
        }

        protected override void RemoveItem(int itemIndex)
        {
            // The item is read before base removal because afterwards the index refers to a
            // different item.
            T itemToRemove = this.Items[itemIndex];
            FireBeforeRemove?.Invoke(itemToRemove);
            base.RemoveItem(itemIndex);
            // FireAfterRemove is skipped while notifications are suppressed, which is the case
            // inside the swap and move methods.
            if (RaiseListChangedEvents)
            {
                FireAfterRemove?.Invoke(itemToRemove);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            FireBeforeInsert?.Invoke(item);
            base.InsertItem(index, item);
        }

        public enum CustomListChangedType
        {
            IsSwap,
            IsMoveAfterDstItem,
            IsMoveBeforeDstItem
        }

        public class CustomListChangeEventArgs
        {
            public CustomListChangeEventArgs(CustomListChangedType listChangedType, Guid srcId, int srcIndex, Guid dstId, int dstIndex)
            {
                ListChangedType = listChangedType;
                SrcId = srcId;
                SrcIndex = srcIndex;
                DstId = dstId;
                DstIndex = dstIndex;
            }

            /// <summary>
            /// This overload leaves SrcId and DstId unset.
            /// </summary>
            public CustomListChangeEventArgs(CustomListChangedType listChangedType, int srcIndex, int dstIndex)
            {
                ListChangedType = listChangedType;
                SrcIndex = srcIndex;
                DstIndex = dstIndex;
            }

            public CustomListChangedType ListChangedType { get; }
            public int SrcIndex { get; }
            public int DstIndex { get; }
            public Guid SrcId { get; }
            public Guid DstId { get; }
        }
    }
}
