/*
 * Describes one init command addressed by index and subindex, with its value, comment, modify
 * symbol, transitions and an optional depending slot.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Obledex.PLC.ProjectFile.V0006;



namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// The debugger shows each command as "Index:SubIndex, Value = ..., ModifySymbol" instead of
    /// the type name.
    /// </summary>
    [DebuggerDisplay("{Index}:{SubIndex}, Value = {Value}, {ModifySymbol}")]
    public class ProjectInitCommand
    {
        public ProjectInitCommand()
        {
            // Transitions starts empty, so callers can add to it without a null check.
            Transitions = new List<Transition>();
        }

        public uint Index { get; set; }

        public uint SubIndex { get; set; }

        public bool CompleteAccess { get; set; }

        #region porperty

        public string Value { get; set; }

        public string Comment { get; set; }

        public ModifySymbol ModifySymbol { get; set; }

        public List<Transition> Transitions { get; set; }


        /// <summary>
        /// 根據 ECAT 的 DependingSlot 來取得資料
        /// </summary>
        public uint? DependingSlot { get; set; }

        #endregion
    }
}
