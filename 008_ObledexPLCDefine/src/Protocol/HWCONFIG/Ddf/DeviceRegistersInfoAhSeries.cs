/*
 * Builds fixed register maps for a family of controller models. The static constructor creates one
 * DeviceRegistersInfoAhSeries per model and stores it in a static field. Each instance pairs a
 * DeviceType value with a dictionary from RegisterType to RegisterInfo. Every RegisterInfo carries
 * a register class, a data type, a display unit, a Quantity, read and write flags, and one or more
 * AddressInterval ranges whose ends are AddressInfo triples. Nothing here changes the tables after
 * they are built. Adding a model means adding another assignment in the static constructor with
 * its own complete dictionary.
 */
using System;
using System.Collections.Generic;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0007;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf;

internal partial class DeviceRegistersInfoAhSeries : DeviceRegistersInfo
{
    /// <summary>
    /// The runtime runs this constructor once, before the first use of any static member or the
    /// first instance, and the eleven assignments run in source order. An exception from any
    /// constructor called here surfaces as a TypeInitializationException. The dictionaries use
    /// indexer initializers, so a repeated key silently replaces the earlier entry instead of
    /// throwing. In every table, each key equals the RegisterInfo's first argument, Bit-class
    /// entries use DataUnit.Decimal and Word-class entries use DataUnit.Hex. Only X and Y are built
    /// with writable: false. Keep these pairings when adding entries.
    /// </summary>
    static DeviceRegistersInfoAhSeries()
    {
        // Holds 14 keys, against 19 in the CPU tables below; it has no D_Int16, Special_Module or
        // D_LinkHW entries. X, Y, M and S each get two intervals: the second value runs 0..1023 in
        // the first and resumes at 1024 in the second, ending at 4095. For Bit-class X, the second
        // interval spans 2684444671 − 2684395520 + 1 = 49152 first values, which is (4095 − 1024 +
        // 1) × 16 because its end has third value 15. Word-class Y spans 3072 first values, one
        // per second value. D_UInt16 likewise resumes at second value 32768 in a second interval.
        Info_AH_General_Series = new DeviceRegistersInfoAhSeries((DeviceType)12, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(40959u, 1023u, 15)),
                new AddressInterval(new AddressInfo(2684395520u, 1024u, 0), new AddressInfo(2684444671u, 4095u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33791u, 1023u, 0)),
                new AddressInterval(new AddressInfo(2701165568u, 1024u, 0), new AddressInfo(2701168639u, 4095u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(57343u, 1023u, 15)),
                new AddressInterval(new AddressInfo(2952847360u, 1024u, 0), new AddressInfo(2952896511u, 4095u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41983u, 1023u, 0)),
                new AddressInterval(new AddressInfo(2969609216u, 1024u, 0), new AddressInfo(2969612287u, 4095u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(537133055u, 262143u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            })
        });
        // X covers first values 24576..25599, 1024 addresses, matching an end of (25599, 63, 15),
        // since (63 + 1) × 16 = 1024. Word-class Y covers 64 addresses, ending at second value 63.
        // Across these tables, the second Quantity value equals the interval's element count when
        // that count is under 6400 for Bit-class entries or under 400 for Word-class entries;
        // otherwise it is 6400 or 400. So X gets 1024 and Y gets 64, but T, with 8192 elements,
        // gets 6400. D_Int16 spans 262144 first values, which is 16384 × 16.
        Info_AH500_Series_CPU500 = new DeviceRegistersInfoAhSeries((DeviceType)3, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 1024u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(25599u, 63u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(32831u, 63u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 1024u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41983u, 63u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41023u, 63u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(18431u, 2047u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(51199u, 2047u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(268697599u, 16383u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(16383u, 16383u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1375993855u, 16383u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644183551u, 16383u, 0))
            })
        });
        // Doubles the CPU500 ranges for X, Y, M and S, which end at second value 127, so X spans
        // 128 × 16 = 2048 first values and its Quantity is 2048. It also doubles D_Int16, D_UInt16
        // and both D_LinkHW entries, which end at 32767. As a check for D_Int16: 268959743 −
        // 268435456 + 1 = 524288 = 32768 × 16. The Word-class D_LinkHW input spans 1644199935 −
        // 1644167168 + 1 = 32768 addresses, one per second value. CE and CE_32Bit share one
        // interval but differ in class and unit. So do E_32Bit and E_32Bit_U, and Special_Module_X
        // and Special_Module_Y.
        Info_AH500_Series_CPU510 = new DeviceRegistersInfoAhSeries((DeviceType)4, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(26623u, 127u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 128u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(32895u, 127u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(43007u, 127u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 128u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41087u, 127u, 0)) }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(18431u, 2047u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(51199u, 2047u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(268959743u, 32767u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376255999u, 32767u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644199935u, 32767u, 0))
            })
        });
        // X, Y, M and S end at second value 255, so X spans 4096 first values and Y spans 256;
        // both are below the Quantity caps and are used as is. D_UInt16 is split in two. Second
        // values 0..32767 map one to one onto first values. Second values 32768..65535 resume at
        // first value 536903680 rather than continuing at 32768, and 536936447 − 536903680 + 1 =
        // 32768 matches that count. D_Int16 and the D_LinkHW output end at 65535 with third value
        // 15, spanning 1048576 = 65536 × 16 addresses.
        Info_AH500_Series_CPU520 = new DeviceRegistersInfoAhSeries((DeviceType)5, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(28671u, 255u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 256u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33023u, 255u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(45055u, 255u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 256u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41215u, 255u, 0)) }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(18431u, 2047u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(51199u, 2047u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(269484031u, 65535u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(536936447u, 65535u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376780287u, 65535u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644232703u, 65535u, 0))
            })
        });
        // Shares every D and D_LinkHW range with CPU520, but X, Y, M and S reach second value 511.
        // X covers 24576..32767, which is 512 × 16 = 8192 addresses, above its 6400 Quantity. Y
        // covers 512 addresses against a Quantity of 400, so here Quantity no longer equals the
        // range size. M ends at 49151, one below the 49152 start of X_Module. S shares M's
        // starting first value of 40960, but as a Word entry it covers only 512 addresses,
        // 40960..41471. C and X_Module keep 2048 elements.
        Info_AH500_Series_CPU530 = new DeviceRegistersInfoAhSeries((DeviceType)6, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(32767u, 511u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33279u, 511u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(49151u, 511u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41471u, 511u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(18431u, 2047u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(51199u, 2047u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(269484031u, 65535u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(536936447u, 65535u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376780287u, 65535u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644232703u, 65535u, 0))
            })
        });
        // Uses CPU510's 128-word X, Y, M and S blocks, but has larger counter ranges than CPU510.
        // C runs 16384..20479 with Quantity 4096, and X_Module ends at second value 4095, first
        // value 53247. D_UInt16 is a single interval, 0..24575, with no second block, and fits
        // below 32767, where the first D_UInt16 interval ends in the split tables. D_Int16 spans
        // 268828671 − 268435456 + 1 = 393216 = 24576 × 16 addresses. Both D_LinkHW entries end at
        // second value 24575 with the same bit and word widths.
        Info_AH500_Series_CPU501 = new DeviceRegistersInfoAhSeries((DeviceType)17, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(26623u, 127u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 128u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(32895u, 127u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(43007u, 127u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 128u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41087u, 127u, 0)) }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(268828671u, 24575u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(24575u, 24575u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376124927u, 24575u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644191743u, 24575u, 0))
            })
        });
        // X, Y, M and S end at second value 255, as in CPU520, while C and X_Module use the
        // 4096-element ranges. D_UInt16 splits after 32767. Its second interval covers second
        // values 32768..49151 at first values 536903680..536920063, which is 16384 addresses.
        // D_Int16 ends at 269221887, and 269221887 − 268435456 + 1 = 786432 = 49152 × 16. The
        // D_LinkHW input ends at 1644216319, 49152 addresses after 1644167168, matching the 49152
        // D_UInt16 elements.
        Info_AH500_Series_CPU511 = new DeviceRegistersInfoAhSeries((DeviceType)7, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(28671u, 255u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 256u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33023u, 255u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(45055u, 255u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 256u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41215u, 255u, 0)) }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(269221887u, 49151u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(536920063u, 49151u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376518143u, 49151u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644216319u, 49151u, 0))
            })
        });
        // X, Y, M and S reach second value 511, as in CPU530, so X and M exceed their 6400
        // Quantity, and Y and S exceed their 400. D_UInt16's second interval runs second values
        // 32768..98303 at first values 536903680..536969215, which is 65536 addresses. D_Int16
        // spans 268435456..270008319, which is 1572864 = 98304 × 16. The D_LinkHW output and input
        // end at second value 98303 and span 1572864 and 98304 addresses. Its keys are the same 19
        // as CPU511's.
        Info_AH500_Series_CPU521 = new DeviceRegistersInfoAhSeries((DeviceType)8, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(32767u, 511u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33279u, 511u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(49151u, 511u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41471u, 511u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(270008319u, 98303u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(536969215u, 98303u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1377304575u, 98303u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644265471u, 98303u, 0))
            })
        });
        // X, Y, M and S end at second value 1023. X covers 24576..40959, 16384 addresses. M covers
        // 40960..57343, ending one below CE's 57344 start. This is the same first block used by
        // the general and CPU560 tables, but without their second interval. D_Int16 spans 2097152
        // = 131072 × 16 addresses. D_UInt16's second interval covers second values 32768..131071,
        // which is 98304 addresses ending at 537001983.
        Info_AH500_Series_CPU531 = new DeviceRegistersInfoAhSeries((DeviceType)9, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(40959u, 1023u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33791u, 1023u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(57343u, 1023u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41983u, 1023u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(270532607u, 131071u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(537001983u, 131071u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1377828863u, 131071u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644298239u, 131071u, 0))
            })
        });
        // Combines the two-interval X, Y, M and S layout of the general table with the full 19-key
        // set, and has the widest D ranges. D_Int16 and the D_LinkHW output end at 262143 with
        // third value 15, spanning 4194304 = 262144 × 16 addresses. The D_LinkHW input spans
        // 262144 addresses. Only this table gives E Quantity 4096, ending at first value 24575 and
        // second value 4095. Its D_UInt16 intervals equal the general table's and end at
        // 537133055.
        Info_AH500_Series_CPU560 = new DeviceRegistersInfoAhSeries((DeviceType)15, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(40959u, 1023u, 15)),
                new AddressInterval(new AddressInfo(2684395520u, 1024u, 0), new AddressInfo(2684444671u, 4095u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33791u, 1023u, 0)),
                new AddressInterval(new AddressInfo(2701165568u, 1024u, 0), new AddressInfo(2701168639u, 4095u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(57343u, 1023u, 15)),
                new AddressInterval(new AddressInfo(2952847360u, 1024u, 0), new AddressInfo(2952896511u, 4095u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41983u, 1023u, 0)),
                new AddressInterval(new AddressInfo(2969609216u, 1024u, 0), new AddressInfo(2969612287u, 4095u, 0))
            }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(20479u, 4095u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(53247u, 4095u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(272629759u, 262143u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(537133055u, 262143u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 4096u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(24575u, 4095u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1379926015u, 262143u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644429311u, 262143u, 0))
            })
        });
        // Holds the same values as the CPU530 table, entry for entry, under a different
        // DeviceType. That includes the 512-word X, Y, M and S blocks, the 2048-element C and
        // X_Module ranges, and D ranges ending at second value 65535. Each table builds its own
        // dictionary, RegisterInfo objects and interval lists with new. Changing a value here does
        // not alter the CPU530 table, so an edit meant for both must be made in both places.
        Info_AH_Motion = new DeviceRegistersInfoAhSeries((DeviceType)11, new Dictionary<RegisterType, RegisterInfo>
        {
            [RegisterType.X] = new RegisterInfo(RegisterType.X, RegisterClass.Bit, DataType.Word, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(24576u, 0u, 0), new AddressInfo(32767u, 511u, 15))
            }),
            [RegisterType.Y] = new RegisterInfo(RegisterType.Y, RegisterClass.Word, DataType.Word, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: false, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(32768u, 0u, 0), new AddressInfo(33279u, 511u, 0))
            }),
            [RegisterType.M] = new RegisterInfo(RegisterType.M, RegisterClass.Bit, DataType.Relay, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(49151u, 511u, 15))
            }),
            [RegisterType.S] = new RegisterInfo(RegisterType.S, RegisterClass.Word, DataType.Relay, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(40960u, 0u, 0), new AddressInfo(41471u, 511u, 0)) }),
            [RegisterType.T] = new RegisterInfo(RegisterType.T, RegisterClass.Bit, DataType.Timer, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(8191u, 8191u, 0))
            }),
            [RegisterType.C] = new RegisterInfo(RegisterType.C, RegisterClass.Bit, DataType.Counter, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(16384u, 0u, 0), new AddressInfo(18431u, 2047u, 0))
            }),
            [RegisterType.X_Module] = new RegisterInfo(RegisterType.X_Module, RegisterClass.Word, DataType.Module, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(49152u, 0u, 0), new AddressInfo(51199u, 2047u, 0))
            }),
            [RegisterType.D_Int16] = new RegisterInfo(RegisterType.D_Int16, RegisterClass.Bit, DataType.Data, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(268435456u, 0u, 0), new AddressInfo(269484031u, 65535u, 15))
            }),
            [RegisterType.D_UInt16] = new RegisterInfo(RegisterType.D_UInt16, RegisterClass.Word, DataType.Data, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(0u, 0u, 0), new AddressInfo(32767u, 32767u, 0)),
                new AddressInterval(new AddressInfo(536903680u, 32768u, 0), new AddressInfo(536936447u, 65535u, 0))
            }),
            [RegisterType.E] = new RegisterInfo(RegisterType.E, RegisterClass.Bit, DataType.Index, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(20480u, 0u, 0), new AddressInfo(22527u, 2047u, 0))
            }),
            [RegisterType.CE] = new RegisterInfo(RegisterType.CE, RegisterClass.Bit, DataType.CounterIndex, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.CE_32Bit] = new RegisterInfo(RegisterType.CE_32Bit, RegisterClass.Word, DataType.CounterIndex, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(57344u, 0u, 0), new AddressInfo(59391u, 2047u, 0))
            }),
            [RegisterType.E_32Bit] = new RegisterInfo(RegisterType.E_32Bit, RegisterClass.Bit, DataType.Index32Bit, DataUnit.Decimal, new Quantity(0u, 2048u), readable: true, writable: true, new List<AddressInterval> { new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0)) }),
            [RegisterType.E_32Bit_U] = new RegisterInfo(RegisterType.E_32Bit_U, RegisterClass.Word, DataType.Index32Bit, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(61440u, 0u, 0), new AddressInfo(63487u, 2047u, 0))
            }),
            [RegisterType.Special_Module_X] = new RegisterInfo(RegisterType.Special_Module_X, RegisterClass.Bit, DataType.SpecialModule, DataUnit.Decimal, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Special_Module_Y] = new RegisterInfo(RegisterType.Special_Module_Y, RegisterClass.Word, DataType.SpecialModule, DataUnit.Hex, new Quantity(0u, 64u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(64512u, 0u, 0), new AddressInfo(64575u, 63u, 0))
            }),
            [RegisterType.Extend_Module_X] = new RegisterInfo(RegisterType.Extend_Module_X, RegisterClass.Word, DataType.ExtendModule, DataUnit.Hex, new Quantity(0u, 32u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(65024u, 0u, 0), new AddressInfo(65055u, 31u, 0))
            }),
            [RegisterType.D_LinkHW_1_Output_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Output_Int16, RegisterClass.Bit, DataType.LinkHW, DataUnit.Decimal, new Quantity(0u, 6400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1375731712u, 0u, 0), new AddressInfo(1376780287u, 65535u, 15))
            }),
            [RegisterType.D_LinkHW_1_Input_Int16] = new RegisterInfo(RegisterType.D_LinkHW_1_Input_Int16, RegisterClass.Word, DataType.LinkHW, DataUnit.Hex, new Quantity(0u, 400u), readable: true, writable: true, new List<AddressInterval>
            {
                new AddressInterval(new AddressInfo(1644167168u, 0u, 0), new AddressInfo(1644232703u, 65535u, 0))
            })
        });
    }
}
