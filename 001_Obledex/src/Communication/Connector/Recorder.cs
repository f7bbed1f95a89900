/*
 * Records the byte buffers a connector sends and receives into ring arrays sized at construction,
 * each entry stamped with its time and tagged by action. The constructor creates the buffers and
 * subscribes to the connector's DataSended, DataReceiving and DataReceived events. Each handler
 * drops null data and passes the rest to a Record method. That method appends one entry to its
 * direction's buffer and to the combined history, then raises SendChanged or ReceiveChanged.
 * Dispose unsubscribes and clears the send and receive buffers, and the finalizer calls it too.
 */
using System;
using System.Collections.Generic;
using Obledex.Collections;
using Obledex.Handler;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    public class Recorder:IDisposable
    {
        #region Private Members
        IConnector connector;
        RingArray<RecordData> sendBuffer;
        RingArray<RecordData> receiveBuffer;
        /// <summary>
        /// Its capacity is the sum of the send and receive sizes that were kept, so it can hold as
        /// many entries as both buffers together.
        /// </summary>
        RingArray<RecordData> sendAndReceiveBuffer; //用于保存发送和接收数据的历史顺序
        #endregion

        #region Events
        public event RecordEventHandler SendChanged;
        public event RecordEventHandler ReceiveChanged;
        #endregion

        #region Public Members
        /// <summary>
        /// 发送数据
        /// </summary>
        public IList<RecordData> SendBuffer
        {
            get { return sendBuffer; }
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        public IList<RecordData> ReceiveBuffer
        {
            get { return receiveBuffer; }
        }
        /// <summary>
        /// 历史数据
        /// </summary>
        public IList<RecordData> HistoryBuffer
        {
            get { return sendAndReceiveBuffer; }
        }

        /// <summary>
        /// 记录器
        /// </summary>
        /// <param name="connector">需要记录的通讯对象</param>
        /// <param name="sendBufferSize">发送数据的缓存大小</param>
        /// <param name="receiveBufferSize">接收数据的缓存大小</param>
        public Recorder(IConnector connector, int sendBufferSize = 100, int receiveBufferSize = 100)
        {
            // A size of zero or less leaves the buffer null. Because the Record methods check for
            // null, this turns off recording for that direction entirely.
            if (sendBufferSize > 0) sendBuffer = new RingArray<RecordData>(sendBufferSize);
            if (receiveBufferSize > 0) receiveBuffer = new RingArray<RecordData>(receiveBufferSize);
            // For example, sizes 100 and 0 leave receiveBuffer null and give a history of 100;
            // with 0 and 0 the history stays null too.
            int sendAndReceiveSize = ((sendBuffer == null ? 0 : sendBufferSize) + (receiveBuffer == null ? 0 : receiveBufferSize));//如果sendBuffer或receiveBuffer为null，那么对应sendBufferSize或receiveBufferSize设置为0
            if (sendAndReceiveSize > 0) sendAndReceiveBuffer = new RingArray<RecordData>(sendAndReceiveSize);

            // The connector must be non-null, since the subscriptions below dereference it.
            this.connector = connector;
            this.connector.DataSended += new BytesEventHandler(connector_DataSended);
            this.connector.DataReceiving += new BytesEventHandler(connector_DataReceiving);
            this.connector.DataReceived += new BytesEventHandler(connector_DataReceived);
        }
        #endregion

        #region Release Resources
        ~Recorder()
        {
            try
            {
                // Exceptions are swallowed here because nothing can handle an exception thrown
                // from a finalizer.
                Dispose();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            try
            {
                if (connector != null)
                {
                    // Removal with a new delegate instance works because delegates compare equal
                    // by target and method, so this detaches the handler added in the constructor.
                    connector.DataSended -= new BytesEventHandler(connector_DataSended);
                    connector.DataReceiving -= new BytesEventHandler(connector_DataReceiving);
                    connector.DataReceived -= new BytesEventHandler(connector_DataReceived);
                }
                ClearSendData();
                ClearReceiveData();
                // Once both are null, every Record method does nothing. The history buffer keeps
                // its entries.
                sendBuffer = receiveBuffer = null;
            }
            catch (Exception e)
            {
                ErrorProcessor.Record(e);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 记录发送数据
        /// </summary>
        /// <param name="sendData">发送数据buffer</param>
        public void RecordSendBuffer(byte[] sendData)
        {
            // Whenever sendBuffer exists, the history exists too, because its size includes a
            // positive sendBufferSize.
            if (sendBuffer != null)
            {
                var data = new RecordData(RecordData.ActionType.Send, sendData);
                sendBuffer.Add(data);
                // The same RecordData instance goes into both buffers.
                sendAndReceiveBuffer.Add(data);
                OnSendChanged(data);
            }
        }
        /// <summary>
        /// 记录已经接收数据
        /// </summary>
        /// <param name="receiveData">接收数据buffer</param>
        public void RecordReceivedBuffer(byte[] receiveData)
        {
            if (receiveBuffer != null)
            {
                RecordData data = new RecordData(RecordData.ActionType.Received, receiveData);
                receiveBuffer.Add(data);
                sendAndReceiveBuffer.Add(data);
                OnReceiveChanged(data);
            }
        }
        /// <summary>
        /// 记录接收数据过程中的数据
        /// </summary>
        /// <param name="receiveData"></param>
        public void RecordReceivingBuffer(byte[] receiveData)
        {
            if (receiveBuffer != null)
            {
                RecordData data = new RecordData(RecordData.ActionType.Receiving, receiveData);
                // Partial receive chunks share the receive buffer with completed receives; only
                // the Action value tells them apart.
                receiveBuffer.Add(data);
                sendAndReceiveBuffer.Add(data);
                OnReceiveChanged(data);
            }
        }

        protected void OnSendChanged(RecordData data)
        {
            // The null check covers the case of no subscribers. Handlers run synchronously on the
            // thread that recorded the data.
            if (SendChanged != null) SendChanged(this, data);
        }

        protected void OnReceiveChanged(RecordData data)
        {
            if (ReceiveChanged != null) ReceiveChanged(this, data);
        }

        /// <summary>
        /// 清空记录的发送数据
        /// </summary>
        public void ClearSendData()
        {
            // Casting to object compares the reference directly and bypasses any overloaded
            // equality operator.
            if ((object)sendBuffer != null) sendBuffer.Clear();
        }

        /// <summary>
        /// 清空记录的接收数据
        /// </summary>
        public void ClearReceiveData()
        {
            if ((object)receiveBuffer != null) receiveBuffer.Clear();
        }
        #endregion

        #region Connector Operations
        private void connector_DataSended(object sender, byte[] data)
        {
            // Null payloads produce no entry and raise no event.
            if (data != null) RecordSendBuffer(data);
        }

        private void connector_DataReceived(object sender, byte[] data)
        {
            if (data != null) RecordReceivedBuffer(data);
        }

        void connector_DataReceiving(object sender, byte[] data)
        {
            if (data != null) RecordReceivingBuffer(data);
        }
        #endregion

        #region RecordData
        /// <summary>
        /// 记录的数据
        /// </summary>
        public class RecordData
        {
            //动作类型
            public enum ActionType
            {
                //发送
                Send,
                //接收
                Received,
                //接收中
                Receiving
            }

            //动作
            public ActionType Action { get; private set; }
            //时间
            public DateTime Time { get; private set; }
            //数据
            public byte[] Buffer { get; private set; }
            //构造
            public RecordData(ActionType actionType,byte[] buffer)
            {
                // DateTime.Now is local time, taken when the record is created rather than when
                // the connector raised its event.
                this.Time = DateTime.Now;
                // The array is stored by reference, so later changes the caller makes to it show
                // up in the record.
                this.Buffer = buffer;
                this.Action = actionType;
            }
        }
        #endregion

        #region RecordEventHandler
        /// <summary>
        /// 数据变化时发生
        /// </summary>
        /// <param name="data"></param>
        public delegate void RecordEventHandler(object sender, RecordData data);
        #endregion
    }
}
