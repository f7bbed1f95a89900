/*
 * Wraps a native HID device handle. Open, close, the open-state check and the numeric identity and
 * report-size properties all call Module1 with that handle each time they are used. The string
 * identity values come from managed fields and are not queried on access. Both Dispose and Release
 * end in DisposeCore.
 */
using Obledex.Communication.Lib;
using System;
using System.Runtime.ExceptionServices;

namespace Obledex.Communication
{
    public partial class Hid : IDisposable
    {
        /// <summary>
        /// Native handle passed to every Module1 call in this class.
        /// </summary>
        private unsafe Lib.Hid* ptr_;

        #region property fields

        /// <summary>
        /// Backing fields for the string properties below. They are never read from the native side
        /// on access, so each property returns whatever was last stored in its field.
        /// </summary>
        private string devicePath;
        private string serialNumber;
        private string product;
        private string manufacturer;

        #endregion

        private void Release()
        {
            DisposeCore();
        }

        public unsafe void Open() => Module1.LIB_Hid__Open(ptr_);
        public unsafe void Close() => Module1.LIB_Hid__Close(ptr_);

        public unsafe bool IsOpened => Module1.LIB_Hid__IsOpened(ptr_);

        #region properties

        public string DevicePath => devicePath;
        public string SerialNumber => serialNumber;
        public string Product => product;
        public string Manufacturer => manufacturer;

        public unsafe short ProductId => Module1.LIB_Hid__get_ProductId(ptr_);
        public unsafe short VenderId => Module1.LIB_Hid__get_VenderId(ptr_);
        public unsafe short VersionNumber => Module1.LIB_Hid__get_VersionNumber(ptr_);
        public unsafe short Usage => Module1.LIB_Hid__get_Usage(ptr_);

        public unsafe int FeatureReportSize => (int)Module1.LIB_Hid__get_FeatureReportSize(ptr_);
        public unsafe int OutputReportSize => (int)Module1.LIB_Hid__get_OutputReportSize(ptr_);

        #endregion

        /// <summary>
        /// The parameterless form passes -1 to the Read overload that takes an argument.
        /// </summary>
        public string Read() => Read(-1);

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            DisposeCore();
        }

        /// <summary>
        /// Runs the shared cleanup through Dispose(true), then calls SuppressFinalize so that
        /// finalization does not run the cleanup a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
