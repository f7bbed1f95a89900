/*
 * Base for racks. The constructor gives each rack a new Guid and position (0,0), while the
 * nullable Id starts null. The rack also holds start addresses for the X, Y and D device ranges.
 */
using System;
using System.Drawing;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 機架資訊基底
    /// </summary>
    public abstract class ProjectRack
    {
        /// <summary>
        /// Rack 建構子
        /// </summary>
        public ProjectRack()
        {
            Guid = System.Guid.NewGuid();
            Position = new Point(0, 0);
        }
        public int? Id { get; set; }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Position is nullable, so it can still be cleared after the constructor sets it.
        /// </summary>
        public Point? Position { get; set; }

        public uint DeviveRangeStartAddressTypeX { get; set; }

        public uint DeviveRangeStartAddressTypeY { get; set; }

        public uint DeviveRangeStartAddressTypeD { get; set; }
    }
}
