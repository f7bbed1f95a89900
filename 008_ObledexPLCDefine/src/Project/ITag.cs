using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Collections.Generic;

namespace Obledex.PLC.Define.Project
{
    /// <summary>
    /// SaveTagToFile writes into the given Ini under location and passes tagCount and
    /// noTagNameCount as ReferenceInt so the counts can be updated through them across calls.
    /// </summary>
    public interface ITagBehavior
    {
        /// <summary>
        /// Load Tag From TagInfo List
        /// </summary>
        void LoadTagFromFile(List<TagInfo> tagList);
        /// <summary>
        /// Save Tag To File(programing block/module)
        /// </summary>
        void SaveTagToFile(Obledex.PLC.Common.Utility.IO.Ini ini, string location, Obledex.PLC.Common.Utility.ReferenceInt tagCount, Obledex.PLC.Common.Utility.ReferenceInt noTagNameCount, Guid targetGuid);
        /// <summary>
        /// update Tag info, for example,(DeviceRange)
        /// </summary>
        void SetTagInfo();
        /// <summary>
        /// Clear All Inner PLC Tag
        /// </summary>
        void ClearAllTag();
        /// <summary>
        ///  Set Tag Default Name
        /// </summary>
        /// <param name="name"> name string</param>
        /// <param name="skipAlreadyExist"></param>
        /// <param name="autoCorrectTagName"></param>
        void SetDefaultName(string name, bool skipAlreadyExist, Func<Guid, string, string> autoCorrectTagName);
        /// <summary>
        ///  Check the tag name duplicate
        /// </summary>
        /// <param name="tagGuid"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        bool CheckTagNameDuplicate(Guid tagGuid, string newName);

        /// <summary>
        /// Get All Tag List
        /// </summary>        
        /// <returns></returns>
        List<ITag> GetAllTagList();
    }

    /// <summary>
    /// TagGuid identifies the tag; TargetGuid names the programming block or module that owns it.
    /// </summary>
    public interface ITag
    {
        string TagName { get; set; }
        string TagComment { get; set; }
        TagType TagType { get; }
        string TagDataType { get; set; }
        long TagLength { get; set; }
        /// <summary>
        ///  Target Address
        /// </summary>
        string TagAddress { get; set; }
        /// <summary>
        ///  Tag Description
        /// </summary>
        string TagDescription { get; }
        /// <summary>
        /// TagLocation, TagType and TagDescription have getters only, so they cannot be set through
        /// this interface.
        /// </summary>
        string TagLocation { get; }
        /// <summary>
        ///  Tag Guid, A unique identifier for this tag.
        /// </summary>
        Guid TagGuid { get; set; }
        /// <summary>
        ///  ProgramBlock or Module, the place this tag own to.
        /// </summary>
        Guid TargetGuid { get; set; }
        /// <summary>
        /// Get Device Range by Address.
        /// </summary>
        /// <returns></returns>
        string GetDeviceRangeString();
    }
}
