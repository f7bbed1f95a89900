/*
 * Links a building block to a bus by storing the bus Guid in BusId. All three values are fixed at
 * construction, since none of them has a setter.
 */
using System;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectConnection
    {
        public ProjectConnection(Guid id, Guid busId, BuildingBlock buildingBlock)
        {
            this.Id = id;
            this.BusId = busId;
            this.BuildingBlock = buildingBlock;
        }
        public Guid Id { get; }
        public Guid BusId { get; }
        public BuildingBlock BuildingBlock { get; }
    }
}
