/*
 * Holds one channel's bindable settings: two user-set mask flags, an enable flag and a data type
 * string. Each setter passes the backing field by reference, the new value and a lambda naming the
 * property to the inherited OnPropertyChanged helper.
 */
using Obledex.Data;

namespace ASD.Interface
{
    public class ChannelInfo : NotifyPropertyChangedModel
    {
        private bool isBit32;

        // 此紀錄為 32 Bit 的 mask，此 mask 為使用者設定用
        public bool IsBit32
        {
            get { return this.isBit32; }
            set { this.OnPropertyChanged(ref this.isBit32, value, () => this.IsBit32); }
        }

        /// <summary>
        /// 此紀錄為 64 Bit 的 mask， 此 mask 為使用者設定用
        /// </summary>
        private bool isBit64;
        public bool IsBit64 { 
            get { return this.isBit64; }
            set { this.OnPropertyChanged(ref this.isBit64, value, () => this.IsBit64); }
        }
        
        /// <summary>
        /// A new channel starts enabled, while both mask flags start false and DataType starts
        /// null.
        /// </summary>
        private bool isEnable = true;
        public bool IsEnable {
            get { return isEnable; }
            set { this.OnPropertyChanged(ref this.isEnable, value, () => this.IsEnable); }
        }

        private string dataType;
        public string DataType {
            get { return this.dataType; }
            set { this.OnPropertyChanged(ref this.dataType, value, () => this.DataType); }
        }
    }
}
