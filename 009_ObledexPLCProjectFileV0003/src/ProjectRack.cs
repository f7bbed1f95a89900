/*
 * Abstract base for project racks, holding identity, an optional drawing position and three start
 * addresses; each new instance gets a fresh Guid.
 */
using System.Drawing;

namespace Obledex.PLC.ProjectFile.V0003
{
    public abstract class ProjectRack
    {
        public ProjectRack()
        {
            Guid = System.Guid.NewGuid();
        }

        public int? Id { get; set; }
        public System.Guid Guid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Null means that no position is set.
        /// </summary>
        public Point? Position { get; set; }
        public uint DeviveRangeStartAddressTypeX { get; set; }
        public uint DeviveRangeStartAddressTypeY { get; set; }
        public uint DeviveRangeStartAddressTypeD { get; set; }
    }
}
