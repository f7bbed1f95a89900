/*
 * Relates function-card slot types, card box types and device names for cards that take two slots.
 * Five slot types count as two-slot cards, and each has its own dedicated box type. The three
 * IsTwoSlotFunctionCard overloads test the same five cards, given as a slot enum, a box enum, or
 * the slot's primary keyword text. GetBoxFitsSlot and GetDedicatedSlotByBox convert between a slot
 * and its box, falling back to TwoCardBox and None. GetBoxTypeFromDeviceName picks the box from a
 * substring of a device name.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using System;
using System.Linq;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.MappingTable
{
    public static class FunctionCardMap
    {
        /// <summary>
        /// This list must name the same five slot types as the switch in GetBoxFitsSlot, or the two
        /// methods would disagree about which cards are two-slot.
        /// </summary>
        public static bool IsTwoSlotFunctionCard(FunctionCardSlotType s)
        {
            return (s == FunctionCardSlotType.AS_FEN02 ||
                    s == FunctionCardSlotType.AS_FPFN02 ||
                    s == FunctionCardSlotType.AS_FOPC02 ||
                    s == FunctionCardSlotType.AS_FFTP01 ||
                    s == FunctionCardSlotType.AS_FECAT);
        }

        /// <summary>
        /// Box-type counterpart of the check above: TwoCardBox is not among the five, so a generic
        /// box returns false.
        /// </summary>
        public static bool IsTwoSlotFunctionCard(FunctionCardBoxType boxType)
        {
            return boxType == FunctionCardBoxType.FEN02CardBox ||
                boxType == FunctionCardBoxType.FPFN02CardBox ||
                boxType == FunctionCardBoxType.FOPC02CardBox ||
                boxType == FunctionCardBoxType.FFTP01CardBox ||
                boxType == FunctionCardBoxType.FECATCardBox;
        }

        /// <summary>
        /// Compares exact, case-sensitive text against each slot type's primary keyword. There is
        /// no trimming, so surrounding spaces give false, and a null argument also gives false.
        /// </summary>
        public static bool IsTwoSlotFunctionCard(string cardSlotTypeText)
        {
            if (cardSlotTypeText == FunctionCardSlotType.AS_FEN02.GetPrimaryKeyword()
                || cardSlotTypeText == FunctionCardSlotType.AS_FPFN02.GetPrimaryKeyword()
                || cardSlotTypeText == FunctionCardSlotType.AS_FOPC02.GetPrimaryKeyword()
                || cardSlotTypeText == FunctionCardSlotType.AS_FFTP01.GetPrimaryKeyword()
                || cardSlotTypeText == FunctionCardSlotType.AS_FECAT.GetPrimaryKeyword())
                return true;

            return false;
        }

        public static FunctionCardBoxType GetBoxFitsSlot(FunctionCardSlotType s)
        {
            // Any slot type outside the five, including None, falls through to TwoCardBox.
            switch (s)
            {
                case FunctionCardSlotType.AS_FEN02:
                    return FunctionCardBoxType.FEN02CardBox;
                case FunctionCardSlotType.AS_FPFN02:
                    return FunctionCardBoxType.FPFN02CardBox;
                case FunctionCardSlotType.AS_FOPC02:
                    return FunctionCardBoxType.FOPC02CardBox;
                case FunctionCardSlotType.AS_FFTP01:
                    return FunctionCardBoxType.FFTP01CardBox;
                case FunctionCardSlotType.AS_FECAT:
                    return FunctionCardBoxType.FECATCardBox;
                default:
                    return FunctionCardBoxType.TwoCardBox;
            }
        }

        /// <summary>
        /// Inverse of GetBoxFitsSlot for the five dedicated boxes. TwoCardBox and any other box
        /// give None, so a round trip that starts from a non-dedicated slot does not return that
        /// slot.
        /// </summary>
        public static FunctionCardSlotType GetDedicatedSlotByBox(FunctionCardBoxType b)
        {
            switch (b)
            {
                case FunctionCardBoxType.FEN02CardBox:
                    return FunctionCardSlotType.AS_FEN02;
                case FunctionCardBoxType.FPFN02CardBox:
                    return FunctionCardSlotType.AS_FPFN02;
                case FunctionCardBoxType.FOPC02CardBox:
                    return FunctionCardSlotType.AS_FOPC02;
                case FunctionCardBoxType.FFTP01CardBox:
                    return FunctionCardSlotType.AS_FFTP01;
                case FunctionCardBoxType.FECATCardBox:
                    return FunctionCardSlotType.AS_FECAT;
                default:
                    return FunctionCardSlotType.None;
            }
        }

        public static FunctionCardBoxType GetBoxTypeFromDeviceName(string deviceName)
        {
            // Trim runs first, so a null name throws NullReferenceException here. Contains is
            // ordinal and case-sensitive, and the first pattern that matches wins: a name with the
            // first pattern plus extra text yields FEN02CardBox, while the same text in lower case
            // falls through to TwoCardBox.
            deviceName = deviceName.Trim();
            if (deviceName.Contains("AS-FEN02"))
                return FunctionCardBoxType.FEN02CardBox;
            else if (deviceName.Contains("AS-FPFN02"))
                return FunctionCardBoxType.FPFN02CardBox;
            else if (deviceName.Contains("AS-FOPC02"))
                return FunctionCardBoxType.FOPC02CardBox;
            else if (deviceName.Contains("AS-FFTP01"))
                return FunctionCardBoxType.FFTP01CardBox;
            else if (deviceName.Contains("AS-FECAT"))
                return FunctionCardBoxType.FECATCardBox;
            else
                return FunctionCardBoxType.TwoCardBox;
        }
    }
}
