/*
 * Adds a generic DeepClone extension that returns default(T) for a null source and otherwise hands
 * the object to Force.DeepCloner for a full deep copy.
 */
namespace Obledex.PLC.Common.Utility
{
   public static class DeepCloner
    {
        /// <summary>
        /// Force.DeepCloner.DeepClonerExtensions.DeepClone
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T DeepClone<T>(this T source)
        {
            if (source == null)
            {
                return default(T);
            }
            return Force.DeepCloner.DeepClonerExtensions.DeepClone(source);
        }
    }
}
