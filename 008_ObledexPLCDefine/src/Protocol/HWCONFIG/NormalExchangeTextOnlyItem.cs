/*
 * A tag row for normal hardware exchange data that carries only description and address text. The
 * constructor fixes Length to 1, DataUnit to Word and TagKey to the address given at that time. It
 * also blanks the tag fields and assigns a fresh Guid. TagName and TagComment raise
 * PropertyChanged on every set; the other tag properties do not.
 */
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Define.Project;
using System;
using System.Linq;

namespace Obledex.PLC.Define.Protocol.HWCONFIG
{
    public class NormalExchangeTextOnlyItem : PropertyObservable, ITag
    {
        public NormalExchangeTextOnlyItem(string description, string address)
        {
            Description = description;
            Address = address;
            Length = 1;
            // TagKey is copied once and has no setter, so later changes to Address do not change
            // the key.
            TagKey = Address;
            DataUnit = DataUnit.Word;

            TagName = string.Empty;
            TagComment = string.Empty;
            TagAddress = string.Empty;
            TagDataType = string.Empty;
            TagLength = 0;
            // Each instance gets its own Guid, while TargetGuid stays Guid.Empty and TagLocation
            // stays null until set.
            TagGuid = Guid.NewGuid();
        }

        public string Description { get; set; }
        public string Address { get; set; }
        public int Length { get; }
        public string TagKey { get; }
        public DataUnit DataUnit { get; }


        #region Implement of ITag

        private string _tagName;
        private string _tagComment;


        public string TagName
        {
            get => _tagName;
            set
            {
                _tagName = value;
                // Raises the event even when the value is unchanged.
                OnPropertyChanged(nameof(TagName));
            }
        }


        public string TagComment
        {
            get => _tagComment;
            set
            {
                _tagComment = value;
                OnPropertyChanged(nameof(TagComment));
            }
        }

        /// <summary>
        /// The type is fixed, so every instance reports Hardware_Normal_Exchange.
        /// </summary>
        public Obledex.PLC.ProjectFile.V0006.TagType TagType => Obledex.PLC.ProjectFile.V0006.TagType.Hardware_Normal_Exchange;
        public string TagDataType { get; set; }

        public long TagLength { get; set; }
        public string TagAddress { get; set; }

        /// <summary>
        /// Comes from Exchange Text Description
        /// </summary>
        public string TagDescription { get => Description.Trim(); }
        public string TagLocation { get; set; }

        public Guid TagGuid { get; set; }
        public Guid TargetGuid { get; set; }

        #endregion Implement of ITag

        /// <summary>
        /// Returns the address text unchanged as the device range.
        /// </summary>
        public string GetDeviceRangeString()
        {
            return Address;
        }
    }
}
