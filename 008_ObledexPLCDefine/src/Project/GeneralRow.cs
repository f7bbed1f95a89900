namespace Obledex.PLC.Define.Project
{
    using  Obledex.PLC.Define.Enum;
    /// <summary>
    /// General row.
    /// </summary>
    public class GeneralRow : IGeneralRow
    {
        /// <summary>
        /// The parameter names refer to enabling, but any object can be stored; the getters in
        /// GeneralInfo use a value only when it is a bool.
        /// </summary>
        public GeneralRow(EnvironmentSettingGeneralInfo name, object enable, object enableDefault)
        {
            this.TypeName = name; this.Value = enable; this.DefaultValue = enableDefault;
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
    }
}
