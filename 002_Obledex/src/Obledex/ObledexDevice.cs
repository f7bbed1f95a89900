/*
 * Defines the numeric formats a channel's DataFormat can name, and a static table of integer
 * device codes grouped into a CANOpen set and a ModBusA set, with no lookup logic.
 */
using System;

namespace Obledex
{
    /// <summary>
    /// Ordinals follow declaration order, Int16 = 0 through Float = 3, so reordering members
    /// changes any stored integer value.
    /// </summary>
    public enum DataFormat
    {
        Int16,
        Int32,
        Int64,
        Float
    }

    /// <summary>
    /// Being const, these values are copied into calling assemblies at compile time, so changing
    /// one needs those callers rebuilt.
    /// </summary>
    public static class ObledexDevice
    {
        #region CANOpen
        /// <summary>
        /// These codes share 0x30000 in the upper bits and differ in the low bits, e.g.
        /// DRV_TYPE_ASDS = 0x30009; the KYPD pair uses 0x308xx.
        /// </summary>
        public const int DRV_TYPE_ASDA = 0x30001;
        public const int DRV_TYPE_ASDB = 0x30002;
        public const int DRV_TYPE_ASDC = 0x30003;
        public const int DRV_TYPE_ASDA2 = 0x30004;
        public const int DRV_TYPE_ASDB2 = 0x30005;
        public const int DRV_TYPE_ASDM = 0x30006;
        public const int DRV_TYPE_ASDA3 = 0x30007;
        public const int DRV_TYPE_ASDA2R = 0x30008;
        public const int DRV_TYPE_ASDS = 0x30009;
        public const int DRV_TYPE_KYPD = 0x30800;
        public const int DRV_TYPE_KYPDB = 0x30801;
        public const int DRV_TYPE_ASDMS = 0x3000A;

        /// <summary>
        /// Codes with the same bits above the low 16 form groups, e.g. SERVO_ASDA_A2 (0x40000) and
        /// SERVO_ASDA_A2L (0x40003) differ only in the low part.
        /// </summary>
        public const int SERVO_ASDA_A = 0x10000;
        public const int SERVO_ASDA_AP = 0x10001;
        public const int SERVO_ASDA_WID = 0x10002;
        public const int SERVO_ASDA_CCD = 0x10003;
        public const int SERVO_ASDA_AB = 0x10004;
        public const int SERVO_ASDA_GE = 0x10005;
        public const int SERVO_ASDA_LEX_C = 0x10006;
        public const int SERVO_ASDA_LEX_M = 0x10007;
        public const int SERVO_ASDA_B = 0x20000;
        public const int SERVO_ASDA_A2 = 0x40000;
        public const int SERVO_ASDA_A2L = 0x40003;
        public const int SERVO_ASDA_A2E = 0x40006;
        public const int SERVO_ASDA_A2F = 0x40007;
        public const int SERVO_ASDA_A2N = 0x40009;
        public const int SERVO_ASDA_B2 = 0x50000;
        public const int SERVO_ASDA_B2L = 0x50001;
        public const int SERVO_ASDA_B2F = 0x50007;
        public const int SERVO_ASDA_M = 0x60000;
        public const int SERVO_ASDA_MR = 0x60005;  
        public const int SERVO_ASDA_A3 = 0x70000; 
        public const int SERVO_ASDA_A2R = 0x80000;
        public const int SERVO_ASDA_A2RF = 0x80007;
        public const int SERVO_ASDA_S = 0x90000;
        public const int SERVO_ASDA_SF = 0x90007;
        public const int SERVO_ASDA_SN = 0x90009;
        public const int SERVO_ASDA_MS = 0xA0000;
        public const int DEVICE_KPY_A = 0x8000000;
        public const int DEVICE_KPY_B = 0x8010000;
        #endregion CANOpen

        #region ModBusA
        /// <summary>
        /// Each equals the low bits of the DRV_TYPE_* code with the same name ending, e.g.
        /// DRV_TYPE_ASDA2 = 0x30004 and DEV1_A2 = 0x4.
        /// </summary>
        public const int DEV1_A = 0x1;
        public const int DEV1_B = 0x2;
        public const int DEV1_C = 0x3;
        public const int DEV1_A2 = 0x4;
        public const int DEV1_B2 = 0x5;
        public const int DEV1_M = 0x6;
        public const int DEV1_A3 = 0x7;
        public const int DEV1_A2R = 0x8;
        public const int DEV1_S = 0x9;
        public const int DEV1_MS = 0xa;
        #endregion
    }
}
