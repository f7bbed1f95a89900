/*
 * Defines the local parity options and the extension methods that convert the local Parity and
 * StopBits enums to and from their System.IO.Ports counterparts. Each conversion maps member by
 * member in a switch rather than casting. Any value not named in the switch, such as an
 * out-of-range integer cast to the enum, throws NotImplementedException. The Display attributes
 * give each member a short display name.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.ConnectorSource.UartOption
{
    // Local copy of System.IO.Ports.Parity, to avoid directly dependency on the System.IO.Ports.dll
    public enum Parity
    {
        /// <summary>
        /// The numeric values match System.IO.Ports.Parity, but the conversions below do not depend
        /// on that.
        /// </summary>
        [Display(Name = "n")]
        None  = 0,
        [Display(Name = "o")]
        Odd   = 1,
        [Display(Name = "e")]
        Even  = 2,
        [Display(Name = "m")]
        Mark  = 3,
        [Display(Name = "s")]
        Space = 4
    }

    public static class Extension
    {
        /// <summary>
        /// Used by UartConnectorSource.GenerateConnector before parity is handed to the serial
        /// factory.
        /// </summary>
        public static System.IO.Ports.Parity ToSystem_IO_Parity( this Parity parity )
        {
            switch( parity )
            {
                case Parity.None:
                    return System.IO.Ports.Parity.None;
                case Parity.Odd:
                    return System.IO.Ports.Parity.Odd;
                case Parity.Even:
                    return System.IO.Ports.Parity.Even;
                case Parity.Mark:
                    return System.IO.Ports.Parity.Mark;
                case Parity.Space:
                    return System.IO.Ports.Parity.Space;
                default:
                    throw new System.NotImplementedException( );
            }
        }
        /// <summary>
        /// Reverse mapping; for example, System.IO.Ports.Parity.Even becomes Parity.Even.
        /// </summary>
        public static Parity ToUartOption_Parity( this System.IO.Ports.Parity parity )
        {
            switch( parity )
            {
                case System.IO.Ports.Parity.None:
                    return Parity.None;
                case System.IO.Ports.Parity.Odd:
                    return Parity.Odd;
                case System.IO.Ports.Parity.Even:
                    return Parity.Even;
                case System.IO.Ports.Parity.Mark:
                    return Parity.Mark;
                case System.IO.Ports.Parity.Space:
                    return Parity.Space;
                default:
                    throw new System.NotImplementedException( );
            }
        }

        /// <summary>
        /// Stop bits follow the same pattern, with each member, including None and OnePointFive,
        /// mapped by name.
        /// </summary>
        public static System.IO.Ports.StopBits ToSystem_IO_StopBits( this StopBits stopBits )
        {
            switch( stopBits )
            {
                case StopBits.None:
                    return System.IO.Ports.StopBits.None;
                case StopBits.One:
                    return System.IO.Ports.StopBits.One;
                case StopBits.Two:
                    return System.IO.Ports.StopBits.Two;
                case StopBits.OnePointFive:
                    return System.IO.Ports.StopBits.OnePointFive;
                default:
                    throw new System.NotImplementedException( );
            }
        }

        public static StopBits ToUartOption_StopBits( this System.IO.Ports.StopBits stopBits )
        {
            switch( stopBits )
            {
                case System.IO.Ports.StopBits.None:
                    return StopBits.None;
                case System.IO.Ports.StopBits.One:
                    return StopBits.One;
                case System.IO.Ports.StopBits.Two:
                    return StopBits.Two;
                case System.IO.Ports.StopBits.OnePointFive:
                    return StopBits.OnePointFive;
                default:
                    throw new System.NotImplementedException( );
            }
        }
    }
}
