/*
 * Holds the registry data the uninstall tool collects for one product. RegProductInfo comes from
 * an Uninstall subkey and carries ready-made msiexec argument strings, while
 * RegInstallerProductInfo comes from an Installer\Products subkey and splits its ProductName into
 * a name and a version. Each class computes a ProductCode on demand by passing one of its strings
 * to RetrieveProductCode.
 */
using System;

namespace WelroVio
{
    [Serializable]
    public partial class RegProductInfo
    {
        /// <summary>
        /// Both msiexec argument strings are built from registerProduct, the Uninstall subkey name:
        /// for subkey name K, UninstallString is "/x K" and SilentUninstallString is "/x K /qn".
        /// </summary>
        public RegProductInfo(string registerProduct, string displayName, string displayVersion, string uninstallString,
                string publisher, string InstallData = "")
        {
            RegisterProductName = registerProduct;
            DisplayName = displayName;
            DisplayVersion = displayVersion;
            UninstallString = "/x " + registerProduct;
            SilentUninstallString = "/x " + registerProduct + " /qn";
            Publisher = publisher;
            this.InstallData = InstallData;
        }

        /// <summary>
        /// Computed on each read by passing UninstallString to RetrieveProductCode; returns an
        /// empty string when UninstallString is null or empty.
        /// </summary>
        public string ProductCode
        {
            get
            {
                if (!string.IsNullOrEmpty(UninstallString))
                {
                    return RetrieveProductCode(UninstallString);
                }

                return string.Empty;
            }
        }

        public string DisplayName { get; }

        public string DisplayVersion { get;}
        public string UninstallString { get;  }
        public string SilentUninstallString { get;  }
        public string InstallData { get;}

        public string Publisher { get; }

        public string RegisterProductName { get; }

        /// <summary>
        /// Produces one "Label: value ,\n" line per field in a fixed order, putting a "No ..."
        /// placeholder in place of any empty field; RunUninstallOptions prints it after each
        /// msiexec run.
        /// </summary>
        public override string ToString()
        {
            string info = string.Empty;

            if (!string.IsNullOrEmpty(RegisterProductName))
                info += "RegisterProductName: " + RegisterProductName + " ,\n";
            else
                info += "RegisterProductName: No RegisterProductName ,\n";

            if (!string.IsNullOrEmpty(DisplayName))
                info += "DisplayName: " + DisplayName + " ,\n";
            else
                info += "DisplayName: No Name ,\n";

            if (!string.IsNullOrEmpty(DisplayVersion))
                info += "DisplayVersion: " + DisplayVersion + " ,\n";
            else
                info += "DisplayVersion: No Version ,\n";

            if (!string.IsNullOrEmpty(ProductCode))
                info += "ProductCode: " + ProductCode + " ,\n";
            else
                info += "ProductCode: No ProductCode ,\n";

            if (!string.IsNullOrEmpty(InstallData))
                info += "InstallData: " + InstallData + " ,\n";
            else
                info += "InstallData: No InstallData ,\n";

            if (!string.IsNullOrEmpty(Publisher))
                info += "Publisher: " + Publisher + " ,\n";
            else
                info += "Publisher: No Publisher ,\n";

            return info;
        }
    }

    [Serializable]
    public partial class RegInstallerProductInfo
    {
        /// <summary>
        /// True when the first space-separated word of productName equals swName under the
        /// culture-sensitive, case-sensitive CompareTo; for example, "Foo 2.0" matches "Foo". A
        /// null productName or swName throws inside the try and yields false.
        /// </summary>
        public static bool MatchName(string swName, string productName)
        {
            try
            {
                string[] rval = productName.Split(' ');
                return swName.CompareTo(rval[0]) == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// "Foo 3.2 Pro" gives DisplayName "Foo" and DisplayVersion "3.2"; words after the second
        /// are dropped, and a one-word name leaves DisplayVersion empty.
        /// </summary>
        public RegInstallerProductInfo(string key, string productName, string packageCode, 
            string transforms, string prodcutIcon)
        {
            string[] rval = productName.Split(' ');

            Key = key;
            DisplayName = rval[0];
            DisplayVersion = rval.Length > 1 ? rval[1] : string.Empty;
            PackageCode = packageCode;
            Transforms = transforms;
            ProdcutIcon = prodcutIcon;
        }

        /// <summary>
        /// Computed on each read by passing Transforms to RetrieveProductCode; empty when
        /// Transforms is empty, as it is when the registry value was missing.
        /// </summary>
        public string ProductCode
        {
            get
            {
                if (!string.IsNullOrEmpty(Transforms))
                {
                    return RetrieveProductCode(Transforms);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Name of the Installer\Products subkey this entry came from; forceuninstall uses it to
        /// delete that subkey.
        /// </summary>
        public string Key { get;  }

        public string DisplayName { get; }

        public string DisplayVersion { get; }
        public string PackageCode { get; }
        public string Transforms { get; }
        public string ProdcutIcon { get; }
    }

}
