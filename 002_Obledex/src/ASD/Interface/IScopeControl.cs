/*
 * Defines what a scope display exposes: channel settings, timing and buffer-size values, two ways
 * to feed points (per-channel lists into the show buffer, single points into the raw buffer) and a
 * reset event.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace ASD.Interface
{
    public interface IScopeControl
    {
        List<ChannelInfo> ChannelInfoList { get; set; }
        double TX { get; set; }
        int NumPerMS { get; }
        int RoundOff { get; }
        int ChannelCount { get; }
        double MsTimePerOnece { get; }
        double ShowTimeInterval_MS { get; set; }
        int ShowBufferSize { get; }
        void AddDataToShowBuffer(List<Point>[] PointsList);
        void AddDataToRawBuffer(int ChannelIndex, Point point);
        event EventHandler ResetEvent;
    }
}
