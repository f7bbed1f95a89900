using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Obledex.PLC.Common.Utility.IO
{
    /// <summary>
    ///     Provides helper methods to deal with zip data/GZip data.
    /// </summary>
    public static class ZipUtility
    {
        /// <summary>
        ///     Compress a data in byte array.
        /// </summary>
        /// <param name="rawData">The original data in byte array.</param>
        /// <returns>The gzip data in byte array.</returns>
        public static byte[] GZip(byte[] rawData)
        {
            using (var compressedStream = new MemoryStream())
            {
                // leaveOpen is true so the MemoryStream can still be read once the GZip stream is
                // closed.
                using (var zipStream = new GZipStream(compressedStream, CompressionLevel.Optimal, true))
                {
                    zipStream.Write(rawData, 0, rawData.Length);
                    // Close flushes the last compressed block and the GZip trailer; reading the
                    // buffer before this would give truncated data.
                    zipStream.Close();
                    return compressedStream.ToArray();
                }
            }
        }

        /// <summary>
        ///     Uncompress a GZip data.
        /// </summary>
        /// <param name="zippedData">GZipped data</param>
        /// <returns>Original data</returns>
        public static byte[] UnGZip(byte[] zippedData)
        {
            using (var compressedStream = new MemoryStream(zippedData))
            {
                using (var zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    using (var resultStream = new MemoryStream())
                    {
                        var bufferSize = 1024;
                        var buffer = new byte[bufferSize];
                        int len;
                        do
                        {
                            // Read returns 0 only at the end of the data, so reading stops only
                            // there.
                            len = zipStream.Read(buffer, 0, buffer.Length);
                            if (len <= 0)
                            {
                                break;
                            }

                            resultStream.Write(buffer, 0, len);
                        } while (true);

                        zipStream.Close();

                        return resultStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        ///     GZip the UTF-8 bytes of a text.
        /// </summary>
        public static byte[] GZipFromUTF8(string text)
        {
            return GZip(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        ///     Uncompress GZip data holding UTF-8 text.
        /// </summary>
        public static string UnGZipToUTF8(byte[] zippedData)
        {
            return Encoding.UTF8.GetString(UnGZip(zippedData));
        }

        /// <summary>
        ///     Zip data to Zip format. Zipped content will be returned (as byte array). <br/>
        ///     Unlike gzipped content, zipped content doesn't have a 'original file name' field,
        ///     caller could set the key in dictionary to play with.
        /// </summary>
        /// <param name="data">The data to be zipped. The dictionary key should be used to specify the filename Caller wants.</param>
        /// <param name="compressionLevel">Each entry would be compressed using the specified compression level</param>
        /// <returns>The zipped content</returns>
        public static MyResult<byte[]> Zip(Dictionary<string, byte[]> data, CompressionLevel compressionLevel = CompressionLevel.Optimal)
        {
            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    // Update mode is used here; Create mode would also work for a new archive.
                    using (var zipArchive = new ZipArchive(memoryStream, ZipArchiveMode.Update))
                    {
                        foreach (var entry in data)
                        {
                            var fileName = entry.Key;
                            var fileContent = entry.Value;
                            // An entry is still created for a null value, so the archive keeps an
                            // empty entry under that name.
                            var xlsx = zipArchive.CreateEntry(fileName, compressionLevel);
                            if (fileContent != null)
                            {
                                using (var stream = xlsx.Open())
                                {
                                    stream.Write(fileContent, 0, fileContent.Length);
                                }
                            }
                        }
                    }

                    // The archive must be disposed before ToArray, because the central directory
                    // is written on dispose.
                    return MyResult<byte[]>.OK(memoryStream.ToArray());
                }
            }
            catch (Exception e)
            {
                return MyResult<byte[]>.Failure(e.Message);
            }
        }

        /// <summary>
        ///     Zip data to Zip format. Zipped content will be returned as the out parameter.<br/>
        ///     Unlike gzipped content, zipped content doesn't have a 'original file name' field,
        ///     caller could set the key in dictionary to play with.
        /// </summary>
        /// <param name="data">The data to be zipped. The dictionary key should be used to specify the filename Caller wants.</param>
        /// <param name="zippedData">The zipped content</param>
        /// <param name="compressionLevel">Each entry would be compressed using the specified compression level</param>
        /// <returns>Indicate whether the zipping success.</returns>
        public static bool TryZip(Dictionary<string, byte[]> data, out byte[] zippedData, CompressionLevel compressionLevel = CompressionLevel.Optimal)
        {
            MyResult<byte[]> zipResult = Zip(data, compressionLevel);
            // On failure the out value is an empty array, never null.
            if (zipResult.Result) zippedData = zipResult.ReturnValue;
            else zippedData = new byte[0];

            return zipResult.Result;
        }

        /// <summary>
        ///     Unzip a zip data. The files (and the content) within the zip will be stored as (filename, content) in the dictionary.
        /// </summary>
        /// <param name="zip">Zip content.</param>
        public static MyResult<Dictionary<string, byte[]>> UnZip(byte[] zip)
        {
            MyResult<Dictionary<string, byte[]>> result;

            try
            {
                var dict = new Dictionary<string, byte[]>();
                using (var stream = new MemoryStream(zip))
                {
                    using (
                        ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read)) // 指示執行 unzip, read 是只讀 ZipBytes
                    {
                        archive.Entries.ToList().ForEach(entry =>                           // 第一步, 將要可以解開的部分列出來.
                        {
                            // Entries with an empty Name are folder entries and are skipped.
                            if (string.IsNullOrEmpty(entry.Name)) return;
                            using (Stream entryStream = entry.Open())
                            using (var fileStream = new MemoryStream())
                            {
                                entryStream.CopyTo(fileStream);
                                // Entries are keyed by the full path inside the archive; a
                                // duplicate path throws and the whole call fails.
                                dict.Add(entry.FullName, fileStream.ToArray()); // 取出資料
                            }
                        });
                    }
                }

                result = MyResult<Dictionary<string, byte[]>>.OK(dict);
            }
            catch (Exception e)
            {
                result = MyResult<Dictionary<string, byte[]>>.Failure(e.Message);
            }

            return result;
        }

        public static bool TryUnZip(byte[] zip, out Dictionary<string, byte[]> data)
        {
            MyResult<Dictionary<string, byte[]>> result = UnZip(zip);
            // On failure the out value is an empty dictionary, never null.
            if (result.Result) data = result.ReturnValue;
            else data = new Dictionary<string, byte[]>();

            return result.Result;
        }

        /// <summary>
        ///     Create a zip from a directory. (Replacement for .Net Framework 4.0 ZipFile.CreateFromDirectory)
        /// </summary>
        /// <param name="srcDir">Source directory</param>
        /// <param name="zipName">zipped filename</param>
        /// <param name="excludeFileList">exclude file (regular expression rule)</param>
        /// <param name="excludeDirList">exclude directory (regular expression rule)</param>
        /// <param name="rootDir">rooted directory</param>
        public static void ZipDirectory(string srcDir, string zipName,
            IEnumerable<Regex> excludeFileList = null, IEnumerable<Regex> excludeDirList = null, string rootDir = "")
        {
            // FileMode.Create overwrites an existing zip file.
            using (FileStream fileStream = new FileStream(zipName, FileMode.Create))
            using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Create))
            {
                ZipDirectory(zipArchive, srcDir, excludeFileList, excludeDirList, rootDir);
            }
        }

        // recursion
        private static void ZipDirectory(this ZipArchive zipArchive, string srcDir,
            IEnumerable<Regex> excludeFileList = null, IEnumerable<Regex> excludeDirList = null, string rootDir = "")
        {
            if (!Directory.Exists(srcDir)) throw new Exception("source directory for zipping doesn't exit");

            DirectoryInfo dirInfo = new DirectoryInfo(srcDir);      // 建立目錄對像
            var fileList = dirInfo.GetFiles().ToList();
            fileList.ForEach(file =>
            {
                // Patterns are matched only against the file name, not its path; a pattern matches
                // anywhere unless it is anchored.
                if (excludeFileList == null ||
                    !excludeFileList.Any(rule => rule.IsMatch(file.Name)))
                {
                    try
                    {
                        // Entry names use backslashes, for example rootDir "a" and file "b.txt"
                        // give "a\b.txt".
                        zipArchive.CreateEntryFromFile(file.FullName, string.IsNullOrEmpty(rootDir) ? file.Name : rootDir + "\\" + file.Name);
                    }
                    catch(IOException)
                    {

                    }
                }
            });
            // Subfolders are added after the files, and each gets its own path prefix built from
            // rootDir.
            var dirList = dirInfo.GetDirectories().ToList();
            dirList.ForEach(directory =>
            {
                // An excluded folder is skipped together with everything inside it.
                if (excludeDirList == null ||
                    !excludeDirList.Any(rule => rule.IsMatch(directory.Name)))
                    ZipDirectory(zipArchive, directory.FullName, excludeFileList, excludeDirList, !string.IsNullOrEmpty(rootDir) ? rootDir + "\\" + directory.Name : directory.Name);
            });
        }
    }
}
