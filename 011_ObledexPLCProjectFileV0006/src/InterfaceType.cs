/*
 * Seven interface kinds numbered 0 to 6, each tagged with a PrimaryKeyword equal to its name. The
 * exception is IO_Link, whose keyword keeps the hyphen as IO-Link.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum InterfaceType
    {
        [PrimaryKeyword("COM")]
        COM,

        [PrimaryKeyword("Ethernet")]
        Ethernet,

        [PrimaryKeyword("MII")]
        MII,

        [PrimaryKeyword("USB")]
        USB,

        [PrimaryKeyword("CAN")]
        CAN,

        [PrimaryKeyword("FunctionCardSlot")]
        FunctionCardSlot,

        [PrimaryKeyword("IO-Link")]
        IO_Link
    }
}
