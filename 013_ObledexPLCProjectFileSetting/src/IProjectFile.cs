/*
 * Defines a project file contract with a settable name and version.
 */
using System;

namespace Obledex.PLC.ProjectFile.Setting
{
    public interface IProjectFile
    {
        String Name { get; set; }

        System.Version Version { get; set; }
    }
}
