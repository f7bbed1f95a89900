/*
 * Describes one I/O mapping entry whose name, data type, offset, symbol and comment are all kept
 * as strings.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectIoMapping
    {
        public string Name { get; set; }

        public string DataType { get; set; }

        public string Offset { get; set; }

        public string Symbol { get; set; }

        public string Comment { get; set; }
    }
}
