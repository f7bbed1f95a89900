/*
 * Keeps the general environment settings as a list of rows, each keyed by an
 * EnvironmentSettingGeneralInfo value and holding a current and a default value. Three settings
 * are plain boolean rows. Theme style and display mode are combobox rows that also carry the list
 * of choices to show. Init adds any of the five rows that are missing; it runs from the bool
 * constructor and, in EnvironmentSettingInfo, on the object read back from JSON. The typed getters
 * read a row's value and fall back to a fixed result when the row is absent or holds an unexpected
 * type, while GetRowDefault supplies the values new rows start from.
 */
namespace Obledex.PLC.Define.Project
{
    using System.Collections.Generic;
    using System.Linq;
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.Define.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// The general information.
    /// </summary>
    public sealed class GeneralInfo
    {
        /// <summary>
        /// The general setting list.
        /// </summary>
        private List<IGeneralRow> _generalSettingList = null;
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralInfo"/> class.
        /// </summary>
        public GeneralInfo(bool b)
        {
            // The bool argument is not read; this constructor differs from the JSON one only by
            // calling Init, which fills the list with all five rows at their defaults.
            this._generalSettingList = new List<IGeneralRow>();
            this.Init();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralInfo"/> class.
        /// </summary>
        [JsonConstructor]
        public GeneralInfo()
        {
            // Starts empty; EnvironmentSettingInfo calls Init on the deserialized object to add
            // any rows that are still missing.
            this._generalSettingList = new List<IGeneralRow>();
        }
        /// <summary>
        /// Gets the general setting list.
        /// </summary>
        public IEnumerable<IGeneralRow> GeneralSettingList
        {
            get
            {
                // Returns the backing list itself, typed as IEnumerable, so callers see the live
                // rows; additions go through AddRow or AddComboboxRow.
                return this._generalSettingList;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the need to attachment file when saving.
        /// </summary>
        [JsonIgnore]
        public bool NeedToAttachmentFileWhenSaving
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.ATTACHMENT_FILE_WHEN_SAVING);
                // A Value that is not a boxed bool, such as the string "false", is treated like a
                // missing row, so the getter returns true from GetRowDefault.
                if (row == null || !(row.Value is bool))
                {
                    return (bool)GetRowDefault(EnvironmentSettingGeneralInfo.ATTACHMENT_FILE_WHEN_SAVING);
                }
                else
                {

                    return (bool)row.Value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether to prompt confirmation when deleting module.
        /// </summary>
        [JsonIgnore]
        public bool EnablePromptConfirmation
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.PROMPT_CONFIRMATION_WHEN_DELETING_MODULE);
                // Same fallback as above: a missing row or a non-bool value gives true.
                if (row == null || !(row.Value is bool))
                {
                    return (bool)GetRowDefault(EnvironmentSettingGeneralInfo.PROMPT_CONFIRMATION_WHEN_DELETING_MODULE);
                }
                else
                {

                    return (bool)row.Value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether using last from position.
        /// </summary>
        [JsonIgnore]
        public bool EnableLastFormPosition
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION);
                // Same fallback as above: a missing row or a non-bool value gives true.
                if (row == null || !(row.Value is bool))
                {
                    return (bool)GetRowDefault(EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION);
                }
                else
                {

                    return (bool)row.Value;
                }
            }
        }

        /// <summary>
        /// Gets the theme style.
        /// </summary>
        [JsonIgnore]
        public string SkinName
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.THEME_STYLE);
                // With no theme row this returns the Dark keyword; the branch is reached only when
                // no such row exists, such as before Init runs.
                if (row == null)
                {
                    return EnvironmentSettingThemeStyle.Dark.GetPrimaryKeyword();
                }

