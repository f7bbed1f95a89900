using System.Collections.Generic;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// 通訊的基底類別
    /// </summary>
    public abstract class ModbusBase
    {
        /// <summary>
        /// Station address put into every request frame; every response check rejects a reply whose
        /// station byte differs from it.
        /// </summary>
        protected byte stationNumber;

        /// <summary>
        /// Neither startIndex, totalLength nor decodeBuffer is read by any method of this class;
        /// they are left to derived classes.
        /// </summary>
        protected int startIndex;
        protected int totalLength;

        protected byte[] decodeBuffer;
        /// <summary>修改一串WORD(Function Code 0x10) - Request Byte[]
        /// <para><see cref="ModbusLib.WriteWordsRequest{T}(byte, int, T[], out byte[])"/></para>
        /// <para>增加輸入資料型態byte[]</para>
        /// </summary>
        /// <param name="hexAddr">要修改HEX位置</param>
        /// <param name="buffer">要修改的資料</param>
        /// <param name="dataLength">修改的資料長度</param>
        /// <param name="resultByte">回傳的Request Byte[]</param>
        public virtual int WriteWordsRequest(int hexAddr, byte[] buffer, int dataLength, out byte[] resultByte)
        {
            // Every builder passes 0 as the last argument, so the frame is built from the start of
            // the output array. The int returned is passed back unchanged.
            return ModbusLib.WriteWordsRequest(stationNumber, hexAddr, buffer, dataLength, out resultByte, 0);
        }

        /// <summary>修改單一一個WORD(Function Code 0x06)  - Request Byte[]
        /// <para><see cref="ModbusLib.WriteOneWordRequest{T}(byte, int, T[], out byte[])"/></para>
        /// <para>增加輸入資料型態byte[]</para>
        /// </summary>
        /// <param name="hexAddr">要修改HEX位置</param>
        /// <param name="buffer">要修改的資料</param>
        /// <param name="resultByte">回傳的Request Byte[]</param>
        public virtual int WriteOneWordRequest(int hexAddr, byte[] buffer, out byte[] resultByte)
        {
            return ModbusLib.WriteOneWordRequest(stationNumber, hexAddr, buffer, out resultByte, 0);
        }

        /// <summary>讀取一串WORD(Function Code 0x03) - Request Byte[]
        /// <para><see cref="ModbusLib.ReadWordsRequest(byte, int, int, out byte[])"/></para>
        /// </summary>
        /// <param name="hexAddr">要讀取HEX位置</param>
        /// <param name="dataLength">要讀取的資料長度</param>
        /// <param name="resultByte">回傳的Request Byte[]</param>
        public virtual int ReadWordsRequest(int hexAddr, int dataLength, out byte[] resultByte)
        {
            // dataLength is handed to ModbusLib as given; no range or zero check happens here.
            return ModbusLib.ReadWordsRequest(stationNumber, hexAddr, dataLength, out resultByte, 0);
        }

        /// <summary>確認修改一串WORD(Function Code 0x10)的回應是否正確
        /// <para><see cref="ModbusLib.TryWriteWordsResponse(byte[], out byte, out short, out short, out byte, int)"/></para>
        /// </summary>
        /// <param name="responseBuffer">成功收到的回應</param>
        /// <param name="resultLength">成功收到的回應長度</param>
        /// <param name="address">回應的位址</param>
        /// <param name="dataLength">回應的長度</param>
        /// <param name="exceptionCode">錯誤碼</param>
        public virtual bool TryWriteWordsResponse(byte[] responseBuffer, int resultLength, out short address, out short dataLength, out byte exceptionCode)
        {
            // The station number is judged on its own after parsing, so a frame that parses fine
            // but comes from another station still returns false.
            byte recvStationNumber;
            // resultLength is not passed on; ModbusLib works on the whole responseBuffer, read
            // from offset 0.
            bool result = ModbusLib.TryWriteWordsResponse(responseBuffer, out recvStationNumber, out address, out dataLength, out exceptionCode, 0);
            // This check runs even when ModbusLib already returned false, so the result can only
            // ever be turned from true to false here, never the other way.
            if (recvStationNumber != this.stationNumber)
                result = false;

            // On a station mismatch address, dataLength and exceptionCode keep the values
            // ModbusLib parsed, so callers must check the return value before using them.
            return result;
        }

        /// <summary>確認修改單一個WORD(Function Code 0x06)的回應是否正確
        /// <para><see cref="ModbusLib.TryWriteOneWordResponse(byte[], out byte, out short, out short, out byte, int)"/></para>
        /// </summary>
        /// <param name="responseBuffer">成功收到的回應</param>
        /// <param name="resultLength">成功收到的回應長度</param>
        /// <param name="address">回應的位址</param>
        /// <param name="data">回應的資料量</param>
        /// <param name="exceptionCode">錯誤碼</param>
        public virtual bool TryWriteOneWordResponse(byte[] responseBuffer, int resultLength, out short address, out short data, out byte exceptionCode)
        {
            byte recvStationNumber;
            bool result = ModbusLib.TryWriteOneWordResponse(responseBuffer, out recvStationNumber, out address, out data, out exceptionCode, 0);
            if (recvStationNumber != this.stationNumber)
                result = false;

            return result;
        }

        /// <summary>確認讀取一串WORD(Function Code 0x03)的回應是否正確
        /// <para><see cref="ModbusLib.TryReadWordsResponse(byte[], out byte, out byte[], out int, out byte, int)"/></para>
        /// </summary>
        /// <param name="responseBuffer">成功收到的回應</param>
        /// <param name="responseLength">成功收到的回應長度</param>
        /// <param name="dataByte">回應的Data(Byte)</param>
        /// <param name="dataLength">回應的資料量</param>
        /// <param name="exceptionCode">錯誤碼</param>
        public virtual bool TryReadWordsResponse(byte[] responseBuffer, int responseLength, out byte[] dataByte, out int dataLength, out byte exceptionCode, bool skipChecksum = false)
        {
            byte recvStationNumber;
            // Neither responseLength nor skipChecksum is passed on, so setting skipChecksum has no
            // effect on this call.
            bool result = ModbusLib.TryReadWordsResponse(responseBuffer, out recvStationNumber, out dataByte, out dataLength, out exceptionCode, 0);
            if (recvStationNumber != this.stationNumber)
                result = false;

            return result;
        }

        /// <summary>讀取裝置資訊(Function Code 0x2B) - Request Byte[]
        /// <para><see cref="QipLib.ReadDeviceIdentifyRequest{T}(byte, QipLib.DeviceIdCode, QipLib.ObjectIdCode, out T[])"/></para>
        /// <para>增加輸入資料型態byte[]</para>
        /// <para>增加回傳資料型態byte[]</para>
        /// </summary>
        /// <param name="deviceId">裝置資訊</param>
        /// <param name="objectId">欲讀取物件的Object Id</param>
        /// <param name="resultByte">回傳的Request Byte[]</param>
        public virtual int ReadDeviceIdentifyRequest(QipLib.DeviceIdCode deviceId, QipLib.ObjectIdCode objectId, out byte[] resultByte)
        {
            // Like the Modbus builders, the device identify request is written from offset 0 and
            // stamped with this station number.
            return QipLib.ReadDeviceIdentifyRequest(stationNumber, deviceId, objectId, out resultByte, 0);
        }

        /// <summary>透傳命令(Function Code 0x63) - Request Byte[]
        /// <para><see cref="QipLib.ForwardCommandRequest(byte, byte[], out byte[])"/></para>
        /// </summary>
        /// <param name="forwardData">透傳命令內容</param>
        /// <param name="resultByte">回傳的Request Byte[]</param>
        public virtual int ForwardCommandRequest(byte[] forwardData, out byte[] resultByte)
        {
            // forwardData is passed through unchanged; this method adds only the station number
            // and the offset.
            return QipLib.ForwardCommandRequest(stationNumber, forwardData, out resultByte, 0);
        }

        /// <summary>讀取裝置狀態(Function Code 0x2C) - Request Byte[]
        /// </summary>
        public virtual int ReadDeviceStatusRequest(int hexAddr, int dataLength, out byte[] resultByte)
        {
            return QipLib.ReadDeviceStatusRequest(stationNumber, hexAddr, dataLength, out resultByte, 0);
        }

        /// <summary>確認讀取到裝置子資訊(Function Code 0x2B)的回應是否正確
        /// <para><see cref="QipLib.TryDeviceIdentifyResponse(byte[], out byte, ref Dictionary{string, string}, out bool, out int, out byte, int)"/></para>
        /// </summary>
        /// <param name="responseBuffer">成功收到的回應</param>
        /// <param name="responseLength">成功收到的回應長度</param>
        /// <param name="deviceResult">讀取到的資料</param>
        /// <param name="dataLength">回應的長度</param>
        /// <param name="done">是否讀取完畢</param>
        /// <param name="nextObjId">下個Object Id</param>
        /// <param name="exceptionCode">錯誤碼</param>
        public virtual bool TryDeviceIdentifyResponse(byte[] responseBuffer, int responseLength, ref Dictionary<string, string> deviceResult, out int dataLength, out bool done, out int nextObjId, out byte exceptionCode, bool skipChecksum = false)
        {
            byte recvStationNumber;
            // deviceResult is passed by ref so entries from one call remain for the next. When
            // done is false, the caller asks again starting at nextObjId. skipChecksum is not
            // passed on.
            bool result = QipLib.TryDeviceIdentifyResponse(responseBuffer, out recvStationNumber, ref deviceResult, out dataLength, out done, out nextObjId, out exceptionCode, 0);
            // A mismatched station makes the result false, but deviceResult may already hold
            // entries added by QipLib during this call.
            if (recvStationNumber != this.stationNumber)
                result = false;

            return result;
        }

        /// <summary>確認讀取到裝置狀態(Function Code 0x2C)的回應是否正確
        /// <para><see cref="QipLib.TryReadDeviceStatusResponse(byte[], out byte, out byte[], out int, out byte, int)"/></para>
        /// </summary>
        /// <param name="responseBuffer">成功收到的回應</param>
        /// <param name="responseLength">成功收到的回應長度</param>
        /// <param name="dataByte">回應的Data(Byte)</param>
        /// <param name="dataLength">回應的長度</param>
        /// <param name="exceptionCode">錯誤碼</param>
        public virtual bool TryReadDeviceStatusResponse(byte[] responseBuffer, int responseLength, out byte[] dataByte, out int dataLength, out byte exceptionCode, bool skipChecksum = false)
        {
            byte recvStationNumber;
            // responseLength and skipChecksum are not passed on; only the station match is checked
            // on top of QipLib's parse.
            bool result = QipLib.TryReadDeviceStatusResponse(responseBuffer, out recvStationNumber, out dataByte, out dataLength, out exceptionCode, 0);
            if (recvStationNumber != this.stationNumber)
                result = false;

            return result;
        }
    }
}
