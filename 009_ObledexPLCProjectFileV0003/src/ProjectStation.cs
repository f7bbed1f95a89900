namespace Obledex.PLC.ProjectFile.V0003
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     <para>Project Station Setting</para>
    ///     站号设定
    /// </summary>
    public sealed class ProjectStation
    {
        /// <summary>
        ///     <para>Initialize ProjectStation</para>
        ///     <para>工作站</para>
        /// </summary>
        public ProjectStation()
        {
            // The network list starts empty, but MasterNode is not created and stays null until it
            // is set.
            this.Networks = new List<ProjectNetwork>();
            // Each station gets a new Guid to identify the machine, which is separate from the
            // numeric Id that the caller sets.
            this.Guid = Guid.NewGuid();
            // A null StationUiId means no display ordering value has been given yet, so any code
            // that sorts stations for display has to deal with null.
            this.StationUiId = null;
        }

        /// <summary>
        ///     <para>Id</para>
        ///     <para>Id of the device station</para>
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     <para>StationUiId</para>
        ///     <para>StationUiId</para>
        ///     <para>屏显时用于正确排序的Uid</para>
        /// </summary>
        public ulong? StationUiId { get; set; }

        /// <summary>
        ///     <para>Guid</para>
        ///     <para>机台Guid</para>
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        ///     <para>MasterNode</para>
        ///     <para>Setting for the Node</para>
        ///     节点所需之设定
        /// </summary>
        public ProjectNode MasterNode { get; set; }

        /// <summary>
        ///     <para>Networks</para>
        ///     网络
        /// </summary>
        public List<ProjectNetwork> Networks { get; set; }
    }
}
