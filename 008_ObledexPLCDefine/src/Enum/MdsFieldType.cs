/*
 * Field type numbers in which each member's value equals the number in its name, from Field_1 to
 * Field_23, plus Field_Unknown as 0.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum MdsFieldType
    {
        /// <summary>
        /// Field_Unknown is 0, so default(MdsFieldType) reads as unknown.
        /// </summary>
        Field_Unknown = 0,
        Field_1 = 1,
        Field_2 = 2,
        Field_3 = 3,
        Field_4 = 4,
        Field_5 = 5,
        Field_6 = 6,
        Field_7 = 7,
        Field_8 = 8,
        Field_9 = 9,
        Field_10 = 10,
        Field_11 = 11,
        Field_12 = 12,
        Field_13 = 13,
        Field_14 = 14,
        Field_15 = 15,
        Field_16 = 16,
        Field_17 = 17,
        Field_18 = 18,
        Field_19 = 19,
        Field_20 = 20,
        Field_21 = 21,
        Field_22 = 22,
        /// <summary>
        /// Field_23 is the highest value; casting a larger number still compiles but matches no
        /// named member.
        /// </summary>
        Field_23 = 23
    }
}
