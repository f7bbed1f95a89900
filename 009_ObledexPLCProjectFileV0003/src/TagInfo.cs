/*
 * Holds one tag record that LoadTag fills from one section of the .tag INI file, with its type
 * taken from TagType and two Guids for the tag and its target.
 */
using System;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0003
{
    public class TagInfo
    {
        public string TagName { get; set; }
        public string TagComment { get; set; }
        public TagType TagType { get; set; }
        public string TagDataType { get; set; }
        public long TagLength { get; set; }
        public string TagAddress { get; set; }
        public string TagDescription { get; set; }
        public string TagLocation { get; set; }
        public Guid TagGuid { get; set; }
        public Guid TargetGuid { get; set; }
        /// <summary>
        /// Two tags are equal when TagName, TagComment and TagGuid all match exactly; type,
        /// address, length and the other fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagInfo info = obj as TagInfo;

            if (info == null)
                return false;

            if (string.Equals(info.TagName, TagName) &&
                string.Equals(info.TagComment, TagComment) &&
                info.TagGuid.Equals(TagGuid)
             )
                return true;
            else
                return false;
        }
    }
}
