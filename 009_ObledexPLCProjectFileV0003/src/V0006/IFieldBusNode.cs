/*
 * Requires implementers to expose a settable Guid Id property.
 */
using System;

namespace Obledex.PLC.ProjectFile.V0006
{
    public interface IFieldBusNode
    {
        Guid Id { get; set; }
    }
}
