/*
 * Links a building block to a bus Guid; the properties have no setters, so the constructor fixes
 * all three values.
 */
using System;

namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectConnection
    {
        public ProjectConnection(Guid id, Guid busId, BuildingBlock buildingBlock)
        {
            Id = id;
            BusId = busId;
            BuildingBlock = buildingBlock;
        }
        public Guid Id { get; }
        
        public Guid BusId { get; }

        public BuildingBlock BuildingBlock { get; }
    }
}
