using System.Collections.Generic;
using Obledex.Interface;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// Modbus RTU Mode 傳輸協定基本類別（與衍生類別分離，以降低複雜度；目前已包含 Encoder/Decoder 功能，暫沒有必要分離為另外兩個子類別。20150130）
    /// 父類別中無生命週期方法，以降低與子類別所實際需要的生命週期方法不符的機會。生命週期方法由子類別自行實作。
    /// </summary>
    public abstract class ModbusProtocolBase : IProtocol, ITxEncoder, IRxDecoder
    {
        /// <summary>
        /// 解構時自動呼叫 Dispose()，釋放記憶體
        /// </summary>
        ~ModbusProtocolBase()
        {
            // The finalizer only calls Dispose, which does no more than drop the decode buffer. An
            // explicit Dispose followed by finalization is harmless, because setting null twice
            // has no further effect.
            Dispose();
        }

        /// <summary>
        /// 釋放記憶體
        /// </summary>
        public virtual void Dispose()
        {
            // After Dispose, decodeBuffer is null, so a derived Decode that runs later must check
            // for null or recreate the buffer.
            decodeBuffer = null;
        }

        #region 欄位

        protected byte stationNumber;

        /// <summary>
        /// startIndex, totalLength and decodeBuffer together hold the state of a partly decoded
        /// frame across Decode calls. A derived class must reset all three together.
        /// </summary>
        protected int startIndex;    //目前解譯狀態之起始位置
        protected int totalLength;    //目前解譯狀態之資料移轉總長度
        protected byte[] decodeBuffer;   //累積解譯資料用的緩衝區
        #endregion   //欄位


        #region 型別
        /// <summary>
        /// 協定類型（有設置器的原因在於，多種協定共用同一個類別實體，例如：QipLib、ModbusLib 等 ModbusBase 的衍生類別，
        /// 所以無法在衍生類別中寫死。反之，父類別也無法寫死，所以設為 abstract，由協定實作層（例如衍生類別）實作）
        /// </summary>
        public abstract string Type { get; }
        #endregion


        #region 編碼(TxEncoder)相關
        /// <summary>
        /// //編碼、解碼訊框
        /// </summary>
        /// <param name="source">原始尚未編碼的訊框，ex: Modbus-ASCII 所需轉換的 Hex 訊框</param>
        /// <param name="destination">編碼後的訊框，ex: Modbus-ASCII 轉換後的字元(ascii)陣列訊框</param>
        /// <returns></returns>
        public abstract int Encode(byte[] source, out byte[] destination);
        #endregion

        #region 解碼(RxDecoder)相關
        /// <summary>
        /// Decode may be fed a frame in pieces. The fields above carry what has been received so
        /// far between calls.
        /// </summary>
        public abstract ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength, out int exceptionCode);

        #endregion

        #region 通用程式碼
        /// <summary>
        /// 站號，Modbus Read/Write Command 通用欄位
        /// </summary>
        public virtual int StationNumber
        {
            get { return stationNumber; }
            // The cast keeps only the low byte, so 256 becomes 0, 300 becomes 44 and -1 becomes
            // 255. The getter then returns the truncated value, not what was set.
            set { stationNumber = (byte)value; }
        }
        #endregion   //通用程式碼



        #region Modbus Function Code 03, 06, 16  (對應 ModbusLib)

        /// <summary>
        /// 置放寫入多個 Registers 的 Query 字元陣列 (對應 ModbusLib)
        /// </summary>
        /// <param name="hexAddr"></param>
        /// <param name="buffer"></param>
        /// <param name="dataLength"></param>
        /// <param name="resultByte"></param>
        public virtual int WriteWordsRequest(int hexAddr, byte[] buffer, int dataLength, out byte[] resultByte)
        {
            // Every request builder reads stationNumber at call time. Changing StationNumber
            // therefore affects all frames built afterwards.
            return ModbusLib.WriteWordsRequest(stationNumber, hexAddr, buffer, dataLength, out resultByte);
        }

        /// <summary>
        /// 置放寫一個 Input Registers程式碼 06 的 Query 字元陣列 (對應 ModbusLib Function Code 06)
        /// </summary>
        /// <param name="hexAddr"></param>
        /// <param name="buffer"></param>
        /// <param name="resultByte"></param>
        public virtual int WriteOneWordRequest(int hexAddr, byte[] buffer, out byte[] resultByte)
        {
            return ModbusLib.WriteOneWordRequest(stationNumber, hexAddr, buffer, out resultByte);
        }

        /// <summary>
        /// 置放讀取 Discrete Inputs, Internal Coils, 
        /// Holding Registers, Input Registers程式碼 03 的 Query 字元陣列 (對應 ModbusLib Function Code 03)
        /// </summary>
        /// <param name="hexAddr"></param>
        /// <param name="dataLength"></param>
        /// <param name="resultByte"></param>
        public virtual int ReadWordsRequest(int hexAddr, int dataLength, out byte[] resultByte)
        {
            return ModbusLib.ReadWordsRequest(stationNumber, hexAddr, dataLength, out resultByte);
        }

        /// <summary>
        /// 依照測試結果實現對應 IsOK(byte[] bufferResult, int byteRead, int length, byte address)
        /// 檢查 ModBus 寫入多個 Registers 回應資料完整性!
        /// </summary>
        /// <param name="responseBuffer"></param>
        /// <param name="resultLength"></param>
        /// <param name="address"></param>
        /// <param name="dataLength"></param>
        /// <param name="exceptionCode"></param>
        /// <returns></returns>
        public virtual bool TryWriteWordsResponse(byte[] responseBuffer, int resultLength, out short address, out short dataLength, out byte exceptionCode)
        {
            byte stationNo;
            bool rtnval = ModbusLib.TryWriteWordsResponse(responseBuffer, out stationNo, out address, out dataLength, out exceptionCode);
            // Station 255 acts as a wildcard, so a reply from any station is accepted. For any
            // other station, a reply with a different station number turns a successful parse into
            // false. The out values are still those the library parsed.
            if ((stationNo != stationNumber) && (stationNumber != 255)) rtnval = false;
            return rtnval;
        }

        /// <summary>
        /// 依照測試結果實現對應 IsOK(byte[] bufferResult, int byteRead, int length, byte address)
        /// 檢查 ModBus 讀取資料完整性!  (對應 Function Code 06)
        /// </summary>
        /// <param name="responseBuffer"></param>
        /// <param name="resultLength"></param>
        /// <param name="address"></param>
        /// <param name="data"></param>
        /// <param name="exceptionCode"></param>
        /// <returns></returns>
        public virtual bool TryWriteOneWordResponse(byte[] responseBuffer, int resultLength, out short address, out short data, out byte exceptionCode)
        {
            byte stationNo;
            bool rtnval = ModbusLib.TryWriteOneWordResponse(responseBuffer, out stationNo, out address, out data, out exceptionCode);
            // Same station rule as the multi-register write: the parsed address and data are
            // returned even when the station check fails.
            if ((stationNo != stationNumber) && (stationNumber != 255)) rtnval = false;
            return rtnval;
        }

        /// <summary>
        /// 依照測試結果實現對應 IsOK(byte[] bufferResult, int byteRead, int length, byte address)
        /// 檢查 ModBus 讀取資料完整性!  (對應 Function Code 03)
        /// </summary>
        /// <param name="responseBuffer"></param>
        /// <param name="responseLength"></param>
        /// <param name="dataByte"></param>
        /// <param name="dataLength"></param>
        /// <param name="exceptionCode"></param>
        /// <param name="skipChecksum"></param>
        /// <returns></returns>
        public virtual bool TryReadWordsResponse(byte[] responseBuffer, int responseLength, out byte[] dataByte, out int dataLength, out byte exceptionCode, bool skipChecksum = false)
        {
            byte stationNo;
            bool rtnval = ModbusLib.TryReadWordsResponse(responseBuffer, out stationNo, out dataByte, out dataLength, out exceptionCode);
            // Same station rule: on a mismatch, dataByte and dataLength still hold the parsed
            // payload, so callers must test the return value before using them.
            if ((stationNo != stationNumber) && (stationNumber != 255)) rtnval = false;
            return rtnval;
        }
        #endregion  //Modbus 傳輸由 ModbusLib 提供訊框 


        #region 讀設備ID(43H)、寄存器狀態(65H)、轉送命令 (對應 QipLib)
        /// <summary>
        /// 依照測試結果實現對應 符合通訊規范 里的讀設備ID(0x43H)使用的查詢訊框
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="objectId"></param>
        /// <param name="resultByte"></param>
        /// <returns></returns>
        public virtual int ReadDeviceIdentifyRequest(QipLib.DeviceIdCode deviceId, QipLib.ObjectIdCode objectId, out byte[] resultByte)
        {
            return QipLib.ReadDeviceIdentifyRequest(stationNumber, deviceId, objectId, out resultByte);
        }

        /// <summary>
        /// 依照測試結果實現對應 符合通訊規范 里的轉送命令使用的查詢訊框
        /// </summary>
        /// <param name="forwardData"></param>
        /// <param name="resultByte"></param>
        /// <returns></returns>
        public virtual int ForwardCommandRequest(byte[] forwardData, out byte[] resultByte)
        {
            return QipLib.ForwardCommandRequest(stationNumber, forwardData, out resultByte);
        }

        /// <summary>
        /// 依照測試結果實現對應 符合通訊規范 里的讀寄存器狀態(0x65)使用的查詢訊框
        /// </summary>
        /// <param name="hexAddr"></param>
        /// <param name="dataLength"></param>
        /// <param name="resultByte"></param>
        /// <returns></returns>
        public virtual int ReadDeviceStatusRequest(int hexAddr, int dataLength, out byte[] resultByte)
        {
            return QipLib.ReadDeviceStatusRequest(stationNumber, hexAddr, dataLength, out resultByte);
        }

        /// <summary>
        /// 依照測試結果實現對應 IsOK(byte[] bufferResult, int byteRead, int length, byte address)
        /// 檢查觸摸屏讀取資料完整性!  (對應觸摸屏 Function Code 43H)
        /// </summary>
        /// <param name="responseBuffer"></param>
        /// <param name="responseLength"></param>
        /// <param name="deviceResult"></param>
        /// <param name="dataLength"></param>
        /// <param name="done"></param>
        /// <param name="nextObjId"></param>
        /// <param name="exceptionCode"></param>
        /// <param name="skipChecksum"></param>
        /// <returns></returns>
        public virtual bool TryDeviceIdentifyResponse(byte[] responseBuffer, int responseLength, ref Dictionary<string, string> deviceResult, out int dataLength, out bool done, out int nextObjId, out byte exceptionCode, bool skipChecksum = false)
        {
            byte stationNo;
            // deviceResult is passed by ref, so the library may fill or replace the caller's
            // dictionary. This happens even when the station check below then rejects the reply.
            bool rtnval = QipLib.TryDeviceIdentifyResponse(responseBuffer, out stationNo, ref deviceResult, out dataLength, out done, out nextObjId, out exceptionCode);
            if ((stationNo != stationNumber) && (stationNumber != 255)) rtnval = false;
            return rtnval;
        }

        /// <summary>
        /// 依照測試結果實現對應 IsOK(byte[] bufferResult, int byteRead, int length, byte address)
        /// 檢查觸摸屏寄存器狀態讀取資料完整性!  (對應觸摸屏 Function Code 65H)
        /// </summary>
        /// <param name="responseBuffer"></param>
        /// <param name="responseLength"></param>
        /// <param name="dataByte"></param>
        /// <param name="dataLength"></param>
        /// <param name="exceptionCode"></param>
        /// <returns></returns>
        public virtual bool TryReadDeviceStatusResponse(byte[] responseBuffer, int responseLength, out byte[] dataByte, out int dataLength, out byte exceptionCode, bool skipChecksum = false)
        {
            byte stationNo;
            bool rtnval = QipLib.TryReadDeviceStatusResponse(responseBuffer, out stationNo, out dataByte, out dataLength, out exceptionCode);
            // Same station rule as the other response checks, with 255 accepting any station.
            if ((stationNo != stationNumber) && (stationNumber != 255)) rtnval = false;
            return rtnval;
        }
        #endregion  //讀設備ID(43H)、寄存器狀態(65H)、轉送命令 傳輸由 QipLib 提供訊框 
    }
}
