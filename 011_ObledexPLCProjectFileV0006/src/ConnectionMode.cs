/*
 * Three connection modes numbered 0 to 2, with IOConn first and the default.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ConnectionMode
    {
        IOConn = 0,
        TagConn,
        TagNameDownloadConnectionPath
    }
}
