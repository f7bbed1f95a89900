/*
 * A numbered EtherCAT slot that may hold a module, named by a nullable ident and a nullable id.
 */
using System;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectEcatSlot
    {
        public uint Index { get; set; }
        public uint? ModuleIdent { get; set; }
        public Guid? ModuleId { get; set; }
    }
}
