/*
 * Clears every handler from a named event by reading the event's backing delegate field through
 * reflection. It then detaches each invocation-list entry through the event's remove accessor.
 */
using System;
using System.Reflection;

namespace Obledex.CSharp
{
    public static class DelegateHelper
    {
        /// <summary>
        /// 將此控制項的指定Event移除
        /// </summary>
        public static void RemoveEvent<T> (T reference, string name)
        {
            if (reference != null)
            {
                // A null result means there is no field of that name or no handler is attached,
                // and nothing is removed.
                Delegate[] delegates = DelegateHelper.GetObjectEventList(reference, name);
                if (delegates == null)
                {
                    return;
                }

                foreach (Delegate deleg in delegates)
                {
                    // T must declare a public event with this name, because the lookup uses the
                    // static type T rather than the object's runtime type.
                    typeof (T).GetEvent(name).RemoveEventHandler(reference, deleg);
                }
            }
        }

        public static Delegate[] GetObjectEventList(object p_Object, string p_EventName)
        {
            // An event declared without accessors keeps its handlers in a private field of its name.
            FieldInfo t_Field = p_Object.GetType().GetField(p_EventName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (t_Field == null)
            {
                return null;
            }
            
            object t_FieldValue = t_Field.GetValue(p_Object);
            if (t_FieldValue != null && t_FieldValue is Delegate)
            {
                // GetInvocationList returns a new array, so removing handlers while RemoveEvent
                // loops over it does not disturb the loop.
                return ((Delegate)t_FieldValue).GetInvocationList();
            }
            return null;
        }
    }
}
