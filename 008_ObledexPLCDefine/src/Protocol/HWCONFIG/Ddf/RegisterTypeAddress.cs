/*
 * Pairs one address with the register description it belongs to, the device type and a matched
 * interval, and produces range checks and display text from them. All four values are fixed at
 * construction.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.ProjectFile.V0007;
    using System;

    public sealed class RegisterTypeAddress
    {
        public RegisterTypeAddress(DeviceType deviceType, RegisterInfo registerInfo, AddressInfo valueInfo, AddressInterval matchInterval)
        {
            this.DeviceType = deviceType;
            this.RegisterInfo = registerInfo;
            this.Value = valueInfo;
            this.MatchInterval = matchInterval;
        }

        /// <summary>
        /// True when the Modbus address lies inside any interval of RegisterInfo, bounds inclusive;
        /// MatchInterval is not consulted.
        /// </summary>
        public bool IsValueInRange()
        {
            foreach (var interval in this.RegisterInfo.Intervals)
            {
                if ((this.Value.ModbusAddress >= interval.Min.ModbusAddress) && (this.Value.ModbusAddress <= interval.Max.ModbusAddress))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With hasDescription false, returns the short register name; otherwise returns the
        /// display name of the register type.
        /// </summary>
        public string GetRegisterType(bool hasDescription = true)
        {
            return (!hasDescription ? this.RegisterInfo.RegisterNameAbbr : this.RegisterInfo.Type.GetDisplayName());
        }

        public string GetShowAddress()
        {
            System.Diagnostics.Debug.Assert(this.DeviceType != 0, "Modbus 的 6 digit 的 DataUnit 會隨著 function code 或 address 變化，不能直接呼叫這個 function");

            // Builds the text from the integer and decimal parts of Value rather than from its
            // Modbus address, passing 1 as the last argument.
            return this.RegisterInfo.GetDeviceAddressDescription(this.Value.Integer, this.Value.Decimal, 1);
        }

        public RegisterInfo RegisterInfo { get; }

        public DeviceType DeviceType { get; }

        public AddressInfo Value { get; }

        public AddressInterval MatchInterval { get; }
    }
}
