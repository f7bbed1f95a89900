/*
 * Holds a parameter data block: a parameter number, an 18-byte reserved area, header and data
 * checksums, and the list of parameter items.
 */
using System;
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsEcatParameterData
    {
        #region Constructors

        public AsEcatParameterData()
        {
            Reserve = new byte[18];
            // The list starts empty, so callers can add items without a null check.
            ParameterDataItemList = new List<AsEcatParameterDataItem>();
        }
        #endregion

        #region Public Properties 

        public ulong ParameterNumber { get; set; }
        public byte[] Reserve { get; set; }
        public UInt16 HeaderChecksum { get; set; }
        public UInt32 ParameterDataChecksum { get; set; }
        
        public List<AsEcatParameterDataItem> ParameterDataItemList { get; set; }

        #endregion
    }
}
