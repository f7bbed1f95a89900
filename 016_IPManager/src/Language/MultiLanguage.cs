using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Collections;

namespace IPManager.Language
{
    #region MultiLanguage
    static class MultiLanguage
    {
        public static string GetString(string filename, string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // An empty key only shows the message, and the lookup still goes ahead.
                MessageBox.Show("Bug empty language query string");
            }
            // "IPManager." plus filename must match the embedded resource's base name.
            ResourceManager resource = new ResourceManager(
                "IPManager" + "." + filename, Assembly.GetExecutingAssembly());
            // 注意  “IPManager” + "." + filename  “這個”IPManager.resx”檔_包含檔位置__數值


            #region Resource read lock issue
            try
            {
                // If the lookup throws, the manifest stream is scanned key by key instead.
                return resource.GetString(str);
            }
            catch
            {
                //Find the resource string(you wanted to read) and return it!
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("IPManager" + "." + filename + ".resources");
                ResourceReader reader = new ResourceReader(resourceStream);
                IDictionaryEnumerator e = reader.GetEnumerator();
                while (e.MoveNext())
                {
                    if (e.Key.Equals(str))
                    {
                        return e.Value.ToString();
                    }
                }
            }
            #endregion
            // Reached only when the fallback scan finds no matching key.
            return "";
        }

    }
    #endregion
}
