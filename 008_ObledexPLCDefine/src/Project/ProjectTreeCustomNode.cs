/*
 * Represents one node of a project tree, holding its display text, parent link, node type and the
 * station, network, node, rack, module and slot identifiers it refers to. IDs come from one static
 * counter shared by all instances, and every constructor takes its current value and then
 * increments it. Building a Folder through the name-and-type constructor resets the counter to 0,
 * so that folder gets ID 0 and later nodes count up from 1. After construction, only Text and
 * ModuleId can change.
 */
using System;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Project
{
    public sealed class ProjectTreeCustomNode : PropertyObservable
    {
        private string _text;

        private readonly Guid _nodeId;
        private readonly Guid _rackId;
        private readonly int? _slotIndex;
        
        /// <summary>
        /// Same as the overload below, except that SlotIndex is always null.
        /// </summary>
        public ProjectTreeCustomNode(int parentId, string name, ProjectTreeNodeType type,
                                         Guid stationId, Guid networkId, Int32 networkUiId,
                                         Guid nodeId, Guid rackId, Guid moduleId)
        {
            Type = type;
            ParentID = parentId;
            Text = name;
            // Takes the current counter value and advances it. For example, a counter at 5 gives
            // this node ID 5 and leaves 6 for the next node.
            ID = _autoId++;
            StationId = stationId;
            NetworkId = networkId;
            NetworkUiId = networkUiId;

            _nodeId = nodeId;
            _rackId = rackId;
            _slotIndex = null;

            ModuleId = moduleId;
        }

        public ProjectTreeCustomNode(int parentId, string name, ProjectTreeNodeType type,
                                         Guid stationId, Guid networkId, Int32 networkUiId,
                                         Guid nodeId, Guid rackId, Guid moduleId, int? slotIndex)
        {
            Type = type;
            ParentID = parentId;
            Text = name;
            ID = _autoId++;
            StationId = stationId;
            NetworkId = networkId;
            NetworkUiId = networkUiId;

            _nodeId = nodeId;
            _rackId = rackId;
            _slotIndex = slotIndex;

            ModuleId = moduleId;
        }

        public ProjectTreeCustomNode(string name, ProjectTreeNodeType type)
        {
            if (type == ProjectTreeNodeType.Folder)
            {
                // After this reset, IDs handed out before the folder was created can be handed out
                // again.
                _autoId = 0;
            }

            Type = type;
            Text = name;
            ID = _autoId++;
            ParentID = -1;

            _nodeId = Guid.Empty;
            _rackId = Guid.Empty;
            _slotIndex = null;

            ModuleId = Guid.Empty;
        }

        /// <summary>
        /// Starts at 1, so nodes created before any Folder get IDs from 1 upward.
        /// </summary>
        private static int _autoId = 1;

        public Int32 ID { get; }

        public Int32 ParentID { get; }

        [Display(ResourceType = typeof(UserInterface), Name = "Device")]
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                // The value is stored before the notification is raised, so listeners read the new
                // text. SetProjectName also goes through this setter and raises the same
                // notification.
                OnPropertyChanged(nameof(Text));
            }
        }

        [Display(AutoGenerateField = false)]
        public ProjectTreeNodeType Type { get; }

        [Display(AutoGenerateField = false)]
        public Guid StationId { get; }

        [Display(AutoGenerateField = false)]
        public Guid NetworkId { get; }

        [Display(AutoGenerateField = false)]
        public Int32 NetworkUiId { get; }

        [Display(AutoGenerateField = false)]
        public Guid NodeId => _nodeId;

        [Display(AutoGenerateField = false)]
        public Guid RackId => _rackId;

        [Display(AutoGenerateField = false)]
        public Guid ModuleId { get; private set; }

        [Display(AutoGenerateField = false)]
        public int? SlotIndex => _slotIndex;

        public void SetProjectName(string projectName)
        {
            Text = projectName;
        }

        public void SetModuleId(Guid moduleId)
        {
            ModuleId = moduleId;
        }
    }
}
