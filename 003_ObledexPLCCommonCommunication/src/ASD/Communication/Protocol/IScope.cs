using System.Collections.Generic;
using System.Drawing;

namespace ASD.Communication.Protocol
{
    /// <summary>
    /// Samples are System.Drawing.Point, so both coordinates are integers and fractional readings
    /// must be scaled or rounded first. AddDataToShowBuffer takes an array of point lists in one
    /// call, while AddDataToRawBuffer adds a single point for one channel index.
    /// </summary>
    public interface IScope
    {
        #region 公共事件        

        /// <summary>
        /// 重置事件
        /// </summary>
        event System.EventHandler ResetEvent;
        #endregion

        #region 公共属性

        /// <summary>
        /// 通道讯息
        /// </summary>
        List<ChannelInfo> ChannelInfoList { set; get; }

        /// <summary>
        /// x轴比例尺
        /// </summary>
        double TX { get; set; }

        /// <summary>
        /// 每豪秒采样次数
        /// </summary>
        int NumPerMS { get; }

        /// <summary>
        /// 采样次数算出来的四捨五入值
        /// </summary>
        int RoundOff { get; }

        /// <summary>
        /// 总通道数量
        /// </summary>
        int ChannelCount { get; }

        /// <summary>
        /// 取一次中断需要花的时间
        /// </summary>
        double MsTimePerOnece { get; }

        /// <summary>
        /// 显示时间间隔(Millisecond)
        /// </summary>
        double ShowTimeInterval_MS { get; set; }

        /// <summary>
        /// 示波器显示缓冲区大小
        /// </summary>
        int ShowBufferSize { get; set; }
        #endregion

        #region 公共方法

        /// <summary>
        /// 新增数据至示波器数据显示区
        /// </summary>
        /// <param name="pointsList">示波器数据点集合</param>
        void AddDataToShowBuffer(List<Point>[] pointsList);

        /// <summary>
        /// 添加原始数据缓冲区
        /// </summary>
        /// <param name="channelIndex">通道数</param>
        /// <param name="point">数据点</param>
        void AddDataToRawBuffer(int channelIndex, Point point);
        #endregion
    }
}
