/*
 * Models communication ports: an abstract base holds an Id that starts at -1 and a protocol type
 * that only subclasses can set. The sealed EtherNet/IP port adds address settings stored as 32-bit
 * unsigned values. Both of its constructors fill the same defaults, and the second one takes the
 * IP address from the caller. Changing IpAddress to a different value raises the
 * PortChangedIpAddress callback with the port, its Id and the new address.
 */
using System;

namespace Obledex.PLC.Define
{
    public abstract class PortBase 
    {
        public PortBase()
        {
            Id = -1;
        }

        public int Id { get; set; }

        public Obledex.PLC.ProjectFile.V0006.ProtocolType ProtocolType { get; protected set; }
    }
    public sealed class PortEtherNetIp : PortBase
    {
        public PortEtherNetIp()
        {
            ProtocolType = Obledex.PLC.ProjectFile.V0006.ProtocolType.EtherNetIp;
            IpMode = 1;
            IpAddress = 0xC0A80001;
            SubnetMask = 0xFFFFFF00;
            GatewayAddress = 0xC0A80101;
            HostName = string.Empty;
        }

        /// <summary>
        /// The delegate field is still null here, so setting IpAddress raises nothing, and passing
        /// 0 leaves the field at its default without entering the change branch.
        /// </summary>
        public PortEtherNetIp(uint ip)
        {
            ProtocolType = Obledex.PLC.ProjectFile.V0006.ProtocolType.EtherNetIp;
            IpMode = 1;
            IpAddress = ip;
            SubnetMask = 0xFFFFFF00;
            GatewayAddress = 0xC0A80101;
            HostName = string.Empty;
        }

        public uint IpMode { get; set; }

        private uint _ipAddress;

        public uint IpAddress
        {
            get => _ipAddress;
            set
            {
                // Only a real change notifies: setting the same value twice fires once, and the
                // callback runs after the new address is stored.
                if (_ipAddress != value)
                {
                    _ipAddress = value;
                    PortChangedIpAddress?.Invoke(this, Id, _ipAddress);
                }
            }
        }

        public uint SubnetMask { get; set; }

        public uint GatewayAddress { get; set; }

        public string HostName { get; set; }

        /// <summary>
        /// This is a public delegate field, so callers can combine handlers with += or replace all
        /// of them with =.
        /// </summary>
        public Action<PortEtherNetIp, int, uint> PortChangedIpAddress;
    }
}
