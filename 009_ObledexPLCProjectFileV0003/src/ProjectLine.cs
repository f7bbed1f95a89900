namespace Obledex.PLC.ProjectFile.V0003
{
    using System;
    using System.Drawing;
    using Obledex.PLC.ProjectFile.V0006;

    /// <summary>
    ///     <para>ProjectLine</para>
    ///     <para>Project Line</para>
    ///     专案内容：链接
    /// </summary>
    public sealed class ProjectLine
    {
        /// <summary>
        ///     <para>ProjectLine</para>
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        public ProjectLine(ProtocolType protocol)
        {
            // The protocol is required at construction, so every line carries one from the start,
            // while Color and Name stay at their defaults until they are set.
            this.Protocol = protocol;
            // A new Guid is made here so that connections can refer to this line through their
            // LineId; replacing it afterwards would break any connection that already points to
            // it.
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        ///     <para>Id</para>
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id { get; set; }

        /// <summary>
        ///     <para>Color</para>
        /// </summary>
        /// <value>The color.</value>
        public Color Color { get; set; }

        /// <summary>
        ///     <para>Protocol</para>
        /// </summary>
        /// <value>The protocol.</value>
        public ProtocolType Protocol { get; set; }

        /// <summary>
        ///     <para>Name</para>
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }
}
