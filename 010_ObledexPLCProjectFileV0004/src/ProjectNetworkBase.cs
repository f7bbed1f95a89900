/*
 * Forms the base of a network: it owns the network's nodes, buses and connections and leaves the
 * protocol to each derived class. The constructor takes the network Id and creates all three lists
 * empty.
 */
using System;
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public abstract class ProjectNetworkBase
    {
        public ProjectNetworkBase(Guid networkId)
        {
            this.Nodes = new List<IFieldBusNode>();
            this.Buses = new List<ProjectBus>();
            this.Connections = new List<ProjectConnection>();
            this.Id = networkId;
        }
        public Guid Id { get; set; }
        /// <summary>
        /// This is abstract, so each network type supplies its own protocol;
        /// ProjectNetworkEtherNetIP returns a fixed value and ignores any assignment.
        /// </summary>
        public abstract ProtocolType Protocol { get; set; }
        /// <summary>
        /// Index 0 is master node;
        /// </summary>
        public List<IFieldBusNode> Nodes { get; set; }
        // maximum bus is equal number of nodes
        public List<ProjectBus> Buses { get; set; }
        public List<ProjectConnection> Connections { get; set; }
    }
}
