namespace Obledex.PLC.ProjectFile.V0003
{
    using System.Collections.Generic;

    /// <summary>
    ///     Rack
    ///     载台
    /// </summary>
    public sealed class ProjectEntityRack : ProjectRack
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProjectEntityRack" /> class.
        ///     实体台
        /// </summary>
        public ProjectEntityRack()
        {
            // The slot list always starts empty but not null, so slots can be added at once; a
            // rack with no modules keeps an empty list.
            this.SlotInfoList = new List<ProjectSlot>();
        }

        /// <summary>
        ///     Gets or sets the model information list.
        ///     模组带表
        /// </summary>
        /// <value>
        ///     The model information list.
        /// </value>
        public List<ProjectSlot> SlotInfoList { get; set; }
    }
}
