using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectIoLinkMaster"/>內的 <see cref="ProjectIoLinkMaster.IoLinkDevices"/>
    /// </summary>
    public class ProjectIoLinkDevice
    {
        /// <summary>
        /// PortIndex has no setter, so it is fixed at construction. Newtonsoft.Json fills it by
        /// matching the portIndex parameter to the PortIndex key, so renaming either one breaks
        /// loading. Guid starts as Guid.Empty and Comment as an empty string rather than null.
        /// </summary>
        public ProjectIoLinkDevice(byte portIndex)
        {
            PortIndex = portIndex;
            // Starts empty, so serialising a new port writes an empty array, not null.
            ModifiedParameterList = new List<ProjectIoLinkIoddParameter>();
            Guid = default;
            Comment = string.Empty;
        }

        /// <summary>
        /// Flag indicates Connect to sensor if True
        /// 1.4.6.0
        /// </summary>
        public bool HasSensor { get; set; }

        /// <summary>
        /// 1.4.6.0
        /// </summary>
        public System.Guid Guid { get; set; }

        /// <summary>
        /// 1.4.6.0
        /// </summary>
        public byte PortIndex { get; }

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public string DeviceName { get; set; } // "ASDA-FFNES07"

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public OperatingMode OperatingMode { get; set; } // Port模式 (停用, 標準IO, IO Link)

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public PortCycle PortCycle { get; set; } // Port週期

        /// <summary>
        /// after 1.2.5.0
        /// </summary>
        public InspectionLevel InspectionLevel { get; set; }

        /// <summary>
        /// 1.4.6.0
        /// </summary>
        public DataStorage DataStorage
        {
            // Plain auto-property. A new device holds the enum default until a file or caller sets
            // it.
            get;
            set;
        }

        /// <summary>
        /// 1.4.3.0 用來判斷是4DI+4DO, 或是8DI+8DO
        /// </summary>
        public DIDOType DiDoType { get; set; }
        /// <summary>
        /// Not Support
        /// 1.3.8.0
        /// </summary>
        public uint CycleTimeUs { get; set; } // 週期時間，單位:微秒

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint InputStartValue { get; set; } // 輸入起始位置

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint InputLength { get; set; } // 輸入長度

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint OutputStartValue { get; set; } // 輸出起始位置

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint OutputLength { get; set; } // 輸出長度

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public byte RevisionId { get; set; }
        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint DeviceId { get; set; }

        /// <summary>
        /// 1.3.8.0
        /// </summary>
        public uint VendorId { get; set; }

        /// <summary>
        /// 使用者對於這個port的註解內容
        /// 1.4.3.0
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 1.4.6.0
        /// ioddParamList (儲存該port所修改的IODD Parameters)
        /// </summary>
        public List<ProjectIoLinkIoddParameter> ModifiedParameterList { get; set; }
    }
}
