/*
 * Turns an enum value into display text, preferring its Description attribute and falling back to
 * the member name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

static class ExtensionMethod
{
    public static string GetDescription(this Enum value)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        // Inherited attributes are not searched.
        DescriptionAttribute[] attributes =
            (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
        string description = attributes.Length > 0 ? attributes[0].Description : value.ToString();
        return description;
    }
}
