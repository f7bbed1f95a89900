using System.Collections.Generic;
using System.Drawing;
using Obledex.Collections;
using System.Windows;
using System.Xml;
using Point = System.Windows.Point;

namespace Obledex.Interface
{
    /// <summary>
    /// Channel interface
    /// </summary>
    public interface IChannel
    {
        /// <summary>
        /// whether the channel is enabled.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// dispaly name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// raw data
        /// </summary>
        RingArray<Point> Data { get; }

        /// <summary>
        /// data count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// result color
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// data format
        /// </summary>
        DataFormat DataFormat { get; set; }

        /// <summary>
        /// channel description
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// tag
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// check the condition
        /// </summary>
        IChannelCheckRule CondictionCheck { get; set; }

        /// <summary>
        /// add a data
        /// </summary>
        /// <param name="point"></param>
        void AddData(Point point);

        /// <summary>
        /// add date range
        /// </summary>
        /// <param name="points"></param>
        void AddDataRange(IEnumerable<Point> points);

        /// <summary>
        /// insert data
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="point"></param>
        void InsertData(int dataIndex, Point point);

        /// <summary>
        /// clear all data
        /// </summary>
        void Clear();

        /// <summary>
        /// get string used to save.
        /// </summary>
        /// <returns></returns>
        string GetSaveString();

        /// <summary>
        /// append xml info of this channel
        /// </summary>
        void AppendXML(XmlElement parent);
    }
}
