/*
 * Runs Modbus request and reply exchanges over a connector and keeps a background thread that
 * reads and decodes incoming data while monitoring is on. Each request method builds a frame with
 * ModbusProtocolBase, then SendAndReceive encodes and sends it, polls the connector until the
 * protocol decodes a reply, and resends on an empty result. The caller then parses the reply and
 * applies its own retry rule. All connector use is serialized by locking the Connector object;
 * Monitor locks are reentrant, so the nested locks taken by the helpers on one thread do not
 * block. The thread started in the constructor is woken and parked through an auto-reset event by
 * StartMonitor and StopMonitor. Close ends that thread and closes the connector, after which
 * Connect throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Obledex.Communication.Connector;
using Obledex.Communication.Protocol;
using Obledex.Interface;
using System.ComponentModel;
using System.Diagnostics;
using static Obledex.Communication.Protocol.QipLib;

namespace Obledex.Communication.Application
{
    /// <summary>
    /// One instance owns one background thread, from construction until Close.
    /// </summary>
    public class ModbusComm : ICommunication, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared reply buffer; each public request method fills it as an out argument of
        /// SendAndReceive and reads it, both inside lock(Connector).
        /// </summary>
        private byte[] receiveBuffer;
        private IProtocol protocol;
        private IConnector connector;
        /// <summary>
        /// Default total time in milliseconds for the Try* read methods; unlike receiveTimeout it
        /// bounds the whole resend loop, not one reply wait.
        /// </summary>
        private const int WAIT_TIMEOUT = 500;
        private Thread commThread;
        public bool IsConnected { get { return Connector.IsConnected; } }
        public bool IsMonitor {
            get {
                return isMonitor;
            }
            // Setting true signals MonitorWaitHandle so a parked CommThreadLoop wakes; setting
            // false signals nothing, and the loop parks itself at its next pass. Because the
            // handle is auto-reset, a Set with no waiter stays signalled and lets one later
            // WaitOne return at once.
            private set {
                isMonitor = value;
                if (isMonitor)
                {
                    MonitorWaitHandle.Set();
                    System.Diagnostics.Debug.WriteLine("MonitorWaitHandle.Set();");
                    ErrorProcessor.Record("MonitorWaitHandle.Set()");
                }

                OnPropertyChanged(new PropertyChangedEventArgs("IsMonitor"));
            }
        }
        /// <summary>
        /// Clamped to at least 1: both 0 and -5 store 1.
        /// </summary>
        public int ScopeScanInterval { get { return scopeScanInterval; } set { scopeScanInterval = Math.Max(1, value); } }

        public event ThreadExceptionEventHandler ExceptionEvent;
        public event PropertyChangedEventHandler PropertyChanged;

        public ActionMode Action { get { return actionMode; } set { actionMode = value; } }

        public IProtocol Protocol { get { return protocol; } set { protocol = value; } }
        /// <summary>
        /// When forwardSwitchModbus is set, get and set both go to that instance's connector field,
        /// so every lock(Connector) here then locks the other instance's connector object.
        /// </summary>
        public IConnector Connector { get { if (forwardSwitchModbus == null) return connector; else return forwardSwitchModbus.connector; } set { if (forwardSwitchModbus == null) connector = value; else forwardSwitchModbus.connector = value; } }

        /// <summary>
        /// RUN keeps CommThreadLoop cycling; Close sets STOP so the loop ends and closes the
        /// connector.
        /// </summary>
        private ActionMode actionMode = ActionMode.RUN;
        /// <summary>
        /// Set by Close and never cleared; Connect throws once it is true.
        /// </summary>
        private bool isClosed = false;
        private bool isMonitor = false;
        /// <summary>
        /// Set by StartMonitor; when false, repeated exceptions in CommThreadLoop end monitoring.
        /// </summary>
        private bool isAllowReturnZero = false;
        private ModbusComm forwardSwitchModbus = null;
        /// <summary>
        /// Per-attempt reply wait in milliseconds, passed to ReceiveAndDecode by the public
        /// SendAndReceive; the constructor argument replaces the default.
        /// </summary>
        private int receiveTimeout = 10;
        /// <summary>
        /// Serves twice: as the inner resend count of SendAndReceive and as the bound of the outer
        /// retry loops and RetryCheckAndAttachEvent, so one call can send many frames.
        /// </summary>
        private int retryLimit = 3;
        private int scopeScanInterval = 1;

        /// <summary>
        /// Restarted at the start of every ReceiveAndDecode; shared, but only used under the
        /// connector lock.
        /// </summary>
        private Stopwatch receiveWatch = new Stopwatch();
        public int RetryLimit { get { return retryLimit; } set { retryLimit = value; } }
        public int? WriteTimeout { get; set; } = 2000;
        public int? ReadTimeout { get; set; } = 2000;
        public int ReceiveTimeout { get { return receiveTimeout; } set { receiveTimeout = value; } }

        private EventWaitHandle TxWaitHandle = new AutoResetEvent(false);
        private EventWaitHandle RxWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Parks CommThreadLoop while monitoring is off; signalled by the IsMonitor setter and by
        /// Close.
        /// </summary>
        private EventWaitHandle MonitorWaitHandle = new AutoResetEvent(false);


        /// <summary>
        /// The receive thread starts here, before any Connect, and at once blocks on
        /// MonitorWaitHandle because isMonitor starts false.
        /// </summary>
        public ModbusComm(IConnector connector, IProtocol protocol, int receiveTimeout)
        {
            this.connector = connector;
            this.protocol = protocol;
            this.receiveTimeout = receiveTimeout;

            commThread = new Thread(new ThreadStart(CommThreadLoop));
            commThread.Name = "Scope receive thread.";
            commThread.Start();
        }

        #region [General function]

        /// <summary>
        /// Opening under the connector lock keeps it from overlapping an exchange or a
        /// monitor-thread receive.
        /// </summary>
        public void Connect()
        {
            if(isClosed)
                throw new Exception("can't use connect function after closing, suggestion you to re-instance");

            lock (Connector)
            {
                Connector.Open();
            }
        }

        public void Disconnect()
        {
            lock (Connector)
            {
                if(Connector.IsConnected)
                    Connector.Close();
            }
        }

        public void Close()
        {
            // Order matters: STOP is set before the handle is signalled, so the woken thread meets
            // STOP at the loop condition after at most one pass and exits, closing the connector
            // itself as well.
            isClosed = true;
            if (commThread != null)
            {
                actionMode = ActionMode.STOP;
                MonitorWaitHandle.Set();
            }
            commThread = null;
            Connector.Close();
        }

        #region [Encode formal data and send out]
        /// <summary>
        /// Sends one framed request and reports the outcome instead of throwing. protocol.Encode
        /// replaces the local txData with the encoded frame, and the whole encoded length is sent.
        /// Any failure is recorded, the link is reset through Reset, and false is returned.
        /// </summary>
        private bool EncodeAndSend(byte[] txData, int length)
        {
            bool isPass = false;
            lock (Connector)
            {
                try
                {
                    protocol.Encode(txData, out txData);
                    Connector.Send(txData, txData.Length, 0);
                    isPass = true;
                }
                catch (Exception ex)
                {
                    ErrorProcessor.Record(ex);
                    Reset();
                    isPass = false;
                }
            }
            return isPass;
        }
        #endregion [Encode formal data and send out]

        #region [Receive formal data and decode]
        /// <summary>
        /// Polls the connector until the protocol decodes one reply or timeout milliseconds pass on
        /// receiveWatch, sleeping about 0.2 ms between polls. IncompleteData and ScopeData keep it
        /// polling, so scope frames arriving mid-request are passed over. CompleteData stops it;
        /// ExceptionData stops it and hands an exception back through ex rather than throwing.
        /// Connector errors are recorded and rethrown.
        /// </summary>
        private int ReceiveAndDecode(out byte[] rxData, out Exception ex, int timeout = 200)
        {
            receiveWatch.Restart();
            ex = null;
            lock (Connector)
            {
                try
                {
                    ResultType result = ResultType.IncompleteData;
                    int rxLength = 0;
                    byte[] decodedRxData = null;
                    int decodedStartIndex = 0;
                    int decodedLength = 0;
                    byte[] byteArray = new byte[0];
                    do
                    {
                        // A chunk is decoded only when bytes arrived; a zero-length read just
                        // falls through to the timeout check.
                        rxLength = Connector.Receive(out rxData, 0);
                        if (rxLength > 0)
                        {
                            result = protocol.Decode(rxData, rxLength, out decodedRxData, out decodedLength, out decodedStartIndex);
                            if (result == ResultType.CompleteData)
                                break;
                            if (result == ResultType.ExceptionData)
                            {
                                // BitConverter.ToString writes the decoded bytes as dash-separated
                                // hex, so {0x01, 0x02} becomes 01-02.
                                ex = new Exception("Modbus Exception Code : " + BitConverter.ToString(decodedRxData));
                                break;
                            }
                        }

                        // Checked only after a decode that did not finish the reply, so a reply
                        // completed in the same poll that crosses the deadline is still taken.
                        if (receiveWatch.ElapsedMilliseconds >= timeout)
                            break;
                        Time.Delay_msBySleep0(.2);
                    }
                    while (result == ResultType.IncompleteData || result == ResultType.ScopeData);
                    // On timeout this hands back whatever the last decode produced, which is null
                    // when nothing was decoded.
                    rxData = decodedRxData;

                    // The result is the decoded array's length, or 0 when the decoder reported no
                    // decoded length, as when nothing arrived in time.
                    if (decodedLength == 0)
                        return 0;
                }
                catch (Exception e)
                {
                    ErrorProcessor.Record(e);
                    throw;
                }

                return rxData == null ? 0 : rxData.Length;
            }
        }
        #endregion [Receive formal data and decode]

        #region abnormal code group
        public void ClearBuffer()
        {
            Connector.ClearBuffer();
        }

        /// <summary>
        /// Asks the connector to reset its link; EncodeAndSend calls this after any encode or send
        /// failure, and nothing happens when Connector is null.
        /// </summary>
        public void Reset()
        {
            if (Connector != null)
            {
                Connector.ResetConnect();
            }
        }

        #endregion abnormal code group

        /// <summary>
        /// One exchange with resends. It opens the connector if needed, then under the lock sends
        /// and waits for a decoded reply, sending again while the reply length is 0 or less, at
        /// most sendRetryLimit + 1 times. With limit 3 and no reply it sends four times and logs
        /// "Send retry = 4"; a reply on the second send logs 1. receiveBuffer stays null when every
        /// send fails and is an empty array when an exception escapes; both cases return 0.
        /// </summary>
        private int SendAndReceive(byte[] sendBuffer, int sendLength, out byte[] receiveBuffer, bool passDisconnect, int timeout = 500, int sendRetryLimit = 0)
        {
            try
            {
                if (!Connector.IsConnected)
                    Connector.Open();
                int modbusRxLength = 0;
                receiveBuffer = null;

                lock (Connector)
                {
                    Exception ex;
                    int retryNum = 0;
                    do
                    {
                        if (EncodeAndSend(sendBuffer, sendLength))
                        {
                            modbusRxLength = ReceiveAndDecode(out receiveBuffer, out ex, timeout);
                            // A Modbus exception reply is only logged together with the request
                            // bytes; whether it is resent depends only on the returned length.
                            if (ex != null)
                                ErrorProcessor.Record(ex.Message + ", [Send data]", sendBuffer);
                        }
                    }
                    while (modbusRxLength <= 0 && retryNum++ < sendRetryLimit);
                    if (retryNum > 0)
                        ErrorProcessor.Record("Send retry = " + retryNum);
                }
                return modbusRxLength;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);

                // With passDisconnect true the exception is swallowed without ExceptionEvent.
                if (!passDisconnect && ExceptionEvent != null)
                    ExceptionEvent.Invoke(this, new ThreadExceptionEventArgs(ex));

                receiveBuffer = new byte[0];
                return 0;
            }
        }

        /// <summary>
        /// Uses receiveTimeout per attempt and retryLimit as the resend count, and passes true, so
        /// its callers learn of failures only through a 0 result.
        /// </summary>
        public int SendAndReceive(byte[] sendBuffer, int sendLength, out byte[] receiveBuffer)
        {
            return SendAndReceive(sendBuffer, sendLength, out receiveBuffer, true, receiveTimeout, retryLimit);
        }
        #endregion [General function]

        #region [Function code group]
        /// <summary>
        /// Writes one 32-bit value as four bytes in BitConverter's machine order through a
        /// write-words request. With skipCheck the frame is only encoded and sent, no reply is
        /// read, and the result is whether the send succeeded. Otherwise it succeeds only when the
        /// reply parses as a write acknowledgement; an unacknowledged reply returns false at once,
        /// with none of the outer retries of the array overloads.
        /// </summary>
        public bool SetValue(int hexAddr, int value, bool skipCheck = false)
        {
            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            byte[] txData;
            byte[] valueByte = BitConverter.GetBytes(value);

            lock(Connector)
            {
                int txLength = modbus.WriteWordsRequest(hexAddr, valueByte, 4, out txData);

                if(skipCheck)
                {
                    return EncodeAndSend(txData, txLength);
                }

                try
                {
                    int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);
                    short returnAddress;
                    short returnLength;
                    byte functionCode;
                    bool isAck = modbus.TryWriteWordsResponse(receiveBuffer, receiveBuffer.Length, out returnAddress, out returnLength, out functionCode);
                    if (isAck)
                        return true;
                }
                catch (Exception ex)
                {
                    // With a count of 0, RetryCheckAndAttachEvent reconnects and returns, so false
                    // follows, unless the exception is an abort-retry ModbusException or
                    // RetryLimit is negative; then it rethrows.
                    RetryCheckAndAttachEvent(0, ex);
                }
            }

            return false;
        }
        /// <summary>
        /// Writes one 16-bit word with a single-word request; any reply longer than 0 counts as
        /// success and its content is not parsed. Failures inside SendAndReceive come back as 0, so
        /// they give false rather than an exception.
        /// </summary>
        public bool SetValue(int hexAddr, short value)
        {
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            byte[] txData;
            byte[] valueByte = BitConverter.GetBytes(value);
            lock(Connector)
            {
                int txLength = modbus.WriteOneWordRequest(hexAddr, valueByte, out txData);

                int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);
                return rxLength > 0 ? true : false;
            }
        }

        /// <summary>
        /// Packs each short as two bytes in machine order, so {1, 2} gives 01 00 02 00 on a
        /// little-endian machine. The bytes go out as one multi-word request, built once and resent
        /// unchanged. Nothing is returned, so a caller cannot tell an unacknowledged write from an
        /// acknowledged one; only an exception past the retry limit reaches it.
        /// </summary>
        public void SetValue(int hexAddr, short[] values)
        {
            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            byte[] txData;
            List<byte> valueList = new List<byte>();
            for (int i = 0; i < values.Length; i++)
            {
                valueList.AddRange(BitConverter.GetBytes(values[i]));
            }

            lock (Connector)
            {
                int txLength = modbus.WriteWordsRequest(hexAddr, valueList.ToArray(), valueList.Count, out txData);

                while (true)
                {
                    try
                    {
                        int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);
                        // The counter grows only on unacknowledged replies because ||
                        // short-circuits; with retryLimit 3 the break comes when the count is 4,
                        // after five unacknowledged exchanges, each with its own inner resends.
                        if (modbus.TryWriteWordsResponse(receiveBuffer, receiveBuffer.Length, out _, out _, out _) || retryCount++ > retryLimit)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions share the counter with unacknowledged replies, and
                        // RetryCheckAndAttachEvent throws once the count passed exceeds
                        // RetryLimit.
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Same packing as the short[] overload but four bytes per int, and the outcome is
        /// reported: true on an acknowledged write, false after retryLimit + 1 unacknowledged
        /// exchanges (four when retryLimit is 3, since &gt;= tests the count before its increment).
        /// </summary>
        public bool SetValue(int hexAddr, int[] values)
        {
            int retryCount = 0;
            byte[] ack = new byte[2];
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            byte[] txData;
            List<byte> valueList = new List<byte>();
            for (int i = 0; i < values.Length; i++)
            {
                valueList.AddRange(BitConverter.GetBytes(values[i]));
            }
            lock (Connector)
            {
                int txLength = modbus.WriteWordsRequest(hexAddr, valueList.ToArray(), valueList.Count, out txData);

                while (true)
                {
                    try
                    {
                        int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);
                        if(modbus.TryWriteWordsResponse(receiveBuffer, receiveBuffer.Length, out _, out _, out _))
                            return true;
                        if (retryCount++ >= retryLimit)
                            return false;
                    }
                    catch (Exception ex)
                    {
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Reads byteLength bytes from hexAddress, resending the same read request until a reply
        /// parses as acknowledged or timeout milliseconds pass; the timer covers the whole loop,
        /// not one reply. A 0 result from SendAndReceive ends it at once with false and resultByte
        /// null, so only unacknowledged replies and handled exceptions lead to a resend. On timeout
        /// resultByte holds whatever the last parse left.
        /// </summary>
        public bool TryGetByteArray(int hexAddress, int byteLength, out byte[] resultByte, int timeout = WAIT_TIMEOUT)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            resultByte = null;
            lock (Connector)
            {
                byte[] txData;
                int txLength = modbus.ReadWordsRequest(hexAddress, byteLength, out txData);

                while (true)
                {
                    // Checked before each attempt, so a negative timeout sends nothing and returns
                    // false.
                    if (sw.ElapsedMilliseconds > timeout)
                        break;

                    try
                    {
                        int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);

                        if (rxLength == 0) { resultByte = null; return false; }

                        int rxAddress;
                        byte functionCode;
                        bool isAck = modbus.TryReadWordsResponse(receiveBuffer, rxLength, out resultByte, out rxAddress, out functionCode, true);
                        if(isAck)
                            return isAck;
                    }
                    catch (Exception ex)
                    {
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads four bytes and converts them with BitConverter.ToInt32 in machine order: on a
        /// little-endian machine 01 00 00 00 gives 1. The null check covers an acknowledged parse
        /// that produced no bytes.
        /// </summary>
        public bool TryGetValue(int hexAddress, out int value)
        {
            if (TryGetByteArray(hexAddress, 4, out byte[] byteValue))
            {
                if (byteValue == null) { value = 0; return false; }
                value = BitConverter.ToInt32(byteValue, 0);
                return true;
            }
            else
            {
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Two-byte counterpart of TryGetValue, converted with BitConverter.ToInt16 in machine
        /// order.
        /// </summary>
        public bool GetWord(int hexAddress, out Int16 word)
        {
            if (TryGetByteArray(hexAddress, 2, out byte[] byteValue))
            {
                word = BitConverter.ToInt16(byteValue, 0);
                return true;
            }
            else
            {
                word = 0;
                return false;
            }
        }
        /// <summary>
        /// Loops through object ids until the device reports the list done (moreFollows receives
        /// the done flag). A done reply, or one that is not acknowledged, is returned at once.
        /// </summary>
        public bool TryDeviceIdentify(DeviceIdCode deviceId, ObjectIdCode objectId, out Dictionary<string, string> deviceResult, int timeout = WAIT_TIMEOUT)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            deviceResult = null;
            lock (Connector)
            {
                byte[] txData;
                bool moreFollows = false;
                while (!moreFollows)
                {
                    // Rebuilt on every pass so the request carries the objectId taken from the
                    // previous reply.
                    int txLength = modbus.ReadDeviceIdentifyRequest(deviceId, objectId, out txData);

                    // Hitting the timeout returns false even when deviceResult already holds
                    // entries from earlier passes.
                    if (sw.ElapsedMilliseconds > timeout)
                        break;

                    try
                    {
                        int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);
                        if (rxLength == 0) return false;
                        int rxLength2;
                        byte functionCode;
                        int nextObjectId;
                        // deviceResult starts null and goes in by ref on each pass, so the parser
                        // receives the dictionary from earlier passes along with the new reply.
                        bool isAck = modbus.TryDeviceIdentifyResponse(receiveBuffer, rxLength, ref deviceResult, out rxLength2, out moreFollows, out nextObjectId, out functionCode, true);

                        if (!isAck || moreFollows)
                            return isAck;
                        objectId = (ObjectIdCode)nextObjectId;
                    }
                    catch (Exception ex)
                    {
                        // After a handled exception the same objectId is requested again.
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Wraps forwardCommand in a forward-command request and parses the reply with the
        /// read-words parser; resend, timeout and failure rules match TryGetByteArray.
        /// </summary>
        public bool TryForwardCommand(byte[] forwardCommand, out byte[] resultByte, int timeout = WAIT_TIMEOUT)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            resultByte = null;
            lock (Connector)
            {
                byte[] txData;
                int txLength = modbus.ForwardCommandRequest(forwardCommand, out txData);

                while (true)
                {
                    if (sw.ElapsedMilliseconds > timeout)
                        break;

                    try
                    {
                        int rxLength = SendAndReceive(txData, txLength, out receiveBuffer);

                        if (rxLength == 0) { resultByte = null; return false; }

                        int rxAddress;
                        byte functionCode;
                        bool isAck = modbus.TryReadWordsResponse(receiveBuffer, rxLength, out resultByte, out rxAddress, out functionCode, true);
                        if (isAck)
                            return isAck;
                    }
                    catch (Exception ex)
                    {
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike TryGetByteArray, the first reply is final: its parse result is returned whether
        /// acknowledged or not. The loop and timer matter only after exceptions that
        /// RetryCheckAndAttachEvent handles without throwing.
        /// </summary>
        public bool TryReadDeviceStatus(int hexAddress, int byteLength, out byte[] resultByte, int timeout = WAIT_TIMEOUT)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            int retryCount = 0;
            ModbusProtocolBase modbus = (ModbusProtocolBase)protocol;
            byte[] txData;
            int rxLength = 0;
            resultByte = null;
            lock (Connector)
            {
                int txLength = modbus.ReadDeviceStatusRequest(hexAddress, byteLength, out txData);

                while (true)
                {
                    if (sw.ElapsedMilliseconds > timeout)
                        break;

                    try
                    {
                        rxLength = SendAndReceive(txData, txLength, out receiveBuffer);

                        if (rxLength == 0) { resultByte = null; return false; }

                        int rxLength2;
                        byte functionCode;
                        return modbus.TryReadDeviceStatusResponse(receiveBuffer, rxLength, out resultByte, out rxLength2, out functionCode, true);
                    }
                    catch (Exception ex)
                    {
                        RetryCheckAndAttachEvent(retryCount++, ex);
                    }
                }
            }

            return false;
        }
        #endregion [Function code group]

        #region [Monitor function]
        /// <summary>
        /// The IsMonitor setter raises this on every assignment, including one that keeps the same
        /// value.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public void StartMonitor(bool isAllowReturnZero)
        {
            // Stored before the thread is woken; with true, loop exceptions are only recorded and
            // never end monitoring.
            this.isAllowReturnZero = isAllowReturnZero;
            IsMonitor = true;
        }

        public void StopMonitor()
        {
            // Only clears the flag; CommThreadLoop finishes its current pass and parks at the next
            // one.
            IsMonitor = false;
        }

        /// <summary>
        /// While monitoring, each pass takes the connector lock for one Receive only, so requests
        /// on other threads can run between passes. Any bytes go to protocol.Decode, and this
        /// method reads none of Decode's outputs. A null receive waits about 0.2 ms and goes on; a
        /// received buffer is followed by a 1 ms sleep. The loop ends only when actionMode leaves
        /// RUN, and then it closes the connector.
        /// </summary>
        private void CommThreadLoop()
        {
            int exceptionCounter = 0;
            int rxLength;
            ModbusEventArgs e = new ModbusEventArgs();
            byte[] ack;
            byte[] receiveBuffer = null;
            do
            {
                if(!isMonitor)
                {
                    MonitorWaitHandle.WaitOne();
                }

                try
                {
                    lock (Connector)
                    {
                        receiveBuffer = Connector.Receive();
                    }
                    if(receiveBuffer == null)
                    {
                        Time.Delay_msBySleep0(.2);
                        // continue in a do-while jumps to the RUN check, so a stop is still
                        // noticed while no data arrives.
                        continue;
                    }

                    if (receiveBuffer.Length > 0)
                        protocol.Decode(receiveBuffer, receiveBuffer.Length, out ack, out rxLength, out int functionCode);
                    Thread.Sleep(1);
                }
                catch (Exception ex)
                {
                    ErrorProcessor.Record(ex);
                    if (!isAllowReturnZero)
                    {
                        // With isAllowReturnZero false, the fourth exception stops monitoring and
                        // raises ExceptionEvent.
                        if (!(exceptionCounter++ < 3))
                        {
                            // The counter is never reset, so after the fourth exception each
                            // further one also stops monitoring and raises the event.
                            Thread.Sleep(100);
                            // Clearing IsMonitor parks the loop at its next pass until
                            // StartMonitor signals it again.
                            IsMonitor = false;
                            if (ExceptionEvent != null)
                                ExceptionEvent.Invoke(this, new ThreadExceptionEventArgs(ex));
                        }
                    }
                }
            }
            while (actionMode == ActionMode.RUN);
            Connector.Close();
        }

        /// <summary>
        /// Shared exception handler for the request loops. It records the exception and at once
        /// rethrows a ModbusException marked IsAbortRetry; otherwise it reopens the link with
        /// Connect and lets the caller retry. Once the count passed exceeds RetryLimit it raises
        /// ExceptionEvent and throws, so with RetryLimit 3 and callers passing retryCount++, the
        /// fifth exception reaches the caller. Connect throws after Close, which also ends the
        /// retrying.
        /// </summary>
        private void RetryCheckAndAttachEvent(int retryCount, Exception ex)
        {
            ErrorProcessor.Record(ex);
            if (ex is ModbusException)
                if ((ex as ModbusException).IsAbortRetry)
                    throw ex;
            Connect();
            if (retryCount > RetryLimit)
            {
                if (ExceptionEvent != null)
                    ExceptionEvent.Invoke(this, new ThreadExceptionEventArgs(ex));
                throw ex;
            }
        }
        #endregion [Monitor function]

        public event ModbusHandler Sended;
        public event ModbusHandler Received;

        public enum ModbusExceptionCode
        {
            CRCError,
            IllegalFunction,
            IllegalDataAddress,
            IllegalDataValue,
            SlaveDeviceFailure,
            Acknowledge,
            SlaveDeviceBusy,
            Abort
        }
        public enum StateType
        {
            Success,
            TimeOut,
            Fail,
            None
        }
        public enum CommandType
        {
            Write = 0,
            Read = 1
        }
        public enum ActionMode
        {
            RUN,
            STOP
        }
        public sealed class ModbusEventArgs : EventArgs
        {
            public CommandType Command { get; set; }
            public StateType State { get; set; }
            public int Length { get; set; }
            public byte[] Buffer { get; set; }
        }
        public delegate void ModbusHandler(object sender, ModbusEventArgs e);
    }
}
