namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     <para>ProjectDdfParameterValue</para>
    ///     <para>Project Ddf Parameter Value</para>
    ///     专案内容：Ddf参数值
    /// </summary>
    public sealed class ProjectDdfParameterValue
    {
        /// <summary>
        ///     <para>ProjectDdfParameterValue</para>
        /// </summary>
        public ProjectDdfParameterValue()
        {
        }

        /// <summary>
        ///     <para>Param_N</para>
        ///     <para>Parameter Number</para>
        ///     <para>参数列号</para>
        /// </summary>
        public uint Param_N { get; set; }

        /// <summary>
        ///     <para>Value</para>
        ///     <para>Parameter Value</para>
        ///     <para>参数值</para>
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     <para>UserComments</para>
        ///     <para>User Comments</para>
        /// </summary>
        public string[] UserComments { get; set; }

        /// <summary>
        ///     <para>DMappingStartAddress</para>
        ///     <para>D Mapping Start Address</para>
        /// </summary>
        public string DMappingStartAddress { get; set; }
    }
}
