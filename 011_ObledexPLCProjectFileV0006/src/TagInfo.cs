/*
 * Holds the descriptive fields of one tag and defines equality by its name, comment and TagGuid
 * alone.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public class TagInfo
    {
        public String TagName { get; set; }
        public String TagComment { get; set; }
        public TagType TagType { get; set; }
        public String TagDataType { get; set; }
        public long TagLength { get; set; }
        public String TagAddress { get; set; }
        public String TagDescription { get; set; }
        public String TagLocation { get; set; }
        public Guid TagGuid { get; set; }
        public Guid TargetGuid { get; set; }

        /// <summary>
        /// Type, address, length, location, description and TargetGuid play no part, so two tags
        /// that differ only in address compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or any object that is not a TagInfo fails this cast and returns
            // false.
            TagInfo t = obj as TagInfo;
            if (t == null)
                return false;
            else if (String.Equals(t.TagName, this.TagName) && String.Equals(t.TagComment, this.TagComment) && t.TagGuid.Equals(this.TagGuid))
                return true;
            else
                return false;
        }

    }
}
