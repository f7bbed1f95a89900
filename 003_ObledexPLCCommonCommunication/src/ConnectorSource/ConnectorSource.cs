/*
 * Base for the connection descriptions. It holds the slave id and a display Description, both of
 * which raise change events, and it declares the type, simulator flag, validation, connector
 * factory and Clone that each subclass supplies.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using global::Obledex.PLC.Common.Communication.Connector;
    using global::Obledex.PLC.Common.Utility;

    public abstract class ConnectorSource : ClearablePropertyObservable
    {
        private string _description;
        private int _slaveId;

        /// <summary>
        /// Internal, so only types in this assembly can derive from it.
        /// </summary>
        internal ConnectorSource( )
        {
        }

        // 通訊方式
        public abstract ConnectorType Type { get; }

        public abstract bool IsSimulator { get; }

        public int SlaveID
        {
            get
            {
                return this._slaveId;
            }

            set
            {
                this._slaveId = value;
                this.OnPropertyChanged( nameof( this.SlaveID ) );
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }

            // Only subclasses set the description, each rebuilding it from its own settings.
            protected set
            {
                this._description = value;
                this.OnPropertyChanged( nameof( this.Description ) );
            }
        }

        #region functions

        public override string ToString( )
        {
            return this.Description;
        }

        public abstract ( bool isValid , string invalidMessage ) IsSettingValid( );

        public abstract IConnector GenerateConnector( );

        public abstract ConnectorSource Clone( );
        #endregion
    }
}
