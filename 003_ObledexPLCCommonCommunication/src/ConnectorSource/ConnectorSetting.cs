/*
 * Holds one ConnectorSource and exposes its type, simulator flag, slave id, description,
 * validation and connector creation by forwarding to it. The DataSource setter moves the change
 * subscription from the old source to the new one and raises the matching notifications. Each
 * change on the source is re-raised to this object's listeners as a change of every property.
 * Until DataSource is set, as after the parameterless constructor, the forwarding members throw
 * NullReferenceException.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using global::Obledex.PLC.Common.Communication.Connector;
    using global::Obledex.PLC.Common.Utility;

    using System;
    using System.ComponentModel;

    public sealed class ConnectorSetting : ClearablePropertyObservable
    {
        private ConnectorSource _dataSource;

        /// <summary>
        /// Initializes a new instance of the ConnectorSetting class.
        /// </summary>
        public ConnectorSetting( )
        {
        }

        /// <summary>
        /// 複製一份設定
        /// </summary>
        public ConnectorSetting(ConnectorSetting source )
        {
            // The copy gets a clone of the source, so editing the copy's source leaves the
            // original untouched. A source setting whose DataSource is null throws here.
            this.DataSource = source.DataSource.Clone( );
        }

        ~ConnectorSetting( )
        {
            this.ClearPropertyChangedEventHandler( );
            this.DataSource = null;
        }

        public ConnectorSource  DataSource
        {
            get { return this._dataSource; }
            set
            {
                // Compares references through object casts, so assigning the same source again
                // does nothing and fires no notification.
                if ((Object)this._dataSource == (Object)value)
                    return;

                var orgDataSourceType = this._dataSource;

                // Clear lost observer
                if ( this._dataSource != null)
                {
                    this._dataSource.PropertyChanged -= this.DataSource_PropertyChanged;
                }

                this._dataSource = value;

                if (this._dataSource != null)
                {
                    // The new source's handlers are cleared before this setting subscribes, so the
                    // handler added next is not removed along with the rest.
                    this._dataSource.ClearPropertyChangedEventHandler( );
                    this._dataSource.PropertyChanged += this.DataSource_PropertyChanged;
                }

                this.OnPropertyChanged( nameof( this.Description ) );

                // Type, SlaveID and IsSimulator notifications fire only when both the old and new
                // sources exist and the value differs. On the first assignment only Description is
                // raised.
                if (this._dataSource != null &&
                    orgDataSourceType != null)
                {
                    if (this._dataSource.Type != orgDataSourceType.Type)
                        this.OnPropertyChanged( nameof( this.ConnectorType ) );
                    if (this._dataSource.SlaveID != orgDataSourceType.SlaveID)
                        this.OnPropertyChanged( nameof( this.SlaveID ) );
                    if (this._dataSource.IsSimulator != orgDataSourceType.IsSimulator)
                        this.OnPropertyChanged( nameof( this.IsSimulator ) );
                }
            }
        }

        public ConnectorType ConnectorType
        {
            get { return this.DataSource.Type; }
        }

        public bool IsSimulator
        {
            get { return this.DataSource.IsSimulator; }
        }

        // FOR CommgrConnectorSource
        public int      SlaveID
        {
            get { return this.DataSource.SlaveID; }
            set { this.DataSource.SlaveID = value; }
        }

        public string   Description
        {
            get { return this.DataSource.Description; }
        }

        public ( bool isValid , string invalidMessage ) IsSettingValid()
        {
            return this.DataSource.IsSettingValid( );
        }

        public IConnector GetConnector()
        {
            return this.DataSource.GenerateConnector( );
        }

        #region FOR CommgrConnectorSource
        public void SetSourceToCommgrDefault()
        {
            // The source is attached before its defaults are applied, so the changes
            // SetSourceToDefault makes reach this setting's listeners through the subscription.
            var commgrDataSource = new CommgrConnectorSource( );
            this.DataSource = commgrDataSource;
            commgrDataSource.SetSourceToDefault( );
        }
        #endregion

        #region virtual methods
        public override string ToString()
        {
            return this.Description;
        }
        #endregion

        private void DataSource_PropertyChanged( object sender , PropertyChangedEventArgs e )
        {
            // Passes a null property name, which under the INotifyPropertyChanged convention tells
            // listeners to refresh every property.
            this.OnPropertyChanged( null as string );
        }
    }
}
