namespace Obledex.PLC.ProjectFile.V0003
{
    using System;
    using System.Collections.Generic;

    using Obledex.PLC.Common.Utility;
    using Obledex.PLC.ProjectFile.V0006;

    /// <summary>
    ///     <para>ProjectModule</para>
    ///     <para>Project Module</para>
    ///     专案内容：模组
    /// </summary>
    public sealed class ProjectModule
    {
        /// <summary>
        ///     <para>ProjectModule</para>
        /// </summary>
        public ProjectModule()
        {
            // Both ids start at -1, which stands apart from any real non-negative module number;
            // keeping them as ReferenceInt objects lets one id value be shared by reference where
            // the same instance is assigned to more than one place.
            this.Id = new ReferenceInt(-1);
            // A SyncId of -1 keeps the module from being tied to any synchronized module until one
            // is assigned.
            this.SyncId = new ReferenceInt(-1);
            // The Guid is left empty here and must be assigned before anything relies on it to
            // tell modules apart.
            this.Guid = default(Guid);
            // Both lists start empty so that parameters and data exchange tables can be added at
            // once; DeviceRange, by contrast, is not created here and stays null until it is set.
            this.DdfParameterValues = new List<ProjectDdfParameterValue>();
            this.DdfDataExchangeList = new List<ProjectDdfDataExchange>();
        }

        /// <summary>
        ///     <para>Id</para>
        ///     <para>Module Id</para>
        ///     模块编号
        /// </summary>
        /// <value>The identifier.</value>
        public ReferenceInt Id { get; set; }

        /// <summary>
        ///     <para>Sync Module Id</para>
        ///     <para>被同步的模块编号</para>
        /// </summary>
        public ReferenceInt SyncId { get; set; }

        /// <summary>
        ///     <para>Module Guid</para>
        ///     <para>模块GUID</para>
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        ///     <para>Name</para>
        ///     <para>Module Name</para>
        ///     模块名称
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        ///     <para>Is Main Module</para>
        ///     <para>Is Main Module</para>
        ///     可扩充 / 本体
        /// </summary>
        public bool IsMainModule { get; set; }

        /// <summary>
        ///     <para>Is Group Master</para>
        ///     <para>Is Group Master</para>
        /// </summary>
        public bool IsGroupMaster { get; set; }

        /// <summary>
        ///     <para>Comment</para>
        ///     <para>Module comment</para>
        ///     模块讲解
        /// </summary>
        /// <value>The comment.</value>
        public string Comment { get; set; }

        /// <summary>
        ///     <para>Enable</para>
        ///     <para>Module is enable</para>
        ///     模块是否有使用
        /// </summary>
        /// <value>The enable.</value>
        public bool? Enable { get; set; }

        /// <summary>
        ///     <para>Is Power Module</para>
        ///     <para>Is Power Module</para>
        /// </summary>
        public bool IsPowerModule { get; set; }

        /// <summary>
        ///     <para>DDF Version</para>
        ///     <para>DDF Version</para>
        ///     <para>预设值 1.00</para>
        ///     <para>The default value is 1.00</para>
        /// </summary>
        public string DdfVersion { get; set; }

        /// <summary>
        ///     <para>ProductCode</para>
        ///     <para>Ddf File Product Code</para>
        ///     <para>产品代码，当作产品序号</para>
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        ///     <para>Is Master Node</para>
        ///     <para>Is Master Node</para>
        /// </summary>
        public bool IsMasterNode { get; set; }

        /// <summary>
        ///     <para>HostDevice</para>
        ///     <para>Host Device</para>
        ///     模块系列
        /// </summary>
        public RoughProductSeries HostDevice { get; set; }

        /// <summary>
        ///     <para>Parameter</para>
        ///     <para>Module DDF Parameter Value</para>
        ///     模块DDF参数
        /// </summary>
        public List<ProjectDdfParameterValue> DdfParameterValues { get; set; }

        /// <summary>
        ///     <para>Data Exchange</para>
        ///     <para>Module Data Exchange</para>
        ///     模块数据交换
        /// </summary>
        public List<ProjectDdfDataExchange> DdfDataExchangeList { get; set; }

        /// <summary>
        ///     <para>Device Range</para>
        ///     <para>Device Range</para>
        /// </summary>
        /// <value>The device range.</value>
        public ProjectDeviceRange DeviceRange { get; set; }
    }
}
