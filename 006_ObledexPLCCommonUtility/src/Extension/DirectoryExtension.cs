/*
 * Helpers that create, copy, delete and locate folders. Several of them swallow exceptions and
 * report failure only through a bool, or not at all. Copy recurses through subfolders and hands
 * each file to FileExtension.CopyAndSetFileNotReadOnly, and a target folder it has to create gets
 * a full-control rule for the Everyone SID. RoboCopy mirrors a tree through RoboSharp and falls
 * back to Copy if it throws. Replace deletes the target first because Copy never removes files
 * that already exist there.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using RoboSharp;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class DirectoryExtension
    {
        public static bool Copy(string sourceDir, string targetDir, bool overwriteFileOnlyIfNewer = false)
        {
            //取得Diretory
            try
            {
                if (!Directory.Exists(sourceDir))
                {
                    // A missing source returns before any target folder is created.
                    return false;
                }

                CreateAndSetEveryone(targetDir);

                // A trailing separator is added so that appending a file name forms a child path.
                if (targetDir[targetDir.Length - 1] != Path.DirectorySeparatorChar) targetDir += Path.DirectorySeparatorChar;
                var files = Directory.GetFileSystemEntries(sourceDir);
                foreach (string file in files)
                {
                    if (Directory.Exists(file))
                    {
                        // The first subfolder that fails aborts the whole copy with false; files
                        // already copied stay in place.
                        if (!Copy(file, targetDir + Path.GetFileName(file), overwriteFileOnlyIfNewer)) return false;
                    }
                    else
                    {
                        var dest = targetDir + Path.GetFileName(file);
                        FileExtension.CopyAndSetFileNotReadOnly(file, dest, overwriteFileOnlyIfNewer);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        public static void CreateAndSetEveryone(this string folderPath)
        {
            try
            {
                // Permissions are set only on a folder this call creates; a folder that already
                // exists is left as it is.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                    SetRoleEveryone(folderPath);
                }
            }
            catch { }
        }
        public static void Delete(string directory)
        {
            try
            {
                // Deletes depth-first, because Directory.Delete without the recursive flag needs
                // an empty folder. Any exception stops the walk silently and can leave part of the
                // tree behind.
                foreach (var subDirectory in Directory.EnumerateDirectories(directory))
                {
                    Delete(subDirectory);
                }

                foreach (var fileName in Directory.EnumerateFiles(directory))
                {
                    var fileInfo = new FileInfo(fileName);
                    // Clearing the attributes lets read-only files be deleted.
                    fileInfo.Attributes = System.IO.FileAttributes.Normal;
                    fileInfo.Delete();
                }

                Directory.Delete(directory);
            }
            catch { }
        }

        public static void Replace(string sourceDir, string targetDir)
        {
            Delete(targetDir);
            // Copy's result is discarded, so the caller cannot tell whether the copy failed.
            Copy(sourceDir, targetDir);
        }

        public static bool FileOrDirectoryExists(string file)
        {
            return Directory.Exists(file) || File.Exists(file);
        }
        public static void WriteTextWheneverDirectoryExistsOrNot(this string path, string content)
        {
            CreateAndSetEveryone(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        public static string GetParentDirectoryPath(string folderPath, int levels)
        {
            string path = folderPath;
            // Example: "C:\a\b\c" with levels 2 gives "C:\a". The climb stops at the root, and
            // levels of 0 or less return the input unchanged.
            for (int i = 0; i < levels; i++)
            {
                if (Directory.GetParent(path) != null)
                {
                    path = Directory.GetParent(path).FullName;
                }
                else
                {
                    return path;
                }
            }
            return path;
        }

        public static MyResult<bool> RoboCopy(string sourcePath, string destFilePath)
        {
            //Check the same file is skip
            try
            {
                // When source and destination resolve to the same full path, ignoring case,
                // nothing is copied and the result is OK(false).
                if (Path.GetFullPath(sourcePath).Equals(Path.GetFullPath(destFilePath), StringComparison.InvariantCultureIgnoreCase)) return MyResult<bool>.OK(false);
                RoboCommand roboCopy = new RoboCommand();
                roboCopy.CopyOptions.Source = sourcePath;
                roboCopy.CopyOptions.Destination = destFilePath;
                roboCopy.CopyOptions.CopySubdirectories = true;
                roboCopy.CopyOptions.UseUnbufferedIo = true;
                // Purge removes destination files and folders that are absent from the source, so
                // the destination ends up mirroring the source.
                roboCopy.CopyOptions.Purge = true;
                roboCopy.CopyOptions.RemoveAttributes = "R";
                roboCopy.RetryOptions.RetryCount = 1;
                roboCopy.RetryOptions.RetryWaitTime = 2;
                var task = roboCopy.Start("", "", "");
                task.Wait();
                RoboSharp.Results.RoboCopyResults roboResults = roboCopy.GetResults();
                // The result is true only when at least one file was copied, so an already
                // up-to-date destination gives OK(false).
                return MyResult<bool>.OK(roboResults.FilesStatistic.Copied > 0);
            }
            catch (Exception ex)
            {
                // If the fallback Copy succeeds, the result is OK(true); otherwise the original
                // exception text is returned as the failure.
                if (Copy(sourcePath, destFilePath)) return MyResult<bool>.OK(true);
                return MyResult<bool>.Failure(ex.ToString());
            }

        }

        static void SetRoleEveryone(string folderPath)
        {
            try
            {
                var directorySecurity = new DirectorySecurity();
                // WorldSid is the Everyone group. The container and object inherit flags make the
                // rule apply to the subfolders and files below.
                var pSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                directorySecurity.AddAccessRule(new FileSystemAccessRule(
                    pSid,
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));
                Directory.SetAccessControl(folderPath, directorySecurity);
            }
            catch { }
        }
    }
}
