/*
 * Holds optional overrides for the data folder and database version, which ProjectInfo's static
 * constructor reads once. The override methods must therefore run before ProjectInfo is first
 * used, and blank values keep ProjectInfo's built-in choices.
 */
using System.ComponentModel;
using System.IO;

namespace Obledex.PLC.Define.Project
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ProjectInfoInitParameters
    {
        /// <summary>
        /// Gets project folder.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static string ProjectDataPath { get; private set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static string DatabaseVersion { get; private set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void OverrideProjectDataPath(string newPath)
        {
            // GetFullPath turns a relative path into an absolute one against the current
            // directory.
            var path = Path.GetFullPath(newPath);
            ProjectDataPath = path;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void OverrideDatabaseVersion(string version)
        {
            DatabaseVersion = version;
        }

    }
}
