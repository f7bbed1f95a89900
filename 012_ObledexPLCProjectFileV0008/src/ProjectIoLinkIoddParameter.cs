namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectIoLinkDevice"/>內的 <see cref="ProjectIoLinkDevice.ModifiedParameterList"/>
    /// </summary>
    public class ProjectIoLinkIoddParameter
    {
        // Update() 來源
        public ushort Index { get; set; }
        /// <summary>
        /// Index is a ushort and SubIndex a byte, which limits them to 65535 and 255.
        /// </summary>
        public byte SubIndex { get; set; }
        public string Value { get; set; }
        public bool IsProcessDataCondition { get; set; }
    }
}
