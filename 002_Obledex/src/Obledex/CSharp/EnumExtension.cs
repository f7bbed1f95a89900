using System;
using System.Reflection;
using System.ComponentModel;
namespace Obledex.CSharp
{
    public static class EnumExtension
    {
        /// <summary>
        /// get the description of enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum value)
        {
            // get the description attribute of this enum
            FieldInfo fi = value.GetType().GetField(value.ToString());
            // fi is null when the value has no named member, such as an undefined number, and then
            // this throws.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Only the first Description attribute is used; without one the member name is
            // returned.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        /// <summary>
        /// find the attribute of enum
        /// </summary>
        /// <param name="enumVal"></param>
        /// <returns></returns>
        public static T GetAttributeOfType<T>(this Enum enumVal) where T : System.Attribute
        {
            var type = enumVal.GetType();
            var memInfo = type.GetMember(enumVal.ToString());
            // memInfo is empty for a value with no named member, so indexing [0] throws.
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            // Returns null rather than throwing when the member has no T attribute.
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }
    }
}
