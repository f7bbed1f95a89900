/*
 * Carries a channel index, data index and data length with an event.
 */
using System;

namespace Obledex.EventArg
{
    public class ScopeEventArgs : EventArgs
    {
        public int ChannelIndex { get; set; }
        public int DataIndex { get; set; }
        public int DataLength { get; set; } 
    }
}
