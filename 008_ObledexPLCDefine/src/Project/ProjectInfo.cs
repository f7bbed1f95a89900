namespace Obledex.PLC.Define.Project
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using Microsoft.Win32;

    using Obledex.PLC.Define.Enum;
    using System.ComponentModel;

    public static class ProjectInfo
    {
        /// <summary>
        /// Notdefinedvalue
        /// </summary>
        public const int NOT_DEFINED_VALUE = -1;

        /// <summary>
        /// Gets the project data path
        /// Default: ProgramData\Obledex Industrial Automation\HWCONFIG.
        /// </summary>
        public static readonly string PROJECT_DATA_PATH;

        /// <summary>
        /// Gets the default project path.
        /// </summary>
        public static readonly string DEFAULT_PROJECT_PATH;

        /// <summary>
        /// LayoutXmlFile
        /// </summary>
        public static readonly string LAYOUT_XML_FILE = "MainLayout.xml";

        /// <summary>
        /// LayoutXmlFileVersion
        /// </summary>
        public static readonly string LAYOUT_XML_FILE_VERSION = "1.0.0.2";

        /// <summary>
        /// Gets the layout xml file path.
        /// </summary>
        public static readonly string LAYOUT_XML_FILE_PATH;

        /// <summary>
        /// DefaultName
        /// </summary>
        public static readonly string DEFAULT_NAME = "Untitled";

        /// <summary>
        /// SoftwareName
        /// </summary>
        public static readonly string SOFTWARE_NAME = "HWCONFIG";

        /// <summary>
        /// DATABASE_VERSION
        /// </summary>
        public static readonly string DATABASE_VERSION = "1.0.0.238";

        /// <summary>
        /// Gets the data path.
        /// </summary>
        public static readonly string DATA_PATH;

        /// <summary>
        /// Gets the database path.
        /// </summary>
        public static readonly string DATABASE_PATH;

        /// <summary>
        /// Gets the description path.
        /// </summary>
        public static readonly string DESCRIPTION_PATH;

        /// <summary>
        /// Gets the description path ddf.
        /// </summary>
        public static readonly string DESCRIPTION_PATH_DDF;

        /// <summary>
        /// Gets the description path eipeds.
        /// </summary>
        public static readonly string DESCRIPTION_PATH_EIPEDS;

        /// <summary>
        /// Gets the description path iodd.
        /// </summary>
        public static readonly string DESCRIPTION_PATH_IODD;

        /// <summary>
        /// Gets the description path esi.
        /// </summary>
        public static readonly string DESCRIPTION_PATH_ESI;

        /// <summary>
        /// DescriptionFolder_Default
        /// </summary>
        public static readonly string DESCRIPTION_FOLDER_DEFAULT = "Default";

        /// <summary>
        /// DescriptionFolder_User
        /// </summary>
        public static readonly string DESCRIPTION_FOLDER_USER = "User";

        /// <summary>
        /// Initializes static members of the <see cref="ProjectInfo"/> class.
        /// </summary>
        static ProjectInfo()
        {
            if (!string.IsNullOrWhiteSpace(ProjectInfoInitParameters.ProjectDataPath))
            {
                PROJECT_DATA_PATH = ProjectInfoInitParameters.ProjectDataPath;
            }
            else
            {
                PROJECT_DATA_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Obledex Industrial Automation", "HWCONFIG");
            }

            if (!string.IsNullOrWhiteSpace(ProjectInfoInitParameters.DatabaseVersion))
            {
                DATABASE_VERSION = ProjectInfoInitParameters.DatabaseVersion;
            }
            
            DEFAULT_PROJECT_PATH = Path.Combine(PROJECT_DATA_PATH, @"Projects");
            LAYOUT_XML_FILE_PATH = Path.Combine(PROJECT_DATA_PATH, @"Setting", LAYOUT_XML_FILE);

            DATA_PATH = Path.Combine(PROJECT_DATA_PATH, @"Data");
            DATABASE_PATH = Path.Combine(DATA_PATH, $"{SOFTWARE_NAME}.json");
            DESCRIPTION_PATH = Path.Combine(DATA_PATH, @"Description File");
            DESCRIPTION_PATH_DDF = Path.Combine(DESCRIPTION_PATH, @"DDF");
            DESCRIPTION_PATH_EIPEDS = Path.Combine(DESCRIPTION_PATH, @"EIP_EDS");
            DESCRIPTION_PATH_IODD = Path.Combine(DESCRIPTION_PATH, @"IODD");
            DESCRIPTION_PATH_ESI = Path.Combine(DESCRIPTION_PATH, @"ESI");
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the debug mode.
        /// </summary>
        public static bool IsDeveloperMode { get; private set; } = IsDebugMode();

        /// <summary>
        /// Gets a value indicating whether or not the test version.
        /// </summary>
        public static bool IsTestVersion
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the developer mode changed.
        /// </summary>
        public static Action DeveloperModeChanged { get; set; }

        /// <summary>
        /// Gets or sets the hwconfig startup type.
        /// 
        /// Default:0;new mode
        /// 
        /// Project Mode:0
        /// 
        /// 1:ISPSoft to HWConfig
        /// 
        /// DVPPLC Mode:2
        /// ISPSoft to Configurator
        /// 
        /// 3:ISPSoft to ConfigVerifyPlus
        /// </summary>
        public static AppStartupMethod StartupType { get; set; }

        /// <summary>
        /// Gets the full file version of the umserved product(ex:2.1.0.3370).
        /// </summary>
        public static string FullFileVersion
        {
            get
            {
                var fvi = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);
                return fvi.FileVersion;
            }
        }

        /// <summary>
        /// Gets the file version of the product which is prepared to the "About" window.
        /// Does not show patch number in standard version.
        /// </summary>
        public static string AboutFileVersion
        {
            get
            {
                if (IsDeveloperMode)
                {
                    return FullFileVersion;
                }
                else
                {
                    // Our current process.
                    var fvi = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);

                    // Builds the version string.
                    return $"{fvi.FileMajorPart}.{fvi.FileMinorPart:D2}.{fvi.FileBuildPart:D2}";
                }
            }
        }

        /// <summary>
        /// Gets the file version of the product .
        /// </summary>
        public static string FileVersion
        {
            get
            {
                // Our current process.
                var fvi = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);

                // Builds the version string.
                return $"{fvi.FileMajorPart}.{fvi.FileMinorPart:D2}";
            }
        }

        /// <summary>
        /// Gets the file private part of the product .
        /// </summary>
        public static string FilePrivatePart
        {
            get
            {
                // Our current process.
                var fvi = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);

                // Builds the version string.
                return fvi.FilePrivatePart.ToString();
            }
        }

        /// <summary>
        /// Sets the developer mode and notifies the change.
        /// </summary>
        /// <param name="isDeveloper">Whether the developer mode is enabled.</param>
        public static void SetDeveloperMode(bool isDeveloper)
        {
            IsDeveloperMode = isDeveloper;
            DeveloperModeChanged?.Invoke();
        }

        /// <summary>
        /// Gets the isp soft path from registry maxed
        /// E.g. "D:\Program Files\Obledex\ISPSoft".
        /// </summary>
        /// <returns> Software path </returns>
        public static string GetISPSoftPath()
        {
            var keyName = "HKEY_LOCAL_MACHINE\\Software\\MicroSoft\\Windows\\CurrentVersion\\App Paths\\NewISPSoft.exe";
            var valueName = "Path";
            var str = (string)Registry.GetValue(keyName, valueName, null);

            if (string.IsNullOrWhiteSpace(str))
            {
                keyName = "HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\APP Paths\\NewISPSoft.exe";
                str = (string)Registry.GetValue(keyName, valueName, null);
            }

            return str;
        }

        /// <summary>
        /// Get the debug state.
        /// </summary>
        /// <returns>The debug state</returns>
        private static bool IsDebugMode()
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }
    }
}
