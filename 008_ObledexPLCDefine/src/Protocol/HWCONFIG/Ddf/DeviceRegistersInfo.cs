/*
 * Maps Modbus-style function codes and addresses to the register types a device exposes, and picks
 * the function code a master sends to a slave for one data-exchange row. Each instance holds a
 * fixed device type and a read-only table from register type to RegisterInfo, both set once
 * through a derived class's constructor. GetRegisterType turns a function code into a coil or
 * register class and then searches that table's address intervals. GetFunctionCodeSendToSlave
 * combines the master and slave device types, the row direction and the quantity, and uses
 * GetMapAddressRange to confirm the class of the remote register type.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    using Obledex.PLC.Define.Enum;
    using Obledex.PLC.ProjectFile.V0007;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract class DeviceRegistersInfo
    {
        protected DeviceRegistersInfo(DeviceType deviceType, IReadOnlyDictionary<RegisterType, RegisterInfo> registersInfo)
        {
            this.DeviceType = deviceType;
            this.RegistersInfo = registersInfo;
        }

        /// <summary>
        /// Resolves which register type owns an address. The function code fixes the class, then
        /// entries of that class are scanned, and the first whose interval contains the address
        /// (bounds inclusive) wins. For example, code 3 gives Register, and address 100 then
        /// matches a Register entry with an interval from 0 to 999. An unknown code, a table with
        /// no entry of that class, or an address outside every interval throws ArgumentException.
        /// </summary>
        public virtual RegisterType GetRegisterType(ushort functionCode, uint address, ushort addrType, bool isRead)
        {
            RegisterClass registerClass;
            switch (functionCode)
            {
                // Standard Modbus bit-access codes plus three extended codes, all treated as coil
                // accesses.
                case 1:
                case 2:
                case 5:
                case 15:
                case 0x4201:
                case 0x4203:
                case 0x420e:
                    registerClass = RegisterClass.Coil;
                    break;

                // Word-access codes, including 23 (read/write multiple registers), plus three
                // extended codes, all treated as register accesses.
                case 3:
                case 4:
                case 6:
                case 0x10:
                case 0x17:
                case 0x4202:
                case 0x4204:
                case 0x420d:
                    registerClass = RegisterClass.Register;
                    break;

                default:
                    throw new ArgumentException();
            }
            var registerTypeFilters = from x in RegistersInfo
                                      where x.Value.RegisterClass == registerClass
                                      select x;
            if ((registerTypeFilters == null) || (registerTypeFilters.Count() < 1))
            {
                throw new ArgumentException();
            }
            // Scan order is the dictionary's enumeration order, so where intervals of two entries
            // overlap, the first one enumerated wins.
            foreach (var entry in registerTypeFilters)
            {
                if (entry.Value.Intervals.FirstOrDefault(x => (x.Max.ModbusAddress >= address) && (x.Min.ModbusAddress <= address)) != null)
                {
                    return entry.Key;
                }
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Returns a deferred LINQ query, so each enumeration re-filters RegistersInfo by class;
        /// callers here only test membership with Any.
        /// </summary>
        public IEnumerable<KeyValuePair<RegisterType, RegisterInfo>> GetMapAddressRange(RegisterClass register)
        {
            var registerFilter = from x in RegistersInfo
                                 where x.Value.RegisterClass == register
                                 select x;
            return registerFilter;
        }

        /// <summary>
        /// Write rows yield Modbus read codes (1 to 4) or an extended code, and other rows yield
        /// write codes (15, 16) or an extended code. A synchronous row gives 23 unless an extended
        /// code applies. Throws ArgumentException if remoteRegisterType is not in this device's
        /// table.
        /// </summary>
        public virtual ushort GetFunctionCodeSendToSlave(DeviceType masterDeviceType, bool isSyncReadWrite, RegisterType remoteRegisterType, DataExchangeInfoRowTypeOptions rowType, uint modbusAddress, uint remoteAddressInteger, uint quantity)
        {
            System.Diagnostics.Debug.Assert(this.DeviceType != 0, "This method should be overridden in DeviceRegisterInfoModbus");
            if (!RegistersInfo.ContainsKey(remoteRegisterType))
            {
                throw new ArgumentException("remoteRegisterType");
            }

            // EtherNetIP is listed as a TCP-emulating master and also has its own flag, so either
            // flag sends it down the same branch.
            bool bIsMasterRtuEmu = (masterDeviceType == DeviceType.OpenCoreTakaoka) || (masterDeviceType == DeviceType.SoftSerialRTU) || (masterDeviceType == DeviceType.OpenCoreRTU) || (masterDeviceType == DeviceType.SoftwareModbus);
            bool bIsMasterTcpEmu = (masterDeviceType == DeviceType.OpenCoreEth) || (masterDeviceType == DeviceType.SoftEth) || (masterDeviceType == DeviceType.EasySoftEth) || (masterDeviceType == DeviceType.EasySoftIP) || (masterDeviceType == DeviceType.VirtualEth) || (masterDeviceType == DeviceType.EtherNetIP);
            bool bIsMasterEtherNetIP = masterDeviceType == DeviceType.EtherNetIP;
            bool bIsMasterDVPEH = masterDeviceType == DeviceType.DVPEH;

            // The slave side is this instance's own DeviceType; Tmm001 counts as a slave here but
            // appears in neither master list.
            bool bIsSlave = false;
            if (DeviceType == DeviceType.OpenCoreTakaoka
                || DeviceType == DeviceType.SoftSerialRTU
                || DeviceType == DeviceType.OpenCoreRTU
                || DeviceType == DeviceType.SoftwareModbus
                || DeviceType == DeviceType.OpenCoreEth
                || DeviceType == DeviceType.SoftEth
                || DeviceType == DeviceType.EasySoftEth
                || DeviceType == DeviceType.EasySoftIP
                || DeviceType == DeviceType.VirtualEth
                || DeviceType == DeviceType.Tmm001
                || DeviceType == DeviceType.EtherNetIP)
            {
                bIsSlave = true;
            }

            bool bIsSlaveDVPEH = DeviceType == DeviceType.DVPEH;
            bool bIsSlaveModbusTcpMaster = DeviceType == DeviceType.ModbusTcpMaster;

            // Extended codes apply when a TCP-emulating, EtherNetIP or DVPEH master talks to an
            // emulator or DVPEH slave, or moves more than 1600 items. They also apply when an
            // RTU-emulating master talks to an emulator or ModbusTcpMaster slave. Example: master
            // SoftEth, slave DVPEH, quantity 10 gives true.
            bool bUseExtendedCode = false;
            if ((bIsMasterTcpEmu || bIsMasterEtherNetIP || bIsMasterDVPEH)
                && (bIsSlave || bIsSlaveDVPEH || quantity > 1600)
                )
                bUseExtendedCode = true;
            else if (bIsMasterRtuEmu && (bIsSlave || bIsSlaveModbusTcpMaster))
                bUseExtendedCode = true;

            var registerInfo = RegistersInfo[remoteRegisterType];
            var registerClass = registerInfo.RegisterClass;
            if (rowType == DataExchangeInfoRowTypeOptions.Write)
            {
                if (bUseExtendedCode)
                {
                    // RTU-emulating masters ignore isSyncReadWrite and use one extended code per
                    // class. If the class is neither Coil nor Register, control falls through to
                    // the standard codes below.
                    if (bIsMasterRtuEmu)
                    {
                        if (registerClass == RegisterClass.Coil)
                            return 0x4201;
                        else if (registerClass == RegisterClass.Register)
                            return 0x4202;
                    }
                    else // Non-RtuEmu Master format
                    {
                        // Continuing the SoftEth to DVPEH example, a non-synchronous Write row on
                        // a Register type returns 0x4202.
                        if (registerClass == RegisterClass.Coil && isSyncReadWrite)
                            return 0x420e;
                        else if (registerClass == RegisterClass.Coil && !isSyncReadWrite)
                            return 0x4201;
                        else if (registerClass == RegisterClass.Register && isSyncReadWrite)
                            return 0x420d;
                        else if (registerClass == RegisterClass.Register && !isSyncReadWrite)
                            return 0x4202;
                    }
                }

                // Checked before writability, so a synchronous row returns 23 even for a type the
                // master cannot write.
                if (isSyncReadWrite)
                {
                    System.Diagnostics.Debug.Assert(registerClass == RegisterClass.Register, $"Modbus protocol only supports synchronous read/write for registers");
                    return 23;
                }

                // Types the master cannot write map to read codes 4 (input registers) and 2
                // (discrete inputs). Writable ones fall through to 3 or 1.
                if (!registerInfo.CanBeWrittenByMaster)
                {
                    if (registerClass == RegisterClass.Register)
                        return 4;
                    else if (registerClass == RegisterClass.Coil)
                        return 2;
                    else
                        throw new ArgumentException($"Unknown RegisterClass {registerClass}");
                }

                // Looks up the class of remoteRegisterType again through GetMapAddressRange.
                // Because the key was already checked, the throw below is reached only for a class
                // that is neither Register nor Coil.
                if (this.GetMapAddressRange(RegisterClass.Register).Any(x => x.Key == remoteRegisterType))
                    return 3;
                else if (this.GetMapAddressRange(RegisterClass.Coil).Any(x => x.Key == remoteRegisterType))
                    return 1;

                throw new ArgumentException("remoteRegisterType");
            }

            // Non-write rows use 0x4203 and 0x4204 in place of 0x4201 and 0x4202; the synchronous
            // extended codes match those for writes.
            if (bUseExtendedCode)
            {
                if (bIsMasterRtuEmu)
                {
                    if (registerClass == RegisterClass.Coil)
                        return 0x4203;
                    else if (registerClass == RegisterClass.Register)
                        return 0x4204;
                }
                else // Non-RtuEmu Master format
                {
                    if (registerClass == RegisterClass.Coil && isSyncReadWrite)
                        return 0x420e;
                    else if (registerClass == RegisterClass.Coil && !isSyncReadWrite)
                        return 0x4203;
                    else if (registerClass == RegisterClass.Register && isSyncReadWrite)
                        return 0x420d;
                    else if (registerClass == RegisterClass.Register && !isSyncReadWrite)
                        return 0x4204;
                }
            }

            if (isSyncReadWrite)
            {
                System.Diagnostics.Debug.Assert(registerClass == RegisterClass.Register, $"Modbus protocol only supports synchronous read/write for registers");
                return 23;
            }

            // Standard path: 16 writes multiple registers and 15 writes multiple coils, chosen by
            // the class of remoteRegisterType.
            if (this.GetMapAddressRange(RegisterClass.Register).Any(x => x.Key == remoteRegisterType))
                return 16;
            else if (this.GetMapAddressRange(RegisterClass.Coil).Any(x => x.Key == remoteRegisterType))
                return 15;

            throw new ArgumentException("remoteRegisterType");
        }

        /// <summary>
        /// Device type this table describes; the slave-side checks in GetFunctionCodeSendToSlave
        /// compare against it.
        /// </summary>
        public DeviceType DeviceType { get; }

        /// <summary>
        /// GetRegisterType and GetMapAddressRange only read this table.
        /// </summary>
        public IReadOnlyDictionary<RegisterType, RegisterInfo> RegistersInfo { get; }
    }
}
