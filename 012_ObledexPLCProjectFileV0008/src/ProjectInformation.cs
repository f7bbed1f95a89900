/*
 * Holds the vendor id, product code, revision number and station address as unsigned integers.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectInformation
    {
        public uint VendorId { get; set; }
        public uint ProductCode { get; set; }
        public uint RevisionNo { get; set; }
        public uint StationAddress { get; set; }
    }
}
