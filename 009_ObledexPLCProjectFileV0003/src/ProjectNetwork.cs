namespace Obledex.PLC.ProjectFile.V0003
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     <para>ProjectNetwork</para>
    ///     <para>Project Network</para>
    ///     专案内容：网络
    /// </summary>
    public sealed class ProjectNetwork
    {
        /// <summary>
        ///     <para>ProjectNetwork</para>
        ///     网络
        /// </summary>
        public ProjectNetwork()
        {
            // All three lists begin empty, not null, so a new network can be filled without
            // checks. Connections link to entries in Lines through LineId, so a line should not be
            // removed while a connection still refers to it.
            this.Nodes = new List<ProjectNode>();
            this.Lines = new List<ProjectLine>();
            this.Connections = new List<ProjectConnection>();
            // Each network gets its own new Guid; copying a network and keeping this Id would give
            // two networks the same identity.
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        ///     <para>Guid.</para>
        ///     Guid（全局唯一标识符）
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     <para>Nodes</para>
        ///     节点
        /// </summary>
        /// <value>
        ///     The nodes.
        /// </value>
        public List<ProjectNode> Nodes { get; set; }

        /// <summary>
        ///     <para>Line</para>
        ///     <para>Lines.</para>
        ///     联机方式
        /// </summary>
        /// <value>
        ///     The lines.
        /// </value>
        public List<ProjectLine> Lines { get; set; }

        /// <summary>
        ///     <para>Connections</para>
        ///     <para>Module Connections.</para>
        /// </summary>
        /// <value>
        ///     The connections.
        /// </value>
        public List<ProjectConnection> Connections { get; set; }
    }
}
