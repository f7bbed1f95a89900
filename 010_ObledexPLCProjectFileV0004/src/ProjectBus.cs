/*
 * Holds one bus of a network: its protocol, Guid identity, display name and color. The constructor
 * sets all four, and each stays writable afterwards; ProjectConnection.BusId refers to a bus by
 * this Id.
 */
using System;
using System.Drawing;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectBus
    {
        public ProjectBus(ProtocolType protocol, Guid id, string userDefineName, Color color)
        {
            this.Protocol = protocol;
            this.Id = id;
            this.UserDefineName = userDefineName;
            this.Color = color;
        }
        public Guid Id { get; set; }

        public Color Color { get; set; }

        public ProtocolType Protocol { get; set; }

        public string UserDefineName { get; set; }
    }
}
