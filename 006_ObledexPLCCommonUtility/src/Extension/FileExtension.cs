using System.IO;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class FileExtension
    {
        /// <summary>
        /// Copies sourceFile over destFile and clears the copy's read-only flag. With
        /// overwriteFileOnlyIfNewer, an existing destFile is kept unless the source was written
        /// later.
        /// </summary>
        public static void CopyAndSetFileNotReadOnly(string sourceFile, string destFile, bool overwriteFileOnlyIfNewer = false)
        {
            if (overwriteFileOnlyIfNewer && File.Exists(destFile)
                && File.GetLastWriteTimeUtc(sourceFile) <= File.GetLastWriteTimeUtc(destFile)) return;
            if (File.Exists(destFile)) File.SetAttributes(destFile, FileAttributes.Normal);
            File.Copy(sourceFile, destFile, true);
            File.SetAttributes(destFile, File.GetAttributes(destFile) & ~FileAttributes.ReadOnly);
        }
    }
}
