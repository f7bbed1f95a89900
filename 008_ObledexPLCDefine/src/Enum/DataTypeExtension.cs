/*
 * Looks up an IEC alias for a DataType member by reflection, falling back to its display name.
 */
using Obledex.PLC.Common.Utility.Extension;
using System;
using System.Diagnostics;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// Datatype擴充方法
    /// </summary>
    public static class DataTypeExtension
    {
        public static string GetIecAliasName(this DataType value)
        {
            try
            {
                var fieldInfo = value.GetType().GetField(value.ToString());
                // A value with no matching named field returns null here, for example an integer
                // cast to DataType.
                if (fieldInfo == null)
                    return null;
                var attribs = System.Attribute.GetCustomAttribute(fieldInfo, typeof(EnumExtension.IECAliasNameAttribute));
                if (attribs is EnumExtension.IECAliasNameAttribute info)
                    return info.ToString();
                return value.GetDisplayName();
            }
            catch (System.Exception e)
            {
                // Debug builds stop with an assertion; release builds fall through to the display
                // name.
                Debug.Fail(e.ToString());
                return value.GetDisplayName();
            }
        }
    }
}
