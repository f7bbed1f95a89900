/*
 * Defines a byte-stream connection that can be opened, closed and reset, sends and receives raw
 * bytes, and collects broadcast packets, optionally with the address each came from.
 * DataEventHandler hands the bytes of a send or receive to subscribers of DataSended and
 * DataReceived. Opened and Closed are plain EventHandler events that sit beside the IsConnected
 * flag.
 */
using System;
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Connector
{
    // 通讯连接，只需要处理字节流
    public delegate void DataEventHandler(object sender, byte[] data);

    /// <summary>
    /// In Send(byte[], int, int), length comes before offset, and offset defaults to 0.
    /// </summary>
    public interface IConnector
    {
        #region 公共事件

        // 连接打开事件
        event EventHandler Opened;
        // 连接关闭事件
        event EventHandler Closed;
        // 已发送数据事件
        event DataEventHandler DataSended;
        // 已接收数据事件
        event DataEventHandler DataReceived;
        
        #endregion

        #region 公共属性

        // 连接状态
        bool IsConnected { get; }
        // 类型
        string Type { get; }
        // 描述
        string Description { get; set; }
        
        #endregion

        #region 公共方法

        // 打开连接
        void Open();
        // 关闭连接
        void Close();
        // 重置连接
        void ResetConnect();

        // 发送指定缓冲区指定长度指定偏移的字节流
        void Send(byte[] buffer, int length, int offset = 0);
        // 发送字节流
        void Send(byte[] data);
        // 接受字节流数据
        byte[] Receive();
        // 读取资料进入 Buffer,回传读取长度跟Buffer
        int Receive(out byte[] buffer, int offset);
        // 发送并接收字节流
        byte[] SendAndReceive(byte[] data);
        // 清空缓冲区
        void ClearBuffer();

        // 全部接收 Broadcast 消息
        List<byte[]> ReceiveAllBroadcast();
        // 接收全部 Broadcast 消息已与来源地址
        List<( string SourceAddress, byte[] Packet )> ReceiveAllBroadcastWithSourceAddress();

        #endregion
    }
}