                var value = row.Value.ChangeToEnum<EnvironmentSettingThemeStyle>();
                // Only Light maps to the Light keyword; every other converted value yields the
                // Dark keyword.
                if (value == EnvironmentSettingThemeStyle.Light)
                {
                    return EnvironmentSettingThemeStyle.Light.GetPrimaryKeyword();
                }
                else
                {
                    return EnvironmentSettingThemeStyle.Dark.GetPrimaryKeyword();
                }
            }
        }
        /// <summary>
        /// Gets the theme style.
        /// </summary>
        [JsonIgnore]
        public EnvironmentSettingThemeStyle Skin
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.THEME_STYLE);
                // Mirrors SkinName but returns the enum value instead of its keyword.
                if (row == null)
                {
                    return EnvironmentSettingThemeStyle.Dark;
                }

                var value = row.Value.ChangeToEnum<EnvironmentSettingThemeStyle>();
                if (value == EnvironmentSettingThemeStyle.Light)
                {
                    return EnvironmentSettingThemeStyle.Light;
                }
                else
                {
                    return EnvironmentSettingThemeStyle.Dark;
                }
                
            }
        }

        /// <summary>
        /// Gets the ui display mode name.
        /// </summary>
        [JsonIgnore]
        public string DisplayModeName
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.DISPLAY_MODE);
                // With no display-mode row this returns the AllInOne keyword.
                if (row == null)
                {
                    return UiDisplayMode.AllInOne.GetPrimaryKeyword();
                }

                var value = row.Value.ChangeToEnum<UiDisplayMode>();
                // Only AllInOne maps to itself; any other converted value yields the Classic
                // keyword.
                if (value == UiDisplayMode.AllInOne)
                {
                    return UiDisplayMode.AllInOne.GetPrimaryKeyword();
                }
                else
                {
                    return UiDisplayMode.Classic.GetPrimaryKeyword();
                }
            }
        }

        /// <summary>
        /// Gets the ui display mode.
        /// </summary>
        [JsonIgnore]
        public UiDisplayMode DisplayMode
        {
            get
            {
                var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.DISPLAY_MODE);
                // With no row this returns Classic, the same value GetRowDefault gives for this
                // setting.
                if (row == null)
                {
                    return UiDisplayMode.Classic;
                }

                var value = row.Value.ChangeToEnum<UiDisplayMode>();
                if (value == UiDisplayMode.AllInOne)
                {
                    return UiDisplayMode.AllInOne;
                }
                else
                {
                    return UiDisplayMode.Classic;
                }
            }
        }

        /// <summary>
        /// Adds a row.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        /// <param name="value">The value.</param>
        /// <returns>A IGeneralRow list.</returns>
        public IGeneralRow AddRow(EnvironmentSettingGeneralInfo typeName, object value = null)
        {
            // An existing row is returned with its Value replaced, unless value is null, in which
            // case it is left untouched; this holds for combobox rows too.
            var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == typeName);
            bool isEnable;
            if (row != null)
            {
                if (value != null)
                {
                    row.Value = value;
                }

                return row;
            }

            GeneralRow newRow;
            // Only settings whose default is a bool get a new GeneralRow here. For THEME_STYLE or
            // DISPLAY_MODE the default is an enum, so null is returned and nothing is added, and
            // an unlisted name throws from GetRowDefault.
            switch (this.GetRowDefault(typeName))
            {
                case bool st:
                    isEnable = st;
                    break;

                default:
                    return null;
            }

            newRow = null;

            // Example: AddRow(USING_LAST_FORM_POSITION, false) on a list without that row adds a
            // row with Value false and DefaultValue true; with value null, both are true.
            if (value != null)
            {
                newRow = new GeneralRow(typeName, value, isEnable);
            }
            else
            {
                newRow = new GeneralRow(typeName, isEnable, isEnable);
            }

            this._generalSettingList.Add(newRow);
            return newRow;
        }


        /// <summary>
        /// Sets a combobox row.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        /// <param name="value">The value.</param>
        /// <returns>true or false.</returns>
        public bool SetComboboxRow(EnvironmentSettingGeneralInfo typeName, object value)
        {
            // A null value is rejected before the lookup, so it never clears a row.
            if (value == null)
            {
                return false;
            }

            // Any row with that name is updated, whether or not it is a combobox row; when none
            // exists nothing is added and the caller gets false.
            var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == typeName);
            if (row != null)
            {
                row.Value = value;
                return true;
            }
            else
            {

                return false;
            }


                
        }

        /// <summary>
        /// Adds a combobox row.
        /// </summary>
        /// <typeparam name="T">Fresh language or theme style.</typeparam>
        /// <param name="typeName">type.</param>
        /// <param name="displayEnumList">The value.</param>
        /// <returns>A IGeneralRow list.</returns>
        public GeneralComboboxRow<T> AddComboboxRow<T>(EnvironmentSettingGeneralInfo typeName, List<T> displayEnumList)
        {
           

            var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == typeName);
            if (row != null)
            {
                // An existing row is reused only when it is a GeneralComboboxRow of the same T;
                // its choice list is replaced and its Value kept.
                if (row is GeneralComboboxRow<T> generalRow)
                {
                    generalRow.DisplayItemList = displayEnumList;
                    return generalRow;
                }
            }

            // New combobox rows take both Value and DefaultValue from GetRowDefault: Light for
            // THEME_STYLE, Classic for DISPLAY_MODE.
            if (typeName == EnvironmentSettingGeneralInfo.THEME_STYLE)
            {
                var typeDef = (EnvironmentSettingThemeStyle)this.GetRowDefault(typeName);
                var newRow = new GeneralComboboxRow<T>(typeName, typeDef, typeDef, displayEnumList);
                this._generalSettingList.Add(newRow);
                return newRow;
            }
            else if (typeName == EnvironmentSettingGeneralInfo.DISPLAY_MODE)
            {
                var typeDef = (UiDisplayMode)this.GetRowDefault(typeName);
                var newRow = new GeneralComboboxRow<T>(typeName, typeDef, typeDef, displayEnumList);
                this._generalSettingList.Add(newRow);
                return newRow;
            }
            else
            {
                 // Any other setting returns null without adding a row.
                 return null;
            }
                

           
        }

        /// <summary>
        /// Gets the row by the specific typen.ame.
        /// </summary>
        /// <param name="typeName">The type.name.</param>
        /// <returns>An IGeneralRow.</returns>
        public IGeneralRow GetGeneralRowByName(EnvironmentSettingGeneralInfo typeName)
        {
            // Returns the first row with that name, or null when none exists.
            var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == typeName);
            if (row != null)
            {
                return row;
            }

            return null;
        }


        /// <summary>
        /// Gets the row default.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        /// <returns>An object.</returns>
        public object GetRowDefault(EnvironmentSettingGeneralInfo typeName)
        {
            // Fixed defaults for the five settings; any other enum value throws ArgumentException,
            // which AddRow passes on to its caller for an unlisted name.
            switch (typeName)
            {
                case EnvironmentSettingGeneralInfo.ATTACHMENT_FILE_WHEN_SAVING:
                    return true;

                case EnvironmentSettingGeneralInfo.PROMPT_CONFIRMATION_WHEN_DELETING_MODULE:
                    return true;

                case EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION:
                    return true;

                case EnvironmentSettingGeneralInfo.THEME_STYLE:
                    return EnvironmentSettingThemeStyle.Light;

                case EnvironmentSettingGeneralInfo.DISPLAY_MODE:
                    return UiDisplayMode.Classic;

                default:
                    throw new System.ArgumentException();
            }
        }


        /// <summary>
        /// Inits list.
        /// </summary>
        public void Init()
        {
            // Each setting is checked first because AddRow with a non-null value would overwrite
            // an existing row's Value; the check keeps values already loaded and only adds what is
            // missing.
            var row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.ATTACHMENT_FILE_WHEN_SAVING);
            if (row == null)
            {
                this.AddRow(EnvironmentSettingGeneralInfo.ATTACHMENT_FILE_WHEN_SAVING, true);
            }

            row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.PROMPT_CONFIRMATION_WHEN_DELETING_MODULE);
            if (row == null)
            {
                this.AddRow(EnvironmentSettingGeneralInfo.PROMPT_CONFIRMATION_WHEN_DELETING_MODULE, true);
            }

            row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION);
            if (row == null)
            {
                this.AddRow(EnvironmentSettingGeneralInfo.USING_LAST_FORM_POSITION, true);
            }

            // Combobox rows are likewise added only when missing, so an existing row keeps its
            // choice list and Value; the choices come from EnumExtension.GetEnumList for the
            // setting's enum type.
            row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.THEME_STYLE);
            if (row == null)
            {
                var displayList = EnumExtension.GetEnumList<EnvironmentSettingThemeStyle>();
                this.AddComboboxRow(EnvironmentSettingGeneralInfo.THEME_STYLE, displayList);
            }

            row = this._generalSettingList.FirstOrDefault(x => x.TypeName == EnvironmentSettingGeneralInfo.DISPLAY_MODE);
            if (row == null)
            {
                var displayList = EnumExtension.GetEnumList<UiDisplayMode>();
                this.AddComboboxRow(EnvironmentSettingGeneralInfo.DISPLAY_MODE, displayList);
            }
        }
    }


}
