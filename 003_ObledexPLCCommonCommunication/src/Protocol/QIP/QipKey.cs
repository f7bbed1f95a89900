/*
 * Decrypts a command in place. The first two bytes seed a 16-bit key, and each later byte is
 * undone with two running key bytes that change after every byte. Both overloads work identically,
 * and the ref version never replaces the array.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.QIP
{
    public static class QipKey
    {
        public static bool Decrypt(byte[] command, int len)
        {
            // One or two bytes fail, since two are the seed and nothing would follow.
            if (len == 0)
                return true;
            if (len <= 2)
                return false;

            UInt16 n = (UInt16) (command[0] * 256 + command[1]);
            // Rotates the seed right by five bits within 16 bits; for example, 0x0021 becomes
            // 0x0801.
            UInt16 nKey = (UInt16) ((n >> 5) | (n << 11));

            nKey += 25873;

            byte bx = (byte) (nKey >> 8), dx = (byte) nKey;
            byte tmp1 = 0;
            byte[] cmdOut = new byte[len + 1];
            len -= 2;

            for (int i = 0; i < len; i++)
            {
                tmp1 = (byte) (command[2 + i] ^ dx);
                cmdOut[i] = (byte) (tmp1 ^ bx);
                bx = (byte) (tmp1 + 149); 
                dx = (byte) (dx ^ (dx >> 2)); 
            }

            // The len-2 plaintext bytes go to the front, dropping the seed; the last two bytes
            // keep their old values, and len must not exceed the array length.
            for (int i = 0; i < len; i++)
                command[i] = cmdOut[i];

            return true;
        }

        public static bool Decrypt(ref byte[] srcData, int len)
        {
            
            if (len == 0)
                return true;
            if (len <= 2)
                return false;

            UInt16 n = (UInt16)(srcData[0] * 256 + srcData[1]);
            UInt16 nKey = (UInt16)((n >> 5) | (n << 11));

            nKey += 25873;

            byte bx = (byte)(nKey >> 8), dx = (byte)nKey;
            byte tmp1 = 0;
            byte[] cmdOut = new byte[len + 1];
            len -= 2;

            for (int i = 0; i < len; i++)
            {
                tmp1 = (byte)(srcData[2 + i] ^ dx);
                cmdOut[i] = (byte)(tmp1 ^ bx);
                bx = (byte)(tmp1 + 149);
                dx = (byte)(dx ^ (dx >> 2));
            }

            for (int i = 0; i < len; i++)
                srcData[i] = cmdOut[i];

            return true;
        }
    }
}
