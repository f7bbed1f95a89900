using System;
using System.Collections.Generic;
using System.Windows;

namespace Obledex.Interface
{
    /// <summary>
    /// Check rule after adding a point to a channel
    /// </summary>
    public interface IChannelCheckRule
    {
        /// <summary>
        /// whether this rule is satisfied
        /// </summary>
        bool IsSatisfied { get; }

        /// <summary>
        /// the satisfied time
        /// </summary>
        uint CaptureTime { get; set; }

        /// <summary>
        /// when condiction statisfied.
        /// </summary>
        event EventHandler CondictionSatisfied;

        /// <summary>
        /// check rule for a point
        /// </summary>
        /// <param name="point"></param>
        void CheckRule(Point point);

        /// <summary>
        /// check rule for an enumeration of points
        /// </summary>
        /// <param name="points"></param>
        void CheckRule(IEnumerable<Point> points);

        /// <summary>
        /// send CondictionSatisfied event
        /// </summary>
        void OnCondictionSatisfied();
    }
}
