/*
 * Kinds of parameter; Others is listed first, so it is the default zero value.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DdfParameterType
    {
        Others,
        RootCA,
        Certificate,
        PrivateKey,
    }
}
