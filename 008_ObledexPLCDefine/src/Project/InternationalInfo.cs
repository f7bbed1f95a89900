namespace Obledex.PLC.Define.Project
{
    using System.Globalization;
    using System.Threading;
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.Define.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// The language info.
    /// </summary>
    public sealed class InternationalInfo
    {
        /// <summary>
        /// The system language.
        /// </summary>
        public static readonly EnvironmentSettingLanguage SystemLanguage;

        /// <summary>
        /// The UI culture of the thread that first touches this class is read once; later culture
        /// changes do not alter SystemLanguage.
        /// </summary>
        static InternationalInfo()
        {
            var sCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            ConvertCultureNameToSupportedCultureInfo(sCurrentUICulture.Name, out var language, out var culture);
            SystemLanguage = language;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternationalInfo"/> class.
        /// </summary>
        public InternationalInfo(bool b)
        {
            // Both languages start equal, so no change of language is pending for a new settings
            // object.
            this.OldLanguage = SystemLanguage;
            this.NewLanguage = SystemLanguage;
        }
        [JsonConstructor]
        public InternationalInfo()
        {
        }

        #region Public Properties

        #region NewLanguage

        /// <summary>
        /// Gets or sets the new language.
        /// </summary>
        public EnvironmentSettingLanguage NewLanguage { get; set; }
        #endregion
        #region OldLanguage

        /// <summary>
        /// Gets or sets the old language.
        /// </summary>
        public EnvironmentSettingLanguage OldLanguage { get; set; }
        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the cultureName(ex: en-US, zh-TW, zh-CN)to supported enum item.
        /// </summary>
        /// <param name="cultureName">The culture name.</param>
        /// <param name="mappedEnvSettingLanguage">The mapped EnvSetting language item.</param>
        /// <param name="mappedCultureInfo">The mapped culture information.</param>
        public static void ConvertCultureNameToSupportedCultureInfo(string cultureName, out EnvironmentSettingLanguage mappedEnvSettingLanguage, out CultureInfo mappedCultureInfo)
        {
            // The match is exact and case-sensitive. For example, "en-GB" or "zh-HK" falls to
            // English and en-US.
            if (cultureName.Equals("en-US")
                || cultureName.Equals("zh-TW")
                || cultureName.Equals("zh-CN")
                || cultureName.Equals("ru-RU")
                || cultureName.Equals("tr-TR"))
            {
                mappedEnvSettingLanguage = cultureName.GetEnumValueFromPrimaryKeyword<EnvironmentSettingLanguage>();
                mappedCultureInfo = new CultureInfo(cultureName);
            }
            else
            {
                mappedEnvSettingLanguage = EnvironmentSettingLanguage.English;
                mappedCultureInfo = new CultureInfo("en-US");
            }
        }

        /// <summary>
        /// Gets the culture name.
        /// </summary>
        /// <returns>A cultureName.</returns>
        public string GetCultureName()
        {
            // The culture in use comes from OldLanguage; a NewLanguage chosen in this session is
            // picked up only on the next load.
            return this.OldLanguage.GetPrimaryKeyword();
        }
        #endregion
    }
}
