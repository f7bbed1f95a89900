namespace Obledex.PLC.Define.Project
{
    using System.Collections.Generic;

    using  Obledex.PLC.Define.Enum;
    /// <summary>
    /// General combobox row.
    /// </summary>
    public sealed class GeneralComboboxRow<T> : IGeneralRow
    {
        /// <summary>
        /// Value and DefaultValue are stored as given; the constructor does not check them against
        /// DisplayItemList.
        /// </summary>
        public GeneralComboboxRow(EnvironmentSettingGeneralInfo typeName, object value, object defaultValue, List<T> displayItemList)
        {
            this.TypeName = typeName; this.Value = value; this.DefaultValue = defaultValue; this.DisplayItemList = displayItemList;
        }


        /// <summary>
        /// Gets or sets the type name.
        /// </summary>
        public EnvironmentSettingGeneralInfo TypeName { get; set; }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value { get; set; }


        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        public object DefaultValue { get; set; }


        /// <summary>
        /// Gets or sets the DisplayItem.
        /// </summary>
        public List<T> DisplayItemList { get; set; }
    }
}
