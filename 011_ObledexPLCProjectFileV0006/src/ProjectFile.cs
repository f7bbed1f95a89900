namespace Obledex.PLC.ProjectFile.V0006
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using Obledex.PLC.Common.Utility;
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.Language;
    using Newtonsoft.Json;

    public class ProjectDdfCertificate
    {
        public ProjectDdfCertificate()
        {
        }

        public uint Param_N { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public byte[] FileDataByteArray { get; set; }
    }

    public class ProjectCertificationItem
    {
        public ProjectCertificationItem()
        {
        }

        public string CommonName { get; set; }
        public string Organization { get; set; }
        public string CertificateFileName { get; set; }
        public string ST { get; set; }
        public string L { get; set; }
        public string OU { get; set; }
        /// <summary>
        /// This is a public field, not a property. Newtonsoft.Json serializes it like the
        /// properties around it, so renaming it changes the stored key.
        /// </summary>
        public bool IsKnown;
    }

    public class ProjectServerCertification
    {
        /// <summary>
        /// Both lists start empty, so a server with no certificates serializes as two empty arrays
        /// rather than nulls.
        /// </summary>
        public ProjectServerCertification()
        {
            this.ProjectTrustList = new List<ProjectCertificationItem>();
            this.ProjectOptionalList = new List<ProjectCertificationItem>();
        }

        public List<ProjectCertificationItem> ProjectTrustList { get; set; }
        public List<ProjectCertificationItem> ProjectOptionalList { get; set; }
    }

    public class ProjectLogInformation
    {
        public ProjectLogInformation()
        {
            // The table list starts empty, so a card with no log tables saves as an empty array.
            this.ProjectLogTables = new List<ProjectLogTable>();
        }
        public List<ProjectLogTable> ProjectLogTables { get; set; }
    }

    public class ProjectLogRowData
    {
        public byte ID { get; set; }
        public string Name { get; set; }
        public RegisterType RegisterType { get; set; }
        public ushort RegisterAddress { get; set; }
        public Format DataType { get; set; }
        public ushort DecimalPlaces { get; set; }
    }

    public class ProjectLogTable
    {
        public ProjectLogTable()
        {
            // The row list starts empty. ID is a byte, so only values 0 to 255 can be stored.
            this.ProjectLogRowDatas = new List<ProjectLogRowData>();
        }
        public byte ID { get; set; }
        public List<ProjectLogRowData> ProjectLogRowDatas { get; set; }

    }

    public class ProjectAsFFTP01 : ProjectFunctionCardBox
    {
        /// <summary>
        /// Both members are created here, so a new card box always has a certification object and a
        /// log object to fill.
        /// </summary>
        public ProjectAsFFTP01()
        {
            this.ProjectServerCertification = new ProjectServerCertification();
            this.ProjectLogInformations = new ProjectLogInformation();
        }
        public ProjectServerCertification ProjectServerCertification { get; set; }

        public ProjectLogInformation ProjectLogInformations { get; set; }
    }

    /// <summary>
    /// Ddf Data Exchange
    /// </summary>
    public sealed class ProjectDdfDataExchange
    {
        public ProjectDdfDataExchange()
        {
            // The info list starts empty, so an exchange with no blocks saves as an empty array.
            this.DdfDataExchangeInfoList = new List<ProjectDdfDataExchangeInfo>();
        }

        /// <summary>ID of data exchange</summary> 
        public int Id { get; set; }

        /// <summary>Name of data exchange</summary> 
        public string Name { get; set; }

        /// <summary>
        /// Protocol type 
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// [Serialize]
        /// Data exchange information (operation data)
        /// </summary>
        public List<ProjectDdfDataExchangeInfo> DdfDataExchangeInfoList { get; set; }

        /// <summary>
        /// Mode of data exchange
        /// </summary>
        public DataExchangeMode DataExchangeMode { get; set; }

        /// <summary>
        /// [Serialize] Post compile Master Listen Node
        /// </summary>
        public bool AutonScanFirstTime { get; set; }

        /// <summary>
        /// Whether to apply the update cycle for all bolck
        /// </summary>
        public bool UpdateCycleApplyToAll { get; set; }

        /// <summary>
        /// Whether to apply the Connection Timeout for all bolck
        /// </summary>
        public bool ConnectionTimeoutApplyToAll { get; set; }
    }

    /// <summary>
    /// Ddf Data Exchange Information
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfo
    {
        public ProjectDdfDataExchangeInfo()
        {
            // Rows starts empty, so a block with no rows saves as an empty array.
            this.Rows = new List<ProjectDdfDataExchangeInfoRow>();
        }

        /// <summary>
        /// [Serialize] Table Rows 
        /// </summary>
        public List<ProjectDdfDataExchangeInfoRow> Rows { get; set; }

        /// <summary>
        /// Enable
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// [Serialize] Update Cycle
        /// </summary>
        public uint UpdateCycle { get; set; }

        /// <summary>
        /// [Serialize] Connection Timeout
        /// </summary>
        public uint ConnectionTimeout { get; set; }

        /// <summary>
        /// [Serialize] slave support to read write IO in the same communication package
        /// </summary>
        public bool IsSupportReadWriteSynchronization { get; set; }

        /// <summary>
        /// [Serialize] Modbus Salve Address
        /// </summary>
        public uint SlaveAddress { get; set; }

        /// <summary>
        /// IP Address
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// [Serialize] Host Device Type
        /// </summary>
        public DeviceType RemoteDeviceType { get; set; }

        /// <summary>
        /// Cell Merge Id
        /// </summary>
        public int IdCellMerge { get; set; }
    }

    /// <summary>
    /// Ddf Data Exchange Information Row
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfoRow
    {
        public ProjectDdfDataExchangeInfoRow()
        {
        }

        /// <summary>
        /// [Serialize] Row Type
        /// </summary>
        public DataExchangeInfoRowTypeOptions RowType { get; set; }

        /// <summary>
        /// Local Start Address Type
        /// </summary>
        public string LocalStartAddressType { get; set; }

        /// <summary>
        /// [Serialize] 位置暫存器中的整數
        /// </summary>
        public uint LocalStartAddressInteger { get; set; }

        /// <summary>
        /// [Serialize] 位置暫存器中的小數
        /// </summary>
        public uint LocalStartAddressDecimalPoint { get; set; }

        /// <summary>
        /// Remote Start Address Type
        /// </summary>
        public string RemoteStartAddressType { get; set; }

        /// <summary>
        /// [Serialize] 遠程記憶體位置中的整數
        /// </summary>
        public uint RemoteStartAddressInteger { get; set; }

        /// <summary>
        /// [Serialize] 遠程記憶體位置中的小數
        /// </summary>
        public uint RemoteStartAddressDecimalPoint { get; set; }

        /// <summary>
        /// [Serialize] 計數
        /// </summary>
        public ushort Quantity { get; set; }

        /// <summary>
        /// [Serialize] Functkon Code
        /// </summary>
        public ushort FunctionCode { get; set; }
    }

    /// <summary>
    /// Single Ddf Parameter Edit Value
    /// </summary>
    public sealed class ProjectDdfParameterValue
    {
        public ProjectDdfParameterValue()
        {
        }

        /// <summary>
        /// [Serialize] Ddf Parameter 參數編號
        /// </summary>
        public uint Param_N { get; set; }

        /// <summary>
        /// 該參數Ddf參數編號的編輯值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 該參數Ddf參數編號的備註，備註使用陣列
        /// </summary>
        public string[] UserComments { get; set; }

        /// <summary>
        /// 映射起始位置，原本來自動檢測時的值，已經改成使用者自訂
        /// </summary>
        public string DMappingStartAddress { get; set; }
    }

    public class ProjectDeviceRange
    {
        /// <summary>
        /// Input and Output are created here, so their StartValue reads 0 until it is set or
        /// loaded.
        /// </summary>
        public ProjectDeviceRange()
        {
            this.Input = new ProjectDeviceRangeInformation();
            this.Output = new ProjectDeviceRangeInformation();
        }

        /// <summary>
        /// [Serialize]  Input
        /// </summary>
        public ProjectDeviceRangeInformation Input { get; set; }

        /// <summary>
        /// [Serialize]  Output
        /// </summary>
        public ProjectDeviceRangeInformation Output { get; set; }

    }

    public class ProjectDeviceRangeInformation
    {
        public ProjectDeviceRangeInformation()
        {
        }

        /// <summary>
        ///  [Serialize]  Starting address of the device range
        /// </summary>
        public uint StartValue { get; set; }
    }

    public sealed class ProjectEntityRack : ProjectRack
    {
        /// <summary>
        /// SlotInfoList starts empty, so a rack with no slots saves as an empty array.
        /// </summary>
        public ProjectEntityRack()
        {
            this.SlotInfoList = new List<ProjectSlot>();
        }

        public List<ProjectSlot> SlotInfoList { get; set; }

        /// <summary>
        /// Always "PLC". It is written to the JSON but has no setter, so a different value in a
        /// file is not read back.
        /// </summary>
        public string ProdClass { get => "PLC"; }

        public string ProdCode { get; set; }
    }

    public class ProjectFunctionCardBox
    {
        public ProjectFunctionCardBox()
        {
            // Both lists start empty, so a card box with no parameters or certificates saves as
            // empty arrays.
            this.DdfParameterValues = new List<ProjectDdfParameterValue>();
            this.DdfCertificates = new List<ProjectDdfCertificate>();
        }

        /// <summary>
        /// [Serialize] Ddf Parameter version
        /// </summary>
        public string DdfVersion { get; set; }

        /// <summary>
        /// [Serialize] Ddf Parameter Edit Value List
        /// </summary>
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }

        /// <summary>
        /// [Serialize] Ddf Certificate List
        /// </summary>
        public List<ProjectDdfCertificate> DdfCertificates { get; set; }
    }

    public class  ProjectHardwareConfguration
    {
        /// <summary>
        /// Every list and sub-object is created here except DeviceRange. DeviceRange stays null
        /// unless it is set or present in the file.
        /// </summary>
        public ProjectHardwareConfguration()
        {
            this.DdfParameterValues = new List<ProjectDdfParameterValue>();
            DdfDataExchangeList = new List<ProjectDdfDataExchange>();
            this.DdfCertificates = new List<ProjectDdfCertificate>();
            this.IoLinkMaster = new ProjectIoLinkMaster();
            this.FunctionCardBox = new ProjectFunctionCardBox();
        }

        /// <summary>
        /// [Serialize] Name 廠商名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [Serialize] IsMainModule
        /// </summary>
        public bool IsMainModule { get; set; }

        /// <summary>
        /// [Serialize] IsGroupMaster
        /// </summary>
        public bool IsGroupMaster { get; set; }
        /// <summary>
        /// [Serialize] Comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [Serialize] Enable STAR的Enable
        /// </summary>
        public bool? Enable { get; set; }

        /// <summary>
        /// [Serialize] PowerModule
        /// </summary>
        public bool IsPowerModule { get; set; }

        /// <summary>
        /// [Serialize] Machine DDF Parameter version
        /// </summary>
        public string DdfVersion { get; set; }

        /// <summary>
        /// [Serialize] Product Code
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// [Serialize] Is Master Node
        /// </summary>
        public bool IsMasterNode { get; set; }

        /// <summary>
        /// [Serialize] Host Device
        /// </summary>
        public RoughProductSeries HostDevice { get; set; }

        /// <summary>
        /// (Serialize) Ddf Parameter Edit Value List
        /// </summary>
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }

        /// <summary>
        /// (Serialize) Ddf Data Exchange list
        /// </summary>
        public List<ProjectDdfDataExchange> DdfDataExchangeList { get; set; }

        /// <summary>
        /// (Serialize) Ddf Certificate List
        /// </summary>
        public List<ProjectDdfCertificate> DdfCertificates { get; set; }

        /// <summary>
        /// (Serialize) Device Range
        /// </summary>
        public ProjectDeviceRange DeviceRange { get; set; }

        /// <summary>
        /// (Serialize) IO-Link master
        /// </summary>
        public ProjectIoLinkMaster IoLinkMaster { get; set; }

        /// <summary>
        /// (Serialize) Function Card Box
        /// </summary>
        public ProjectFunctionCardBox FunctionCardBox { get; set; }
    }

    public class ProjectIoLinkDevice
    {
        /// <summary>
        /// This is the only constructor. Newtonsoft.Json matches the "PortIndex" key to the
        /// portIndex parameter by name, ignoring case. Renaming either the parameter or the
        /// property stops PortIndex from being restored.
        /// </summary>
        public ProjectIoLinkDevice(byte portIndex)
        {
            this.PortIndex = portIndex;
            this.ModifiedParameterList = new List<ProjectIoLinkIoddParameter>();
            // default(Guid) is Guid.Empty until a GUID is assigned or loaded from the file.
            this.Guid = default(Guid);
            // Starts as an empty string rather than null. A device saved before a comment was
            // written still carries a non-null Comment.
            this.Comment = string.Empty;
        }

        /// <summary>
        /// [Serialize] Whether the port has a sensor (for displaying or not on the GUI)
        /// </summary>
        public bool HasSensor { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] The GUID for IO-Link Device
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Port Index, for program to distinguish the device belongs to which port
        /// </summary>
        public byte PortIndex { get; }

        /// <summary>
        /// [Serialize] Port是否有被接設備，(被接設備是IO-Link設備)，null表格這個Port尚未被接設備
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// [Serialize] Represents whether the Port is an IO-Link device or a digital input/output device
        /// </summary>
        public OperatingMode OperatingMode { get; set; }

        /// <summary>
        /// [Serialize] Cycle Time, only valid when <see cref="OperatingMode"/> is <see cref="OperatingMode.IoLink"/>
        /// </summary>
        public PortCycle PortCycle { get; set; }

        /// <summary>
        /// [Serialize] Inspection Level, only valid when <see cref="OperatingMode"/> is <see cref="OperatingMode.IoLink"/>
        /// </summary>
        public InspectionLevel InspectionLevel { get; set; }

        /// <summary>
        /// [Serialize] Data Storage, only valid when <see cref="OperatingMode"/> is <see cref="OperatingMode.IoLink"/>
        /// </summary>
        public DataStorage DataStorage { get; set; }

        /// <summary>
        /// [Serialize] Digital Input/Output Type, only valid when <see cref="OperatingMode"/> is <see cref="OperatingMode.DiDo"/>
        /// </summary>
        public DIDOType DiDoType { get; set; }

        /// <summary>
        /// [Set by method] Cycle time defined by IO-Link device in microseconds
        /// </summary>
        public uint CycleTimeUs { get; set; }

        /// <summary>
        /// [Serialize] Input start value
        /// </summary>
        public uint InputStartValue { get; set; }

        /// <summary>
        /// [Serialize] Input length
        /// </summary>
        public uint InputLength { get; set; }

        /// <summary>
        /// [Serialize] Output start value
        /// </summary>
        public uint OutputStartValue { get; set; }

        /// <summary>
        /// [Serialize] Output length
        /// </summary>
        public uint OutputLength { get; set; }


        /// <summary>
        /// [Deserialize & Serialize] for device which has sensor, read from IODD
        /// </summary>
        public byte RevisionId { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] for device which has sensor, read from IODD
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] for device which has sensor, read from IODD
        /// </summary>
        public uint DeviceId { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] for device which has sensor, read from IODD
        /// </summary>
        public uint VendorId { get; set; }

        /// <summary>
        /// [Serialize] Port Comment: Record Input and Output value range of IO-Link Device
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [Serialize] the parameters that have been overwritten by user
        /// </summary>
        public List<ProjectIoLinkIoddParameter> ModifiedParameterList { get; set; }
    }

    /// <summary>
    /// The class designed for edit and save for <see cref="IODD.IODD"/>
    /// </summary>
    public class ProjectIoLinkIoddParameter
    {
        /// <summary>
        /// [Serialize] Index of parameter of DIO-LINK device
        /// </summary>
        public ushort Index { get; set; }

        /// <summary>
        /// [Serialize] Subindex of parameter of DIO-LINK device
        /// </summary>
        public byte SubIndex { get; set; }

        /// <summary>
        /// [Serialize] Representation value of <see cref="IODD.IODD.StringRepresentationValue"/>
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// [Serialize] Whether this parameter is included in PDI
        /// </summary>
        public bool IsProcessDataCondition { get; set; }
    }

    public class ProjectIoLinkMaster
    {
        public ProjectIoLinkMaster()
        {
            // IoLinkDevices starts empty. Each device carries its own PortIndex, and the list
            // order is not relied on here to identify the port.
            this.IoLinkDevices = new List<ProjectIoLinkDevice>();
        }

        /// <summary>
        /// (Serialize) Flexible IO port
        /// </summary>
        public List<ProjectIoLinkDevice> IoLinkDevices { get; set; }
    }

    /// <summary>
    /// Virtual rack
    /// </summary>
    public sealed class ProjectVirtualRack : ProjectRack
    {
        /// <summary>
        /// ModuleInfoList starts empty, so a rack with no modules saves as an empty array.
        /// </summary>
        public ProjectVirtualRack()
        {
            this.ModuleInfoList = new List<ProjectModule>();
        }

        public List<ProjectModule> ModuleInfoList { get; set; }
    }

    public class ProjectDnp3DataExchangeInfo
    {
        public ProjectDnp3DataExchangeInfo()
        {
        }

        /// <summary>
        /// [Serialize] row ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// [Serialize] Set the class no to enable
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// [Serialize] Set up session
        /// </summary>
        public uint Session { get; set; }

        /// <summary>
        /// [Serialize] Register Type
        /// </summary>
        public Dnp3RegisterType LocalStartAddressType { get; set; }

        /// <summary>
        /// [Serialize] Session number in local register
        /// </summary>
        public uint LocalStartAddressInteger { get; set; }

        /// <summary>
        /// [Serialize]  Data Type
        /// </summary>
        public Dnp3.RemoteDataType DataPointType { get; set; }

        /// <summary>
        /// [Serialize] Data Format
        /// </summary>
        public Dnp3.RemoteDataFormat RemoteDataFormat { get; set; }

        /// <summary>
        /// [Serialize] Data point number
        /// </summary>
        public uint RemoteDataPointNumber { get; set; }

        /// <summary>
        /// [Serialize] Data length
        /// </summary>
        public uint WordLength { get; set; }
    }

    /// <summary>
    /// DNP3 information
    /// </summary>
    public sealed class ProjectDnp3DataExchangeTable
    {
        public ProjectDnp3DataExchangeTable()
        {
            // Rows starts empty, so a table saved with no rows loads as an empty list.
            this.Rows = new List<ProjectDnp3DataExchangeInfo>();
        }

        /// <summary>
        /// Always DNP3 and has no setter. The value is written out for readers of the file and is
        /// not taken from it on load.
        /// </summary>
        public ProtocolType ProtocolType
        {
            get => ProtocolType.DNP3;
        }

        /// <summary>
        /// [Serialize] Data exchange ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// [Serialize] Data exchange Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [Serialize]  Max Connections
        /// </summary>
        public uint MaxConnections { get; set; }

        /// <summary>
        /// [Serialize]  Max SessionNumber
        /// </summary>
        public uint MaxSessionNumber { get; set; }

        /// <summary>
        /// [Serialize]  Max Quantity Per Row
        /// </summary>
        public uint MaxQuantityPerRow { get; set; }

        /// <summary>
        /// [Serialize] Operation data
        /// </summary>
        public List<ProjectDnp3DataExchangeInfo> Rows { get; set; }

        /// <summary>
        /// Mode of data exchange
        /// </summary>
        public DataExchangeMode DataExchangeMode { get; set; }
    }

    public class ProjectPdoEntryInfo
    {
        public ProjectPdoEntryInfo()
        {
        }

        public ProjectModifySymbol ModifySymbol { get; set; }

        /// <summary>
        /// [Serialize] Object name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [Serialize] Object comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] Index number
        /// </summary>
        public ulong Index { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] Sub-Index number
        /// </summary>
        public uint Subindex { get; set; }

        /// <summary>
        /// Display text only. JsonIgnore keeps it out of the file, and it is rebuilt from Index and
        /// Subindex.
        /// </summary>
        [JsonIgnore]
        public string IndexDecription
        {
            get
            {
                // An entry with Index 0 and Subindex 0 shows "---" instead of an address.
                if (this.Index == 0 && this.Subindex == 0) return "---";
                // Example: Index 0x1A00 and Subindex 5 give "0x1A00:005". X4 and D3 set minimum
                // widths, so larger values widen the text rather than being cut.
                return string.Format("0x{0:X4}:{1:D3}", this.Index, this.Subindex);
            }
        }

        /// <summary>
        /// [Serialize] Whether this entry is fixed or not
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] Bit length
        /// </summary>
        public int BitLen { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] Object datatype, for example INTEGER16
        /// </summary>
        public string Datatype { get; set; }

        public override string ToString()
        {
            return "Entry @" + IndexDecription;
        }
    }

    public class ProjectPdoInfo
    {
        public ProjectPdoInfo()
        {
            // The entry list is created once here, and PdoEntries has no setter, so this instance
            // is the one both the JSON reader and callers fill.
            this.PdoEntries = new List<ProjectPdoEntryInfo>();
        }

        public ProjectPdoMappingType MappingType { get; set; }

        public bool IsAssigned { get; set; }

        public ProjectModifySymbol ModifySymbol { get; set; }

        public ulong Index { get; set; }

        /// <summary>
        /// Display text only and not stored. Example: Index 0x1600 gives "0x1600".
        /// </summary>
        [JsonIgnore]
        public string IndexDescription
        {
            get
            {
                return string.Format("0x{0:X4}", this.Index);
            }
        }

        /// <summary>
        /// [Serialize] Pdo Object name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] Conflicts with these PDOs by index
        /// </summary>
        public IReadOnlyList<ulong> Excludes { get; set; }

        /// <summary>
        /// There is no setter. Newtonsoft.Json fills the list created in the constructor with
        /// entries from the file. Replacing the list needs a setter, and without one a null in the
        /// file leaves the list empty.
        /// </summary>
        public List<ProjectPdoEntryInfo> PdoEntries { get;  }

        /// <summary>
        /// [Serialize] Whether this PDO is mandatory, WHICH MEANS THIS PDO CANNOT BE DELETED.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// [Serialize] Whether this PDO entry is fixed or not
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// [Serialize] This PDO is dependent to which slot #, null if in fixed PDO
        /// </summary>
        public uint? DependingSlotIndex { get; set; }

        public override string ToString()
        {
            return string.Format("PDO @0x{0:X4}", this.Index);
        }

    }

    public class ProjectPdoMapping
    {
        public ProjectPdoMapping()
        {
            // Both lists start empty, so a slave with no PDOs saves as two empty arrays.
            this.RxPdos = new List<ProjectPdoInfo>();
            this.TxPdos = new List<ProjectPdoInfo>();
        }

        /// <summary>
        /// [Serialize] RxPDO list
        /// </summary>
        public List<ProjectPdoInfo> RxPdos { get; set; }

        /// <summary>
        /// [Serialize] TxPDO list
        /// </summary>
        public List<ProjectPdoInfo> TxPdos { get; set; }
    }

    public class ProjectConnectTo
    {
        public ProjectConnectTo()
        {
            // Starts as Guid.Empty until a target is assigned.
            this.ConnectToGuid = Guid.Empty;
        }

        public Port Port { get; set; }
        public Guid ConnectToGuid { get; set; }
    }

    public class ProjectDistributedClock
    {
        /// <summary>
        /// [Serialize] OpMode Description for distributed clock.
        /// </summary>
        public string OpMode { get; set; }
    }

    public class ProjectEcatNetwork
    {
        /// <summary>
        /// Takes the network id from the caller. Master and Slaves are created as in the
        /// parameterless constructor, so neither is ever null after construction.
        /// </summary>
        public ProjectEcatNetwork(Guid networkId)
        {
            this.Id = networkId;
            this.Master = new ProjectNodeInfo_ECAT_Master();
            this.Slaves = new List<ProjectNodeInfo_ECAT_Device>();
        }

        /// <summary>
        /// Parameterless constructor used when reading JSON. Id stays Guid.Empty until the file
        /// supplies it.
        /// </summary>
        public ProjectEcatNetwork()
        {
            this.Master = new ProjectNodeInfo_ECAT_Master();
            this.Slaves = new List<ProjectNodeInfo_ECAT_Device>();
        }

        public Guid Id { get; set; }
        public ProjectNodeInfo_ECAT_Master Master { get; set; }
        public List<ProjectNodeInfo_ECAT_Device> Slaves { get; set; }
        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// Turns the JSON back into a network. Any exception is caught and reported as a Failure
        /// carrying Message.UnknownError, so callers never see the exception itself.
        /// </summary>
        public static MyResult<ProjectEcatNetwork> LoadProjectEcatNetwork(string ver, string json)
        {
            try
            {
                var json_ = JsonExtension.DeserializeObject<ProjectEcatNetwork>(json);
                return MyResult<ProjectEcatNetwork>.OK(json_);
            }
            catch (Exception exp)
            {
                // Debug.Fail acts only in debug builds. In release builds the exception details
                // are dropped and only the generic failure is returned.
                System.Diagnostics.Debug.Fail(exp.Message);
                return MyResult<ProjectEcatNetwork>.Failure(Message.UnknownError);
            }
        }

        /// <summary>
        /// Get serialization string for this network.
        /// </summary>
        /// <returns>The serialized JSON string.</returns>
        public string GetSerializeProjectString()
        {
            try
            {
                var jsonString = JsonExtension.SerializeObject<ProjectEcatNetwork>(this, true);
                return jsonString;
            }
            catch (Exception exp)
            {
                System.Diagnostics.Debug.Fail($"Saving project failed: {exp}");
                return null;
            }
        }

        /// <summary>
        /// Returns one tuple per slave, in the order of Slaves, with duplicates kept. An empty
        /// Slaves list gives an empty list. A slave whose ProjectInformation is null, for example
        /// from a JSON null, makes this throw NullReferenceException.
        /// </summary>
        public List<(uint vendorId, uint productCode, uint revisionNo)> GetSlavesNodeEsiInfoList()
        {
            var result = new List<(uint vendorId, uint productCode, uint revisionNo)>();
            foreach (var slave in this.Slaves)
            {
                result.Add((slave.ProjectInformation.VendorId, slave.ProjectInformation.ProductCode, slave.ProjectInformation.RevisionNo));
            }
            return result;
        }
    }

    public class ProjectEcatSlot
    {
        /// <summary>
        /// [Serialize] Slot index in ESI file;
        /// </summary>
        public uint Index { get; set; }

        /// <summary>
        /// [Serialize] ModuleIdent indicating which is interface module, null if not existed.
        /// </summary>
        public uint? ModuleIdent { get; set; }

        /// <summary>
        /// [Serialize] Module ID indicating which online module, null if not existed.
        /// </summary>
        public Guid? ModuleId { get; set; }

        public ProjectEcatSlot()
        {
        }
    }

    public class ProjectGroup
    {
        /// <summary>
        /// [Serialize]
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public bool IsGroupMaster { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public ushort IdentificationValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public ulong IdentificationOffset { get; set; }

        public ProjectGroup()
        {
        }
    }

    public class ProjectInformation
    {
        /// <summary>
        /// Vendor ID [in ESI]
        /// </summary>
        public uint VendorId { get; set; }

        /// <summary>
        /// Product Code [in ESI]
        /// </summary>
        public uint ProductCode { get; set; }

        /// <summary>
        /// Revision Number [in ESI]
        /// </summary>
        public uint RevisionNo { get; set; }

        public uint StationAddress { get; set; }

        public ProjectInformation()
        {
        }
    }

    public class ProjectInitCommand
    {
        public ProjectInitCommand()
        {
            // Transitions starts empty, so a command with no transitions saves as an empty array.
            this.Transitions = new List<Transition>();
        }

        public uint Index { get; set; }
        public uint SubIndex { get; set; }
        public bool CompleteAccess { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// 1. Serialize
        /// </summary>
        public string Comment { get; set; }

        public ModifySymbol ModifySymbol { get; set; }
        public List<Transition> Transitions { get; set; }
        /// <summary>
        /// Null when the command does not depend on a slot.
        /// </summary>
        public uint? DependingSlot { get; set; }
    }

    public class ProjectIoMapping
    {
        /// <summary>
        /// [Serialize]
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// [Serialize] Data type
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// [Serialize] Offset
        /// </summary>
        public string Offset { get; set; }

        /// <summary>
        /// [Serialize] IoMapping for user
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// [Serialize] IoMapping comment
        /// </summary>
        public string Comment { get; set; }

        public ProjectIoMapping()
        {
        }
    }

    public class ProjectNodeInfo_ECAT_Device : ProjectNodeInfo_ECAT_DeviceBase
    {
        /// <summary>
        /// Sub-devices share the device base type, so each one carries its own ports, slots, PDO
        /// mapping and init commands.
        /// </summary>
        public ProjectNodeInfo_ECAT_Device()
        {
            this.ProjectNodeInfo_ECAT_SubDevices = new List<ProjectNodeInfo_ECAT_SubDevice>();
        }

        public List<ProjectNodeInfo_ECAT_SubDevice> ProjectNodeInfo_ECAT_SubDevices { get; set; }
    }

    public class ProjectNodeInfo_ECAT_DeviceBase
    {
        /// <summary>
        /// Every list and sub-object is created here, so keys missing from a file leave empty lists
        /// and default objects rather than nulls. ProjectGroup is the exception, because null means
        /// the slave has no group.
        /// </summary>
        public ProjectNodeInfo_ECAT_DeviceBase()
        {
            this.ProjectInformation = new ProjectInformation();
            // Each port is built with its own letter. Because Port has no setter, this fixes the
            // letter for the life of the object.
            this.PortA = new ProjectPortEtherCAT(Port.A);
            this.PortB = new ProjectPortEtherCAT(Port.B);
            this.PortC = new ProjectPortEtherCAT(Port.C);
            this.PortD = new ProjectPortEtherCAT(Port.D);
            // Stays null unless the file or caller sets a group, so code reading ProjectGroup must
            // handle null.
            this.ProjectGroup = null;
            this.Slots = new List<ProjectEcatSlot>();
            this.ProjectOptions = new ProjectSlaveOptions();
            this.ProjectPdoMapping = new ProjectPdoMapping();
            this.ProjectInitCommands = new List<ProjectInitCommand>();
            this.ProjectParameters = new List<ProjectParameter>();
            this.ProjectDistributedClock = new ProjectDistributedClock();
            this.ProjectIoMapping = new List<ProjectIoMapping>();
        }

        /// <summary>
        /// [Deserialize & Serialize] ID表示EtherCAT從站，一旦這個設備被移除了，這個ID就不可用
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public ProjectInformation ProjectInformation { get; set; }

        /// <summary>
        /// [Serialize] 使用者顯示名稱
        /// </summary>
        public string UserDefinedName { get; set; }

        /// <summary>
        /// 1. Serialize
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [Serialize] Port A
        /// </summary>
        public ProjectPortEtherCAT PortA { get; set; }

        /// <summary>
        /// [Serialize] Port B
        /// </summary>
        public ProjectPortEtherCAT PortB { get; set; }

        /// <summary>
        /// [Serialize] Port C
        /// </summary>
        public ProjectPortEtherCAT PortC { get; set; }

        /// <summary>
        /// [Serialize] Port D
        /// </summary>
        public ProjectPortEtherCAT PortD { get; set; }

        /// <summary>
        /// [Serialize] Null表示沒有群組功能
        /// </summary>
        public ProjectGroup ProjectGroup { get; set; }

        /// <summary>
        /// [Serialize] Slot槽口設定
        /// </summary>
        public List<ProjectEcatSlot> Slots { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public ProjectSlaveOptions ProjectOptions { get; set; }

        /// <summary>
        /// [Serialize] PDO設定
        /// </summary>
        public ProjectPdoMapping ProjectPdoMapping { get; set; }

        /// <summary>
        /// [Serialize] 啟動指令集
        /// </summary>
        public List<ProjectInitCommand> ProjectInitCommands { get; set; }

        /// <summary>
        /// [Serialize] 透過SDO設定的參數清單
        /// </summary>
        public List<ProjectParameter> ProjectParameters { get; set; }

        /// <summary>
        /// [Serialize] 高頻訊號同步功能項目
        /// </summary>
        public ProjectDistributedClock ProjectDistributedClock { get; set; }

        public List<ProjectIoMapping> ProjectIoMapping { get; set; }
    }

    public class ProjectNodeInfo_ECAT_Master
    {
        /// <summary>
        /// The master has only port B. Its other members start at their defaults, and Id and
        /// ModuleId start as Guid.Empty.
        /// </summary>
        public ProjectNodeInfo_ECAT_Master()
        {
            this.PortB = new ProjectPortEtherCAT(Port.B);
        }

        /// <summary>
        /// [Deserialize & Serialize] ID表示EtherCAT主站
        /// 在專案轉換為靜態或動態的功能碼中:使用"Master_in_Handle"和"Master_out_Handle"
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] EtherCAT Master module id
        /// </summary>
        public Guid ModuleId { get; set; }

        /// <summary>
        /// [Deserialize & Serialize] 使用者顯示名稱
        /// </summary>
        public string UserDefinedName { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// [Serialize] EtherCAT master cycle time
        /// </summary>
        public CycleTime SyncCycleTime { get; set; }

        /// <summary>
        /// [Serialize] 禁用所有EtherCAT從站(透過連結ID: ERR10及ERR60)
        /// </summary>
        public bool IsDisableAllSlaves { get; set; }

        /// <summary>
        /// [Serialize] 已經附加EtherCAT主站模組 , 包含主站名稱
        /// </summary>
        public bool IsMasterModuleExisted { get; set; }

        /// <summary>
        /// [Serialize] Port B
        /// </summary>
        public ProjectPortEtherCAT PortB { get; set; }
    }

    public class ProjectNodeInfo_ECAT_SubDevice : ProjectNodeInfo_ECAT_DeviceBase
    {
        public ProjectNodeInfo_ECAT_SubDevice()
        {
        }
    }

    public class ProjectParameter
    {
        public ProjectParameter()
        {
            // Created empty so that ArrayValue is never null after construction. The JSON stores
            // the uint keys as strings and parses them back into uint when read.
            this.ArrayValue = new Dictionary<uint, string>();
        }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public uint Index { get; set; }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public uint SubIndex { get; set; }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public int IsEnabled { get; set; }

        public int SlotIndex { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public Dictionary<uint, string> ArrayValue { get; set; }
    }

    public class ProjectPortEtherCAT
    {
        /// <summary>
        /// Port is get-only, so it can be given only through this constructor. The device and
        /// master constructors use this overload to fix each port to its letter.
        /// </summary>
        public ProjectPortEtherCAT(Port port)
        {
            this.Port = port;
            this.PhysicsType = PhysicsType.NONE;
        }

        /// <summary>
        /// Parameterless constructor for the JSON reader. Port keeps the enum's default value here,
        /// and PhysicsType is not set to NONE.
        /// </summary>
        public ProjectPortEtherCAT()
        {
        }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public PhysicsType PhysicsType { get; set; }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public Port Port { get; }

        /// <summary>
        /// [Deserialize & Serialize]
        /// </summary>
        public int PortNo { get => (int)this.Port; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        public ProjectConnectTo ConnectTo { get; set; }
    }

    /// <summary>
    /// Every option below is written under a one-letter JSON key set by JsonProperty, not under its
    /// C# name. A property can be renamed without changing the file format. Changing or reusing a
    /// letter breaks reading of files already saved, so new options need a letter not yet taken.
    /// </summary>
    public class ProjectSlaveOptions
    {
        /// <summary>
        /// The constructor sets nothing, so a new instance has every flag false and every number 0.
        /// The default timeouts named in the comments below are not applied here.
        /// </summary>
        public ProjectSlaveOptions()
        {
        }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("A")]
        public bool StartupChecking_CheckVendorId { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("B")]
        public bool StartupChecking_CheckProductCode { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("C")]
        public ProjectRevisionNumberCheckType StartupChecking_CheckRevisionNumber { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("D")]
        public bool StartupChecking_CheckSerialNumber { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("E")]
        public bool IdentificationChecking_CheckIdentifiation { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("F")]
        public uint IdentificationChecking_CheckIdentifiationValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("G")]
        public bool ProcessDataMode_DisableLrw { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("H")]
        public bool OverwriteWatchdog_SetMultiplier { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("I")]
        public bool OverwriteWatchdog_SetPdiWatchdog { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("J")]
        public bool OverwriteWatchdog_SetSmWatchdog { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("K")]
        public uint OverwriteWatchdog_SetMultiplierValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("L")]
        public uint OverwriteWatchdog_SetPdiWatchdogValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("M")]
        public uint OverwriteWatchdog_SetSmWatchdogValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("N")]
        public bool DistributedClocks_PotentialReferenceClock { get; set; }

        /// <summary>
        /// [Serialize] SDO存取不允許逾時時間: 預設值100ms
        /// </summary>
        [JsonProperty("O")]
        public int Timeouts_SdoAccess { get; set; }

        /// <summary>
        /// [Serialize] 啟動時間: INIT->PRE-OP is limited to this value : 預設值3000ms
        /// </summary>
        [JsonProperty("P")]
        public int Timeouts_InitToPreOp { get; set; }

        /// <summary>
        /// [Serialize] PRE-OP -> SAFE-OP及SAFE-OP -> OP不允許轉換的時間: 預設值10000ms
        /// </summary>
        [JsonProperty("Q")]
        public int Timeouts_PreOpToSafeOp_SafeOpToOp { get; set; }

        /// <summary>
        /// [Serialize] 回到Init不允許轉換時間: 預設值5000ms
        /// </summary>
        [JsonProperty("R")]
        public int Timeouts_BackToPreOp_Init { get; set; }

        /// <summary>
        /// [Serialize] OP->SAFE-OP不允許轉換時間:預設值200ms
        /// </summary>
        [JsonProperty("S")]
        public int Timeouts_OpToSafeOp { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("T")]
        public bool OverwriteMailboxSize_OutputSize { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("U")]
        public bool OverwriteMailboxSize_InputSize { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("V")]
        public uint OverwriteMailboxSize_OutputSizeValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("W")]
        public uint OverwriteMailboxSize_InputSizeValue { get; set; }

        /// <summary>
        /// [Serialize]
        /// </summary>
        [JsonProperty("X")]
        public ProjectMailboxMode MailboxMode { get; set; }

        /// <summary>
        /// [Serialize] Cyclic polling interval(in milliseconds) when ASDA_A3 communication failed(in communication mailboxMode)
        /// </summary>
        [JsonProperty("Y")]
        public uint MailboxMode_CyclicPollingInterval { get; set; }
    }
}
