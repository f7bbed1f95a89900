/*
 * Holds one block of register values: a data type, an IsInput flag, a word count and the values
 * themselves.
 */
using System.Collections.Generic;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesRegisterInfo
    {
        public AsSeriesRegisterInfo( )
        {
            ValueList = new List<ushort>();
        }

        public DataType   Type       { get; set; }
        public bool       IsInput    { get; set; }
        /// <summary>
        /// WordCount is stored separately. Nothing here keeps it equal to ValueList.Count.
        /// </summary>
        public ushort     WordCount  { get; set; }
        public List<ushort> ValueList  { get; set; }
    }
}
