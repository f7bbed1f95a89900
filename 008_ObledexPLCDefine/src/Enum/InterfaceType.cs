/*
 * Enumerates the kinds of device interface, each tagged with a PrimaryKeyword string and given a
 * fixed numeric value from 0 to 6.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;

namespace Obledex.PLC.Define.Enum
{
    public enum InterfaceType
    {
        [PrimaryKeyword("COM")] COM = 0,

        [PrimaryKeyword("Ethernet")] Ethernet = 1,

        [PrimaryKeyword("MII")] MII = 2,

        [PrimaryKeyword("USB")] USB = 3,

        [PrimaryKeyword("CAN")] CAN = 4,

        [PrimaryKeyword("FunctionCardSlot")] FunctionCardSlot = 5,

        /// <summary>
        /// The keyword keeps the hyphen, which the identifier IO_Link cannot contain.
        /// </summary>
        [PrimaryKeyword("IO-Link")] IO_Link = 6
    }
}
