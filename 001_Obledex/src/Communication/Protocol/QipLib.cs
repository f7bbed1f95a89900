using System;
using System.Collections.Generic;
using System.Text;

namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// Builds and parses the QIP requests beyond plain Modbus: read device identification (0x2B,
    /// MEI 0x0E), forward command (0x63) and read device status (0x2C). Frames are laid out as in
    /// ModbusLib, from offset in the result array.
    /// </summary>
    public static class QipLib
    {
        public const byte DEVICE_IDENTIFY = 0x2B;
        public const byte MEI_DEVICE_IDENTIFY = 0x0E;
        public const byte READ_DEVICE_STATUS = 0x2C;
        public const byte FORWARD_COMMAND = 0x63;

        /// <summary>Read device id code: a category of objects streamed from the object asked, or one object.</summary>
        public enum DeviceIdCode : byte
        {
            ReadBasicInformation = 1,
            ReadRegularInformation = 2,
            ReadExtendedInformation = 3,
            ReadExtraInformation = 4
        }

        public enum ObjectIdCode : byte
        {
            VendorName = 0x00,
            ProductCode = 0x01,
            MajorMinorRevision = 0x02,
            VendorUrl = 0x03,
            ProductName = 0x04,
            ModelName = 0x05,
            UserApplicationName = 0x06,
            MAC = 0x80
        }

        public static int ReadDeviceIdentifyRequest(byte stationNumber, DeviceIdCode deviceId, ObjectIdCode objectId, out byte[] resultByte, int offset = 0)
        {
            resultByte = new byte[offset + 5];
            resultByte[offset] = stationNumber;
            resultByte[offset + 1] = DEVICE_IDENTIFY;
            resultByte[offset + 2] = MEI_DEVICE_IDENTIFY;
            resultByte[offset + 3] = (byte)deviceId;
            resultByte[offset + 4] = (byte)objectId;
            return resultByte.Length;
        }

        /// <summary>Station, 0x63, byte count, then the command to forward.</summary>
        public static int ForwardCommandRequest(byte stationNumber, byte[] forwardData, out byte[] resultByte, int offset = 0)
        {
            resultByte = new byte[offset + 3 + forwardData.Length];
            resultByte[offset] = stationNumber;
            resultByte[offset + 1] = FORWARD_COMMAND;
            resultByte[offset + 2] = (byte)forwardData.Length;
            Array.Copy(forwardData, 0, resultByte, offset + 3, forwardData.Length);
            return resultByte.Length;
        }

        /// <summary>Read (dataLength + 1) / 2 status registers from hexAddr; dataLength counts bytes.</summary>
        public static int ReadDeviceStatusRequest(byte stationNumber, int hexAddr, int dataLength, out byte[] resultByte, int offset = 0)
        {
            resultByte = new byte[offset + 6];
            ModbusLib.PutHeader(resultByte, offset, stationNumber, READ_DEVICE_STATUS, hexAddr);
            ModbusLib.PutWord(resultByte, offset + 4, (dataLength + 1) / 2);
            return resultByte.Length;
        }

        /// <summary>
        /// Adds each object of the reply to deviceResult (created when null) under its ObjectIdCode
        /// name, or its id in hex. done is true when the device has no more objects to follow;
        /// else nextObjId is where to ask again. dataLength is the number of objects read.
        /// </summary>
        public static bool TryDeviceIdentifyResponse(byte[] responseBuffer, out byte stationNumber, ref Dictionary<string, string> deviceResult, out int dataLength, out bool done, out int nextObjId, out byte exceptionCode, int offset = 0)
        {
            dataLength = 0;
            done = false;
            nextObjId = 0;
            if (!ModbusLib.TryHead(responseBuffer, offset, DEVICE_IDENTIFY, out stationNumber, out exceptionCode)) return false;
            if (responseBuffer.Length < offset + 8 || responseBuffer[offset + 2] != MEI_DEVICE_IDENTIFY) return false;
            done = responseBuffer[offset + 5] == 0;
            nextObjId = responseBuffer[offset + 6];
            int count = responseBuffer[offset + 7];
            if (deviceResult == null) deviceResult = new Dictionary<string, string>();
            int index = offset + 8;
            for (int i = 0; i < count; i++)
            {
                if (index + 2 > responseBuffer.Length || index + 2 + responseBuffer[index + 1] > responseBuffer.Length) return false;
                byte id = responseBuffer[index];
                string key = Enum.IsDefined(typeof(ObjectIdCode), id) ? ((ObjectIdCode)id).ToString() : "0x" + id.ToString("X2");
                deviceResult[key] = Encoding.UTF8.GetString(responseBuffer, index + 2, responseBuffer[index + 1]);
                index += 2 + responseBuffer[index + 1];
                dataLength++;
            }
            return true;
        }

        /// <summary>Station, 0x2C, byte count and the status registers, returned in host byte order.</summary>
        public static bool TryReadDeviceStatusResponse(byte[] responseBuffer, out byte stationNumber, out byte[] dataByte, out int dataLength, out byte exceptionCode, int offset = 0)
        {
            dataByte = null;
            dataLength = 0;
            if (!ModbusLib.TryHead(responseBuffer, offset, READ_DEVICE_STATUS, out stationNumber, out exceptionCode)) return false;
            int count = responseBuffer[offset + 2];
            if (responseBuffer.Length < offset + 3 + count) return false;
            dataByte = new byte[count];
            ModbusLib.SwapWords(responseBuffer, offset + 3, dataByte, 0, count);
            dataLength = count;
            return true;
        }
    }
}
