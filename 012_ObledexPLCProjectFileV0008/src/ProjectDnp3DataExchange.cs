/*
 * DNP3 data exchange settings: a table with limits such as maximum connections, sessions and
 * quantity per row, holding rows that each map a local register range to remote nodes of one
 * session. The table's protocol is fixed to DNP3 and cannot be set.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    using System.Collections.Generic;

    using Obledex.PLC.ProjectFile.V0006;
    using Obledex.PLC.ProjectFile.V0006.Dnp3;

    /// <summary>
    /// The DNP3 specfied data exchange information.
    /// </summary>
    public class ProjectDnp3DataExchangeInfo
    {
        public ProjectDnp3DataExchangeInfo()
        {
        }

        public int Id { get; set; }

        public bool IsEnabled { get; set; }

        public ushort RemoteSessionNumber { get; set; }

        public Dnp3RegisterType LocalDeviceType { get; set; }

        public uint LocalStartAddress { get; set; }

        public RemoteDataType RemoteDataType { get; set; }

        public RemoteDataFormat RemoteDataFormat { get; set; }

        public uint RemoteNodeNumber { get; set; }

        public ushort RemoteNodeQuantity { get; set; }
    }

    /// <summary>
    /// Represents a set of data exchange rows with table information.
    /// </summary>
    public sealed class ProjectDnp3DataExchangeTable
    {
        public ProjectDnp3DataExchangeTable()
        {
            // Rows starts empty and non-null, so a new table has no rows until some are added.
            Rows = new List<ProjectDnp3DataExchangeInfo>();
        }

        /// <summary>
        /// Getter only, so every table reports DNP3 whatever data it was built or loaded from.
        /// </summary>
        public ProtocolType ProtocolType
        {
            get => ProtocolType.DNP3;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public uint MaxConnections { get; set; }

        public uint MaxSessionNumber { get; set; }

        /// <summary>
        /// The Max values are stored limits; nothing in this class checks Rows against them.
        /// </summary>
        public uint MaxQuantityPerRow { get; set; }

        public uint MaxRemoteNodeNumber { get; set; }

        public uint MaxLocalStartAddress { get; set; }

        public List<ProjectDnp3DataExchangeInfo> Rows { get; set; }

        public DataExchangeMode DataExchangeMode { get; set; }
    }
}
