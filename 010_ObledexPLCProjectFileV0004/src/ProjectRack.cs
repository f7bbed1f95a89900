/*
 * Abstract base for racks that holds an optional Id, a name, an optional position and three
 * unsigned start addresses, and gives each new instance its own Guid.
 */
using System;
using System.Drawing;
using Obledex.PLC.ProjectFile.V0003;

namespace Obledex.PLC.ProjectFile.V0004
{
    public abstract class ProjectRack
    {
        #region member constructor

        /// <summary>
        /// ProjectRack constructor
        /// </summary>
        public ProjectRack()
        {
            // Each constructed rack gets a fresh random Guid, and the public setter lets callers
            // replace it later.
            Guid = Guid.NewGuid();
        }

        #endregion member constructor

        #region member property

        public int? Id { get; set; }

        public Guid Guid { get; set; }
        public string Name { get; set; }
        public Point? Position { get; set; }
        public uint DeviveRangeStartAddressTypeX { get; set; }
        public uint DeviveRangeStartAddressTypeY { get; set; }
        public uint DeviveRangeStartAddressTypeD { get; set; }
        #endregion member property

    }
}
