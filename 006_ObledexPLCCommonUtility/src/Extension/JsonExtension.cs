using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obledex.PLC.Common.Utility.Extension
{
    /// <summary>
    /// JSON of the saved files. Members typed as an interface or abstract class carry their
    /// concrete type ($type), and System.Version is written as "1.2.3.4".
    /// </summary>
    public static class JsonExtension
    {
        private static JsonSerializerSettings CreateSettings(bool indented)
        {
            var settings = new JsonSerializerSettings
            {
                Formatting = indented ? Formatting.Indented : Formatting.None,
                TypeNameHandling = TypeNameHandling.Auto,
            };
            settings.Converters.Add(new VersionConverter());
            return settings;
        }

        public static string SerializeObject<T>(this T value, bool indented)
        {
            return JsonConvert.SerializeObject(value, typeof(T), CreateSettings(indented));
        }

        public static T DeserializeObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, CreateSettings(false));
        }

        /// <summary>
        /// Reads without type names and skips what does not fit, e.g. to look at a file's version
        /// before choosing the type that reads it (with object or dynamic, a JObject).
        /// </summary>
        public static T DeserializeObjectByLoose<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings { Error = (sender, args) => args.ErrorContext.Handled = true });
        }
    }
}
