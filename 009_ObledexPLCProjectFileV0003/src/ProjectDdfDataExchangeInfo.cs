namespace Obledex.PLC.ProjectFile.V0003
{
    using System.Collections.Generic;

    /// <summary>
    ///     <para>DataExchangeSetting</para>
    ///     <para>DataExchangeSetting</para>
    ///     数据交换设定
    /// </summary>
    public sealed class ProjectDdfDataExchangeInfo
    {
        /// <summary>
        ///     <para>DataExchangeSetting</para>
        /// </summary>
        public ProjectDdfDataExchangeInfo() => this.Rows = new List<ProjectDdfDataExchangeInfoRow>();

        /// <summary>
        ///     <para>DataExchangeSettingRows</para>
        ///     <para>Data Exchange Setting Rows</para>
        ///     資料交換設定表格內容
        /// </summary>
        /// <value>The rows.</value>
        public List<ProjectDdfDataExchangeInfoRow> Rows { get; set; }

        /// <summary>
        ///     <para>IsEnabled</para>
        ///     <para>Is Enabled</para>
        ///     <para>表格启用</para>
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        ///     <para>UpdateCycle</para>
        ///     <para>Update Cycle</para>
        ///     <para>更新周期</para>
        /// </summary>
        public uint UpdateCycle { get; set; }

        /// <summary>
        ///     <para>ConnectionTimeout</para>
        ///     <para>Connection Timeout</para>
        /// </summary>
        public uint ConnectionTimeout { get; set; }

        /// <summary>
        ///     <para>IsSupportReadWriteSynchronization</para>
        ///     <para>Is Support Read Write Sync</para>
        ///     <para>支持读写同步</para>
        /// </summary>
        public bool IsSupportReadWriteSynchronization { get; set; }

        /// <summary>
        ///     <para>SlaveAddress</para>
        ///     <para>Slave Address</para>
        ///     <para>从机地址</para>
        /// </summary>
        public uint SlaveAddress { get; set; }

        /// <summary>
        ///     <para>IpAddress</para>
        ///     <para>Ip Address</para>
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        ///     <para>RemoteDeviceType</para>
        ///     <para>Remote Device Type</para>
        /// </summary>
        public DeviceType RemoteDeviceType { get; set; }

        /// <summary>
        ///     <para>IdCellMerge</para>
        ///     <para>Id Cell Merge</para>
        ///     <para>-1: 没有合并 / 其他：被合并</para>
        /// </summary>
        public int IdCellMerge { get; set; }
    }
}
