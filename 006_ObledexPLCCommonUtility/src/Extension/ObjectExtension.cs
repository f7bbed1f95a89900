namespace Obledex.PLC.Common.Utility.Extension
{
    public static class ObjectExtension
    {
        /// <summary>
        /// The value of the public property propertyName of source, read by reflection.
        /// </summary>
        public static object GetPropertyValue<T>(this T source, string propertyName)
        {
            return source.GetType().GetProperty(propertyName).GetValue(source);
        }
    }
}
