/*
 * Carries one SDO read or write as plain get/set properties: the node, object index and subindex,
 * operation length, area code, read/write flag, status byte and up to 64 bits of data.
 * GetBigEndianData turns Data into OperLen bytes for sending.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DVP
{
    using System;
    using System.Linq;

    /// <summary>
    /// SDO读写数据格式结构
    /// </summary>
    public class Dvp50McSdoReadWriteData
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        private byte _nodeId;

        /// <summary>
        /// 主索引
        /// </summary>
        private UInt16 _index;

        /// <summary>
        /// 子索引
        /// </summary>
        private byte _subIdx;

        /// <summary>
        /// 操作数据长度
        /// </summary>
        private byte _operLen;

        /// <summary>
        /// 读标志1  写0
        /// </summary>
        private bool _isRorW;

        /// <summary>
        /// 状态：0:正确       非0：错误
        /// </summary>
        private byte _state;

        /// <summary>
        /// 数据
        /// </summary>
        private UInt64 _data;

        /// <summary>
        /// 操作区域代码
        /// </summary>
        private UInt16 _parCode;

        /// <summary>
        /// 节点ID
        /// </summary>
        public byte NodeId
        {
            get => this._nodeId;
            set => this._nodeId = value;
        }

        /// <summary>
        /// 主索引
        /// </summary>
        public UInt16 ObjectIndex
        {
            get => this._index;
            set => this._index = value;
        }

        /// <summary>
        /// 子索引
        /// </summary>
        public byte ObjectSubindex
        {
            get => this._subIdx;
            set => this._subIdx = value;
        }

        /// <summary>
        /// 操作数据长度
        /// </summary>
        public byte OperLen
        {
            get => this._operLen;
            set => this._operLen = value;
        }

        /// <summary>
        /// 操作区域代码
        /// </summary>
        public UInt16 AreaCode
        {
            get => this._parCode;

            set => this._parCode = value;
        }

        /// <summary>
        /// 读取标志为1，写标志为0
        /// </summary>
        public bool IsRead
        {
            get => this._isRorW;
            set => this._isRorW = value;
        }

        /// <summary>
        /// 状态：0:正确，非0：错误
        /// </summary>
        public byte State
        {
            get => this._state;
            set => this._state = value;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public UInt64 Data
        {
            get => this._data;
            set => this._data = value;
        }

        /// <summary>
        /// Trims Data to OperLen bytes and orders them most significant first. On a little-endian
        /// host, Data = 0x11223344 with OperLen = 2 takes bytes 44 33 from the low end and reverses
        /// them to 33 44. OperLen 0 yields an empty array, and values above 8 yield all 8 bytes.
        /// </summary>
        public byte[] GetBigEndianData()
        {
            var data = this.Data;
            var operLen = this.OperLen;
            var isLittleEndian = BitConverter.IsLittleEndian;
            if (isLittleEndian)
            {
                return BitConverter.GetBytes(data).Take(operLen).Reverse().ToArray();
            }
            else
            {
                // On a big-endian host the native byte order is kept, and the first OperLen bytes
                // of it are taken.
                return BitConverter.GetBytes(data).Take(operLen).ToArray();
            }
        }
    }
}
