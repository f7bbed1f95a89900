/*
 * Holds an IP address string and a port, raising a property change through the PropertyObservable
 * base whenever either is set. DisplayName joins them as "address:port". Its setter parses that
 * form back, checking both address and port, and falls back to an empty address with port 0. The
 * single-string constructor splits the same form without checking the address and falls back to
 * port 502. Equality and hashing both use the two values.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Obledex.PLC.Common.Utility
{
    public class IpAddressInfo : PropertyObservable
    {
        private string _ipAddress;
        private int _port;

        public IpAddressInfo()
        {
            IpAddress = string.Empty;
            Port = 502;
        }

        public IpAddressInfo(string ipAddress, int port)
        {
            IpAddress = ipAddress;
            Port = port;
        }

        public IpAddressInfo(string ipAddresswithPort)
        {
            var parsedIpAddresswithPort = ipAddresswithPort.Split(':');
            IpAddress = parsedIpAddresswithPort[0];

            int port = 0;
            var result = parsedIpAddresswithPort.Length > 1 && int.TryParse(parsedIpAddresswithPort[1], out port);
            if (result)
            {
                Port = port;
            }
            else
            {
                Debug.Fail("IpAddressInfo ipAddresswithPort==> port is null!!");
                Port = 502;
            }
        }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                _ipAddress = value;
                OnPropertyChanged(nameof(IpAddress));
            }
        }

        public int Port
        {
            get => _port;
            set
            {
                _port = value;
                OnPropertyChanged(nameof(Port));
            }
        }

        public string DisplayName
        {
            get
            {
                // Without an address there is no display text, whatever the port.
                if (string.IsNullOrWhiteSpace(IpAddress)) return string.Empty;

                return IpAddress + ":" + Port.ToString();

            }
            set
            {
                if (string.IsNullOrWhiteSpace(value)) SetDefault();
                else ParseDisplayName(value);

                // The property setters called above raise IpAddress and Port changes first;
                // DisplayName's own change is raised last.
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        public override int GetHashCode()
        {
            // The hash comes from the same values that Equals compares.
            unchecked
            {
                return ((IpAddress?.GetHashCode() ?? 0) * 397) ^ Port;
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as IpAddressInfo;
            if (other == null)
                return false;

            return (this.IpAddress == other.IpAddress) && (this.Port == other.Port);
        }

        private void ParseDisplayName(string str)
        {
            var parts = str.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            if (parts.Count != 2)
            {
                SetDefault(); return;
            }

            var result = DataConvert.IsValidateIp(parts[0]);
            // Both checks must pass; a bad address or a non-numeric port resets both values rather
            // than keeping the old ones.
            result &= int.TryParse(parts[1], out var port);

            if (!result)
            {
                SetDefault();
            }
            else
            {
                IpAddress = parts[0];
                Port = port;
            }
        }

        private void SetDefault()
        {
            IpAddress = string.Empty;
            Port = 0;
        }
    }
}
