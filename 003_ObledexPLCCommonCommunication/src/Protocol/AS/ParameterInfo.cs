/*
 * One parameter block holding a begin address, area code, word count, data words, an Id, and a
 * download flag that starts false.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class ParameterInfo
    {
        public ParameterInfo()
        {
            DataList       = new List<ushort>();
            IsDownload     = false;
        }

        public uint   BeginAddr            { get; set; }
        public ushort AreaCode             { get; set; }
        /// <summary>
        /// WordCount is set independently. Nothing here derives it from DataList, which starts
        /// empty.
        /// </summary>
        public ushort WordCount            { get; set; }
        public List<ushort> DataList       { get; set; }
        public bool IsDownload             { get; set; }

        public int Id
        {
            get;
            set;
        }
    }
}
