/*
 * Sits at the top of the project tree as a station with its master node and its networks. Each new
 * station gets a fresh Guid and an empty network list, while StationUiId stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0004
{

    public sealed class ProjectStation
    {
        public ProjectStation()
        {
            Networks = new List<ProjectNetworkBase>();
            Guid = Guid.NewGuid();
            StationUiId = null;
        }

        public int Id { get; set; }

        public ulong? StationUiId { get; set; }

        public Guid Guid { get; set; }

        /// <summary>
        /// There are child list inside
        /// </summary>
        public ProjectNode MasterNode { get; set; }

        public List<ProjectNetworkBase> Networks { get; set; }
    }
}
