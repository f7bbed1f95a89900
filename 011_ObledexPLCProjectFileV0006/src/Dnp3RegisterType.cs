/*
 * Lists 31 register and coil kinds, numbered 0 to 30 by position, with no attributes. Unknown is
 * 28 rather than the default, and Single_Coil_Hex and Single_Register_Hex come after it as 29 and
 * 30. So default(Dnp3RegisterType) is Coil_Hex.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum Dnp3RegisterType
    {
        Coil_Hex,
        Input_Coil_Hex,
        Register_Hex,
        Input_Register_Hex,
        Six_Digit,
        X,
        Y,
        M,
        D,
        X_Coil,
        X_Register,
        Y_Coil,
        Y_Register,
        M_Coil,
        SM_Coil,
        SR_Register,
        D_Coil,
        D_Register,
        S_Coil,
        T_Coil,
        T_Register,
        C_Coil,
        C_Register,
        HC_Coil,
        HC_Register,
        E_Register,
        L_Coil,
        L_Register,
        Unknown,
        Single_Coil_Hex,
        Single_Register_Hex
    }
}
