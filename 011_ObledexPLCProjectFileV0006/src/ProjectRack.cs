/*
 * Abstract base holding a rack's identity, optional position and start addresses for its X, Y and
 * D device ranges.
 */
using System;
using System.Drawing;

namespace Obledex.PLC.ProjectFile.V0006
{
    public abstract class ProjectRack
    {
        /// <summary>
        /// Assigns a fresh Guid per instance; the public setter can still replace it.
        /// </summary>
        public ProjectRack()
        {
            Guid = Guid.NewGuid();
        }

        public int? Id { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Point? Position { get; set; }

        public uint DeviveRangeStartAddressTypeX { get; set; }
        public uint DeviveRangeStartAddressTypeY { get; set; }
        public uint DeviveRangeStartAddressTypeD { get; set; }
    }
}
