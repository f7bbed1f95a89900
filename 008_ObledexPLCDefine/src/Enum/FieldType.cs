namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// Each member name gives the type number in decimal while the value may be written in hex, for
    /// example Field_15 = 0xF and Field_100 = 100. Keep the name equal to the value.
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// (未知)
        /// </summary>
        Field_Unknown = 0,

        /// <summary>
        /// 布林
        /// </summary>
        Field_3 = 0x3,

        /// <summary>
        /// 6 position selection
        /// </summary>
        Field_4 = 0x4,

        /// <summary>
        /// 布林
        /// </summary>
        Field_5 = 0x5,

        /// <summary>
        /// 布林
        /// </summary>
        Field_7 = 0x7,

        /// <summary>
        /// officially released-primary usage
        /// </summary>
        Field_8 = 0x8,

        /// <summary>
        /// 布林
        /// </summary>
        Field_15 = 0xF,

        /// <summary>
        /// 布林
        /// </summary>
        Field_16 = 0x10,

        /// <summary>
        /// 布林
        /// </summary>
        Field_17 = 0x11,

        /// <summary>
        /// 布林
        /// </summary>
        Field_18 = 0x12,

        /// <summary>
        /// (未知)
        /// </summary>
        Field_21 = 0x15,

        /// <summary>
        /// Select by Name()
        /// </summary>
        Field_23 = 0x17,

        /// <summary>
        /// Select by ID()
        /// </summary>
        Field_24 = 0x18,

        /// <summary>
        /// Select by ID(position)
        /// </summary>
        Field_25 = 0x19,

        /// <summary>
        /// Select by ID()
        /// </summary>
        Field_27 = 0x1B,

        /// <summary>
        /// Select by ID()
        /// </summary>
        Field_28 = 0x1C,

        /// <summary>
        /// 布林
        /// </summary>
        Field_29 = 0x1D,

        /// <summary>
        /// Select by Name(for EMC)
        /// </summary>
        Field_30 = 0x1E,

        /// <summary>
        /// 布林
        /// </summary>
        Field_31 = 0x1F,

        /// <summary>
        /// Select by ID()
        /// </summary>
        Field_32 = 0x20,

        /// <summary>
        /// 整數
        /// </summary>
        Field_100 = 100,

        /// <summary>
        /// 字串
        /// </summary>
        Field_101 = 0x65,

        /// <summary>
        /// 浮點數
        /// </summary>
        Field_102 = 0x66,

        /// <summary>
        /// 未定義
        /// </summary>
        Field_103 = 0x67,

        /// <summary>
        /// **無Unit (純number)
        /// </summary>
        Field_104 = 0x68,

        /// <summary>
        /// (未確定) 有unit(v的整數) 需 *0.1
        /// </summary>
        Field_105 = 0x69,

        /// <summary>
        /// (未確定) 有unit(%的整數) 需 *0.1
        /// </summary>
        Field_106 = 0x6A,

        /// <summary>
        /// **有unit 
        /// </summary>
        Field_107 = 0x6B,

        /// <summary>
        /// default (version read only)
        /// </summary>
        Field_108 = 0x6C,

        /// <summary>
        /// 布林
        /// </summary>
        Field_109 = 0x6D,

        /// <summary>
        /// 布林
        /// </summary>
        Field_110 = 0x6E,

        /// <summary>
        /// 整數
        /// </summary>
        Field_111 = 0x6F,

        /// <summary>
        /// 直流電壓的參數
        /// </summary>
        Field_113 = 0x71,

        /// <summary>
        /// 直流電壓的參數
        /// </summary>
        Field_114 = 0x72,

        /// <summary>
        /// 直流電壓的參數
        /// </summary>
        Field_115 = 0x73,

        /// <summary>
        /// 直流電壓的參數=(可變 數値)
        /// </summary>
        Field_116 = 0x74,

        /// <summary>
        /// 整數 (bit選擇 32bit)
        /// </summary>
        Field_117 = 0x75,

        /// <summary>
        /// 整數 (bit選擇 16bit)
        /// </summary>
        Field_118 = 0x76,

        /// <summary>
        /// 整數 (數位 4顯示 )
        /// </summary>
        Field_119 = 0x77,

        /// <summary>
        /// 整數 (數位 2顯示 )
        /// </summary>
        Field_120 = 120,

        /// <summary>
        /// 整數 (只能讀 4位數)
        /// </summary>
        Field_121 = 0x79,

        /// <summary>
        /// 整數 (只能讀 5位數)
        /// </summary>
        Field_122 = 0x7A,

        /// <summary>
        /// 整數 (單一數值 5位數)
        /// </summary>
        Field_123 = 0x7B,

        /// <summary>
        /// 整數 (單一數值 5位數)
        /// </summary>
        Field_125 = 0x7D,

        /// <summary>
        /// IP (because not support static ip now,動態調整)
        /// </summary>
        Field_126 = 0x7E,

        /// <summary>
        /// IP (because not support static ip now)
        /// </summary>
        Field_127 = 0x7F,

        /// <summary>
        /// 官方尚未加入 (暫時不做)
        /// </summary>
        Field_129 = 0x81,

        /// <summary>
        /// 官方尚未加入 (暫時不做)
        /// </summary>
        Field_130 = 130,

        /// <summary>
        /// 官方尚未加入 (暫時不做)
        /// </summary>
        Field_131 = 0x83,

        /// <summary>
        /// 布林
        /// </summary>
        Field_132 = 0x84,

        /// <summary>
        /// 布林
        /// </summary>
        Field_133 = 0x85,

        /// <summary>
        /// 布林
        /// </summary>
        Field_134 = 0x86,

        /// <summary>
        /// 整數 (通訊id 4字元顯示,只有數位)
        /// </summary>
        Field_135 = 0x87,

        /// <summary>
        /// 整數 (通訊id 0~X,反相設定)
        /// </summary>
        Field_136 = 0x88,

        /// <summary>
        /// 布林
        /// </summary>
        Field_137 = 0x89,

        /// <summary>
        /// 布林
        /// </summary>
        Field_138 = 0x8A,

        /// <summary>
        /// 整數 time(10ms可調整)
        /// </summary>
        Field_139 = 0x8B,

        /// <summary>
        /// RS485
        /// </summary>
        Field_140 = 140
    }
}
