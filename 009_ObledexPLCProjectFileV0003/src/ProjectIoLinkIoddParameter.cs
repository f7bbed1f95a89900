namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>ProjectIoLinkIoddParameter</para>
    ///     <para>Project Project Io Link Iodd Parameter</para>
    ///     <para>专案内容：IoddParameter数据</para>
    /// </summary>
    public class ProjectIoLinkIoddParameter
    {
        /// <summary>
        ///     <para>ProjectIoLinkIoddParameter</para>
        /// </summary>
        public ProjectIoLinkIoddParameter()
        {
        }

        /// <summary>
        ///     <para>Index</para>
        /// </summary>
        public ushort Index { get; set; }

        /// <summary>
        ///     <para>Sub Index</para>
        /// </summary>
        public byte SubIndex { get; set; }

        /// <summary>
        ///     <para>Value</para>
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     <para>Parameter.DataTypeInformation.DataType = StringT.Value and
        ///         Parameter.DataTypeInformation.BitLength &gt; 8</para>
        /// </summary>
        public bool IsProcessDataCondition { get; set; }
    }
}
