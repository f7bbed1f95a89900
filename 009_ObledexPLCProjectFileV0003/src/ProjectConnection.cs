namespace Obledex.PLC.ProjectFile.V0003
{
    using System;

    /// <summary>
    ///     <para>Project Connection</para>
    ///     专案内容：连线
    /// </summary>
    public sealed class ProjectConnection
    {
        /// <summary>
        ///     <para>ProjectConnection</para>
        /// </summary>
        public ProjectConnection()
        {
            // Each new connection gets a fresh identity, so a connection that is built first and
            // filled in later must not have its Id overwritten with a shared value.
            this.Id = Guid.NewGuid();
            // An empty Guid means the connection is not yet mapped to any line; it is set to a
            // line's Id by whoever attaches it.
            this.LineId = default(Guid);
            this.BuildingBlock = null;
        }

        /// <summary>
        ///     <para>Id</para>
        ///     <para>连线Id</para>
        /// </summary>
        /// <value>Guid.</value>
        public Guid Id { get; set; }

        /// <summary>
        ///     <para>LineId</para>
        ///     <para>用于映射到Line</para>
        /// </summary>
        /// <value>Guid.</value>
        public Guid LineId { get; set; }

        /// <summary>
        ///     <para>BuildingBlock</para>
        ///     <para>模块</para>
        /// </summary>
        /// <value>The building block.</value>
        public BuildingBlock BuildingBlock { get; set; }
    }
}
