namespace Obledex.PLC.ProjectFile.V0003
{
    using System.Collections.Generic;
    using Obledex.PLC.ProjectFile.V0006;

    /// <summary>
    ///     <para>ProjectDataExchange</para>
    ///     <para>Project Data Exchange Setting</para>
    ///     专案内容：数据交换设定
    /// </summary>
    public sealed class ProjectDdfDataExchange
    {
        /// <summary>
        ///     <para>ProjectDataExchange</para>
        /// </summary>
        public ProjectDdfDataExchange() => this.DdfDataExchangeInfoList = new List<ProjectDdfDataExchangeInfo>();

        /// <summary>
        ///     <para>Id</para>
        ///     <para>Data Exchange Id</para>
        ///     数据交换编号
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }

        /// <summary>
        ///     <para>Name</para>
        ///     <para>Data Exchange Name</para>
        ///     数据交换名称
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        ///     <para>ProtocolType</para>
        ///     <para>Protocol Type</para>
        /// </summary>
        /// <value>The protocol type.</value>
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        ///     <para>DataExchangeSetting</para>
        ///     <para>Data Exchange Setting</para>
        ///     数据交换设定
        /// </summary>
        /// <value>The data exchange info list.</value>
        public List<ProjectDdfDataExchangeInfo> DdfDataExchangeInfoList { get; set; }

        /// <summary>
        ///     <para>DataExchangeMode</para>
        ///     <para>Data Exchange Mode</para>
        ///     数据交换模式
        /// </summary>
        /// <value>The data exchange mode.</value>
        public DataExchangeMode DataExchangeMode { get; set; }

        /// <summary>
        ///     <para>AutonScanFirstTime</para>
        ///     <para>Auton Scan First Time</para>
        /// </summary>
        public bool AutonScanFirstTime { get; set; }

        /// <summary>
        ///     <para>UpdateCycleApplyToAll</para>
        ///     <para>Update Cycle Apply To All</para>
        /// </summary>
        public bool UpdateCycleApplyToAll { get; set; }

        /// <summary>
        ///     <para>ConnectionTimeoutApplyToAll</para>
        ///     <para>Connection Timeout Apply To All</para>
        /// </summary>
        public bool ConnectionTimeoutApplyToAll { get; set; }
    }
}
