/*
 * Base for a protocol network, holding its nodes, buses and connections, with each derived class
 * fixing Protocol. Both constructors create the three lists empty, and only the Guid constructor
 * sets Id.
 */
using System;
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public abstract class ProjectNetworkBase
    {
        public ProjectNetworkBase(Guid networkId)
        {
            Nodes = new List<IFieldBusNode>();
            Buses = new List<ProjectBus>();
            Connections = new List<ProjectConnection>();
            Id = networkId;
        }
        /// <summary>
        /// Id keeps its default value here unless assigned later.
        /// </summary>
        public ProjectNetworkBase()
        {
            Nodes = new List<IFieldBusNode>();
            Buses = new List<ProjectBus>();
            Connections = new List<ProjectConnection>();
        }
        public Guid Id { get; set; }

        public List<IFieldBusNode> Nodes { get; set; }

        public List<ProjectBus> Buses { get; set; }

        public List<ProjectConnection> Connections { get; set; }

        public abstract ProtocolType Protocol { get; set; }
    }
}
