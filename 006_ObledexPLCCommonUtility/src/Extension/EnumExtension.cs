/*
 * Reflection helpers for enums. They read text keys from custom attributes placed on enum fields,
 * and go back from a key to the enum value. Each value-to-text lookup finds the field named by
 * value.ToString(), reads its attribute and falls back to the enum name or display name. It
 * returns null when no field has that name, such as for an undefined number or a flags
 * combination. The reverse lookups scan typeof(T).GetFields() in order, compare keys
 * case-insensitively, and throw InvalidOperationException when T is not an enum. The attribute
 * classes allow several instances per field and expose their key only through ToString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class EnumExtension
    {
        #region Common

        public static List<T> GetEnumList<T>()
        {
            // Enum.GetValues throws ArgumentException when T is not an enum type; the list holds
            // one entry per defined value, in the order GetValues returns them.
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        public static string GetDisplayName(this Enum value)
        {
            var attribute = EnumExtension.GetDisplayAttribute(value);

            // Uses DisplayAttribute.GetName, which can return localized text; without the
            // attribute the enum's own name is used.
            return attribute != null ? attribute.GetName() : value.ToString();
        }

        public static T ChangeToEnum<T>(this object o)
        {
            // Enum.Parse accepts a name or a number. A number that names no member still parses,
            // so IsDefined rejects it. Example: "7" for an enum with values 0 to 2 throws
            // OverflowException. A flags combination such as "A, B" also fails IsDefined and
            // throws.
            var result = (T)Enum.Parse(typeof(T), o.ToString());
            if (!Enum.IsDefined(typeof(T), result)) throw new OverflowException($"{typeof(T).Name} Enum value: {o?.ToString()} not defined!");
            return result;
        }
        #endregion

        #region Primary Keyword

        [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
        public sealed class PrimaryKeywordAttribute : Attribute
        {
            /// <summary>
            /// Holds the keyword that GetPrimaryKeyword and the reverse lookups read back through
            /// ToString.
            /// </summary>
            private string _key = null;
            public PrimaryKeywordAttribute(string key)
            {
                this._key = key;
            }

            public override string ToString()
            {
                return this._key;
            }
        }

        public static string GetPrimaryKeyword(this Enum value)
        {
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                // GetCustomAttribute throws AmbiguousMatchException when the field carries more
                // than one PrimaryKeyword, which sends control to the handler below.
                Attribute attribute = fieldInfo.GetCustomAttribute(typeof(PrimaryKeywordAttribute));
                PrimaryKeywordAttribute productAttribute = (PrimaryKeywordAttribute)attribute;
                if (productAttribute == null) return value.ToString();
                return productAttribute.ToString();
            }
            catch (AmbiguousMatchException)
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null)
                {
                    return null;
                }
                // With several keywords on the field, this returns the first one that
                // GetCustomAttributes yields.
                var attributeList = fieldInfo.GetCustomAttributes(typeof(PrimaryKeywordAttribute));
                foreach (var a in attributeList)
                {
                    PrimaryKeywordAttribute productAttribute = (PrimaryKeywordAttribute)a;
                    if (productAttribute == null) return value.ToString();
                    return productAttribute.ToString();
                }
                return value.ToString();
            }
            catch (Exception)
            {
                // Any other reflection failure degrades to the enum name instead of throwing.
                return value.ToString();
            }
        }

        /// <summary>
        /// Collects every PrimaryKeyword on the value's field. Unlike GetPrimaryKeyword, a field
        /// without the attribute gives an empty list, not its name, and an unmatched value gives
        /// null.
        /// </summary>
        public static IEnumerable<string> GetPrimaryKeywordList(this Enum value)
        {
            List<string> retList = new List<string>();
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                var attributeList = fieldInfo.GetCustomAttributes(typeof(PrimaryKeywordAttribute));
                foreach (var a in attributeList)
                {
                    PrimaryKeywordAttribute productAttribute = (PrimaryKeywordAttribute)a;
                    if (productAttribute == null) retList.Add(value.ToString());
                    else retList.Add(productAttribute.ToString());
                }
                return retList;
            }
            catch
            {
                return retList;
            }
        }

        #endregion

        #region ENI Generator Keyword

        [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
        public sealed class EniGeneratorKeywordAttribute : Attribute
        {
            private string _key = null;
            public EniGeneratorKeywordAttribute(string key)
            {
                this._key = key;
            }

            public override string ToString()
            {
                return this._key;
            }
        }

        /// <summary>
        /// Uses the same lookup as GetPrimaryKeyword, applied to EniGeneratorKeywordAttribute: null
        /// for an unmatched value, the enum name when the attribute is absent, and the first
        /// attribute when there are several.
        /// </summary>
        public static string GetEniGeneratorKeyword(this Enum value)
        {
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                Attribute attribute = fieldInfo.GetCustomAttribute(typeof(EniGeneratorKeywordAttribute));
                EniGeneratorKeywordAttribute productAttribute = (EniGeneratorKeywordAttribute)attribute;
                if (productAttribute == null) return value.ToString();
                return productAttribute.ToString();
            }
            catch (AmbiguousMatchException)
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null)
                {
                    return null;
                }
                var attributeList = fieldInfo.GetCustomAttributes(typeof(EniGeneratorKeywordAttribute));
                foreach (var a in attributeList)
                {
                    EniGeneratorKeywordAttribute productAttribute = (EniGeneratorKeywordAttribute)a;
                    if (productAttribute == null) return value.ToString();
                    return productAttribute.ToString();
                }
                return value.ToString();
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }

        #endregion

        #region Product Code

        [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
        public sealed class ProductCodeAttribute : Attribute
        {
            private string _key = null;
            public ProductCodeAttribute(string key)
            {
                this._key = key;
            }

            public override string ToString()
            {
                return this._key;
            }
        }

        /// <summary>
        /// Uses the same lookup pattern for ProductCodeAttribute, with the same null and enum-name
        /// fallbacks.
        /// </summary>
        public static string GetProductCode(this Enum value)
        {
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                Attribute attribute = fieldInfo.GetCustomAttribute(typeof(ProductCodeAttribute));
                ProductCodeAttribute productAttribute = (ProductCodeAttribute)attribute;
                if (productAttribute == null) return value.ToString();
                return productAttribute.ToString();
            }
            catch (AmbiguousMatchException)
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null)
                {
                    return null;
                }
                var attributeList = fieldInfo.GetCustomAttributes(typeof(ProductCodeAttribute));
                foreach (var a in attributeList)
                {
                    ProductCodeAttribute productAttribute = (ProductCodeAttribute)a;
                    if (productAttribute == null) return value.ToString();
                    return productAttribute.ToString();
                }
                return value.ToString();
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }
        #endregion

        #region Group Key

        [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
        public sealed class GroupKeyAttribute : Attribute
        {
            private string _key = null;
            public GroupKeyAttribute(string key)
            {
                this._key = key;
            }

            public override string ToString()
            {
                return this._key;
            }
        }

        /// <summary>
        /// Returns all group keys on the field; a field without any gives an empty list, and an
        /// unmatched value gives null.
        /// </summary>
        public static IEnumerable<string> GetGroupKeyList(this Enum value)
        {
            List<string> retList = new List<string>();
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                var attributeList = fieldInfo.GetCustomAttributes(typeof(GroupKeyAttribute));
                foreach (var a in attributeList)
                {
                    GroupKeyAttribute productAttribute = (GroupKeyAttribute)a;
                    if (productAttribute == null) retList.Add(value.ToString());
                    else retList.Add(productAttribute.ToString());
                }
                return retList;
            }
            catch
            {
                return retList;
            }
        }

        #endregion

        #region Enum Value From Attribute

        /// <summary>
        /// Extension on the key string. Matching is ordinal and ignores case, and the first field
        /// in GetFields order with a matching keyword wins. A null key throws, and no match throws
        /// a plain Exception.
        /// </summary>
        public static T GetEnumValueFromPrimaryKeyword<T>(this string databaseKey)
        {
            Type enumType = typeof(T);
            if (!enumType.IsEnum) throw new InvalidOperationException();
            foreach (var field in enumType.GetFields())
            {
                var customAttributes = Attribute.GetCustomAttributes(field, typeof(PrimaryKeywordAttribute));
                if (!customAttributes.Any())
                {
                    continue;
                }
                foreach (var customAttribute in customAttributes)
                {
                    if (customAttribute is PrimaryKeywordAttribute attr)
                    {
                        if (databaseKey.Equals(attr.ToString(), StringComparison.OrdinalIgnoreCase)) return (T)field.GetValue(null);
                    }
                }
            }
            throw new Exception("PrimaryKeyword Not found");
        }

        /// <summary>
        /// Reverse lookup for ProductCodeAttribute, with the same matching and throwing behavior as
        /// GetEnumValueFromPrimaryKeyword.
        /// </summary>
        public static T GetEnumValueFromProductCode<T>(string productCode)
        {
            Type enumType = typeof(T);
            if (!enumType.IsEnum) throw new InvalidOperationException();
            foreach (var field in enumType.GetFields())
            {
                var customAttributes = Attribute.GetCustomAttributes(field, typeof(ProductCodeAttribute));
                if (!customAttributes.Any())
                {
                    continue;
                }
                foreach (var customAttribute in customAttributes)
                {
                    if (customAttribute is ProductCodeAttribute attr)
                    {
                        if (productCode.Equals(attr.ToString(), StringComparison.OrdinalIgnoreCase)) return (T)field.GetValue(null);
                    }
                }
            }
            throw new Exception("PrimaryKeyword Not found");
        }
        public static List<T> GetEnumListFromGroupKeys<T>(string[] databaseKeys)
        {
            List<T> retList = new List<T>();
            Type enumType = typeof(T);

            if (!enumType.IsEnum) throw new InvalidOperationException();
            foreach (var field in enumType.GetFields())
            {
                var customAttributes = Attribute.GetCustomAttributes(field, typeof(GroupKeyAttribute));
                if (!customAttributes.Any())
                {
                    continue;
                }
                // The count accumulates across all of the field's GroupKey attributes, so every
                // requested key must appear on the field. Example: a field tagged "A" and "B" with
                // keys ["a","b"] reaches 1 after A and 2 after B, and is added. With keys ["a"],
                // any field tagged "A" matches.
                int matchedKeywordCount = 0;
                foreach (var customAttribute in customAttributes)
                {
                    if (customAttribute is GroupKeyAttribute attr)
                    {
                        foreach (string databaseKey in databaseKeys)
                        {
                            if (databaseKey.Equals(attr.ToString(), StringComparison.OrdinalIgnoreCase)) matchedKeywordCount++;
                        }
                        // An empty key array meets 0 == 0 on the first attribute, so every field
                        // with a group key is returned. A duplicated key such as ["a","a"] counts
                        // twice against one "A" attribute and still matches.
                        if (matchedKeywordCount == databaseKeys.Count())
                        {
                            retList.Add((T)field.GetValue(null));
                            // The break keeps a field from being added twice when later attributes
                            // would also meet the count.
                            break;
                        }
                    }
                }
            }
            return retList;
        }
        #endregion

        #region check is enum primarykeyword

        public static bool IsEnumPrimaryKeyword<T>(string primaryKeyword)
        {
            Type enumType = typeof(T);

            if (!enumType.IsEnum) throw new InvalidOperationException();
            foreach (var field in enumType.GetFields())
            {
                // Fields that carry keywords match only by keyword; a field without any matches by
                // its own name. Both comparisons use the invariant culture and ignore case.
                var attrs = Attribute.GetCustomAttributes(field, typeof(PrimaryKeywordAttribute)).OfType<PrimaryKeywordAttribute>().ToList();
                if (attrs.Any())
                {
                    if (attrs.Any(attr => attr.ToString().Equals(primaryKeyword, StringComparison.InvariantCultureIgnoreCase))) return true;
                }
                else
                {
                    if (field.Name.Equals(primaryKeyword, StringComparison.InvariantCultureIgnoreCase)) return true;
                }
            }
            return false;
        }
        #endregion

        #region IECAliasName

        public static string GetIecAliasName(this Enum value)
        {
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                // IECAliasNameAttribute has no AttributeUsage, so at most one instance can be
                // applied, and GetCustomAttribute does not hit the ambiguous case that the keyword
                // lookups handle.
                Attribute attribute = fieldInfo.GetCustomAttribute(typeof(IECAliasNameAttribute));
                IECAliasNameAttribute aliasNameAttribute = attribute as IECAliasNameAttribute;
                // Falls back to the display name, which in turn falls back to the enum name.
                if (aliasNameAttribute == null) return value.GetDisplayName();
                return aliasNameAttribute.ToString();
            }
            catch (Exception)
            {
                return value.GetDisplayName();
            }
        }

        public sealed class IECAliasNameAttribute : Attribute
        {
            private readonly string _name = null;
            public IECAliasNameAttribute(string name)
            {
                this._name = name;
            }

            public override string ToString()
            {
                return this._name;
            }
        }

        #endregion

        #region ISP signal

        public static string GetISPAttribute(this Enum value)
        {
            try
            {
                FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
                if (fieldInfo == null) return null;
                Attribute attribute = fieldInfo.GetCustomAttribute(typeof(ISPAttribute));
                ISPAttribute productAttribute = attribute as ISPAttribute;
                //補成大寫
                if (productAttribute != null)
                    return productAttribute.ToString().ToUpperInvariant();
                return value.GetDisplayName();
            }
            catch (Exception)
            {
                return value.GetDisplayName();
            }
        }

        public sealed class ISPAttribute : Attribute
        {
            private readonly string _name = null;
            public ISPAttribute(string name)
            {
                this._name = name;
            }

            public override string ToString()
            {
                return this._name;
            }
        }

        #endregion

        #region Return T List

        public static IEnumerable<T> GetValues<T>()
        {
            // Unlike GetEnumList, the sequence is lazy and is not copied into a list.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
        #endregion

        #region Get Display Attribute

        private static DisplayAttribute GetDisplayAttribute(object value)
        {
            Type type = value.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException(string.Format("Type {0} is not an enum", type));
            }

            // Get the enum field.
            var field = type.GetField(value.ToString());
            // A value without a named field, such as a flags combination, yields null, so
            // GetDisplayName falls back to ToString.
            return field != null ? field.GetCustomAttribute<DisplayAttribute>() : null;
        }
        #endregion
    }
}
