namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    ///     Slot
    ///     模组带
    /// </summary>
    public sealed class ProjectSlot
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProjectSlot" /> class.
        ///     模组带
        /// </summary>
        public ProjectSlot()
        {
            // A slot starts with no module in it, so code that reads ModuleInfo has to handle null
            // for empty slots.
            this.ModuleInfo = null;
            // A value of -1 marks an index that has not been assigned. Because the type is
            // nullable, null is also possible, so readers have to handle both -1 and null.
            this.SlotIndex = -1;
        }

        /// <summary>
        ///     Gets or sets the module information.
        ///     模组带
        /// </summary>
        /// <value>
        ///     The module information.
        /// </value>
        public ProjectModule ModuleInfo { get; set; }

        /// <summary>
        ///     Gets or sets the index of the slot.
        ///     插槽索引
        /// </summary>
        /// <value>
        ///     The index of the slot.
        /// </value>
        public int? SlotIndex { get; set; }
    }
}
