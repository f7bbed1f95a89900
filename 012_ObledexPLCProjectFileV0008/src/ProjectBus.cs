/*
 * Describes one bus in a network: its protocol, identifier, user-defined name and display color.
 * The constructor sets all four, each stays settable, and ProjectNetworkBase keeps these in its
 * Buses list.
 */
using System;
using System.Drawing;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectBus
    {
        public ProjectBus(ProtocolType protocol, Guid id, string userDefineName, Color color)
        {
            Protocol = protocol;
            Id = id;
            UserDefineName = userDefineName;
            Color = color;
        }
        public Guid Id { get; set; }

        public Color Color { get; set; }
        
        public ProtocolType Protocol { get; set; }

        public string UserDefineName { get; set; }
    }
}
