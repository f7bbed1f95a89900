/*
 * Describes one parameter entry, addressed by node ID, object index and subindex, with its data,
 * read/write command and status.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsEcatParameterDataItem
    {
        #region Constructors

        public AsEcatParameterDataItem()
        {
            // Only Reserve is preallocated, at 2 bytes; Data and ReturnData stay null until set.
            Reserve = new byte[2];
        }

        #endregion

        #region Public Properties 

        public uint NodeId { get; set; }
        public uint ObjectIndex { get; set; }
        public uint ObjectSubindex { get; set; }
        public byte[] Data { get; set; }
        public UInt16 BaseDataTypes { get; set; }
        public UInt16 ReadWriteCommand { get; set; }
        public UInt16 ReadWriteStatue { get; set; }
        public byte[] Reserve { get; set; }
        public byte[] ReturnData { get; set; }

        #endregion
    }
}
