/*
 * Sets, flips or reads one bit of an int or byte, returning a new value and leaving the argument
 * unchanged.
 */
namespace Obledex
{
    public sealed class Bit
    {
        #region Int

        public static int SetBit(int pInput, int index, bool pOn)
        {
            int input = pInput;
            // Clearing first lets the addition act as an OR: SetBit(5, 1, true) keeps 5, then adds
            // 2, giving 7.
            input &= ~(1 << index);
            if (pOn)
                input += 1 << index;
            return input;
        }

        public static int InverseBit(int pInput, int index)
        {
            int input = pInput;
            input ^= 1 << index;
            return input;
        }

        public static bool GetBit(int pInput, int index)
        {
            int input = pInput;
            input >>= index;
            input &= 1;
            return input == 1;
        }
        #endregion

        #region Byte

        public static byte SetBit(byte pInput, int index, bool pOn)
        {
            byte input = pInput;
            // 0xff minus the bit value masks out only that bit.
            input &= (byte)(0xff - (1 << index));
            if (pOn)
                input += (byte)(1 << index);
            return input;
        }
        #endregion
    }
}
