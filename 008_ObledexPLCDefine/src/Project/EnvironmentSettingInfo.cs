namespace Obledex.PLC.Define.Project
{
    using System.IO;
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.Define.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// The environment setting information.
    /// </summary>
    public sealed class EnvironmentSettingInfo
    {
        #region Static Fields

        /// <summary>
        /// The environment file.
        /// </summary>
        private static readonly string ENVIRONMENT_FILE = "EnvironmentSettingInfo.dat";

        /// <summary>
        /// The environment file path.
        /// </summary>
        private static readonly string ENVIRONMENT_FILE_PATH = Path.Combine(ProjectInfo.PROJECT_DATA_PATH, "Setting", ENVIRONMENT_FILE);

        /// <summary>
        /// The lock object
        /// </summary>
        private static object _lock = new object();
        #endregion

        #region Static Properties

        #region Instance

        /// <summary>
        /// The instance of EnvironmentSettingInfo.
        /// </summary>
        private static EnvironmentSettingInfo _instance = null;

        /// <summary>
        /// Gets the instance of EnvironmentSettingInfo.
        /// </summary>
        public static EnvironmentSettingInfo Instance
        {
            // The first call loads the file once under the lock; later calls return the same
            // instance without reading the file again.
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // A missing file gives the built-in defaults through the private
                        // constructor that takes a bool.
                        if (File.Exists(ENVIRONMENT_FILE_PATH))
                        {
                            // These settings are built but never passed to the deserializer, so
                            // they have no effect on the read.
                            JsonSerializerSettings settings = new JsonSerializerSettings
                            {
                                Formatting = Formatting.Indented,
                                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                                TypeNameHandling = TypeNameHandling.All,
                            };
                            string fileContent = File.ReadAllText(ENVIRONMENT_FILE_PATH);
                            try
                            {
                                // Any exception from parsing or from the steps below it, including
                                // a file that parses to null, falls back to a fresh default
                                // instance.
                                _instance = fileContent.DeserializeObject<EnvironmentSettingInfo>();
                                // After a load, OldLanguage is set to the saved NewLanguage, so a
                                // language chosen in the last session takes effect from this
                                // start.
                                _instance.InternationalInfo.OldLanguage = _instance.InternationalInfo.NewLanguage;
                                {
                                    // Init adds any general rows the saved file lacks, so a file
                                    // written before a setting existed still yields every row.
                                    _instance.ColorPickInfo.Init();
                                    _instance.GeneralInfo.Init();
                                }
                            }
                            catch
                            {
                                // A file that cannot be read into settings is replaced in memory
                                // by defaults; it is overwritten only when the finalizer writes.
                                _instance = new EnvironmentSettingInfo(true);
                            }
                        }
                        else
                        {
                            _instance = new EnvironmentSettingInfo(true);
                        }
                    }
                }

                // This may return null only if deserialization gave null and a later step did not
                // throw; in practice the dereference above throws and the catch supplies defaults.
                return _instance;
            }
        }
        #endregion
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSettingInfo"/> class.
        /// </summary>
        /// <param name="b">The Bool.</param>
        private EnvironmentSettingInfo(bool b)
        {
            // Every sub-object gets its default values; the bool only chooses this overload over
            // the empty JSON constructor.
            this.ColorPickInfo = new ColorPickInfo(b);
            this.GeneralInfo = new GeneralInfo(b);
            this.InternationalInfo = new InternationalInfo(b);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSettingInfo"/> class.
        /// </summary>
        [JsonConstructor]
        private EnvironmentSettingInfo()
        {
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EnvironmentSettingInfo"/> class.
        /// </summary>
        ~EnvironmentSettingInfo()
        {
            // Write file.
            var fileContent = Instance.SerializeObject(false);
            // The finalizer writes the singleton and not this object, so any collected instance
            // saves the current settings. The directory is created if it is missing.
            ENVIRONMENT_FILE_PATH.WriteTextWheneverDirectoryExistsOrNot(fileContent);
        }
        #endregion

        #region Public Properties

        #region ColorPickInfo

        /// <summary>
        /// Gets or sets the color pick info.
        /// </summary>
        public ColorPickInfo ColorPickInfo { get; set; }
        #endregion

        #region GeneralInfo

        /// <summary>
        /// Gets or sets the general info.
        /// </summary>
        public GeneralInfo GeneralInfo { get; set; }
        #endregion

        #region InternationalInfo

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public InternationalInfo InternationalInfo { get; set; }

        #endregion
        #endregion
    }

}
