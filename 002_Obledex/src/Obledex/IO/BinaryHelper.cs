using System;
using System.Text;
using System.Runtime.InteropServices;


namespace Obledex.IO
{
    public static class BinaryHelper
    {
        public static byte[] StructureToByteArray(object obj)   // 轉換成 byte Array
        {
            // Marshal.SizeOf gives the unmanaged layout size, which can differ from the managed
            // size, so the buffer matches the marshalled form.
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            // Passing false leaves the freshly allocated block's prior contents alone; the block is
            // freed even if StructureToPtr throws.
            try
            {
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, arr, 0, len);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return arr;
        }

        /// <summary>
        /// A shorter input only fills the leading bytes; the rest of the unmanaged block is zeroed,
        /// so trailing fields are zero.
        /// </summary>
        public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);         
            IntPtr i = Marshal.AllocHGlobal(len);
            Marshal.Copy(new byte[len], 0, i, len);

            byte[] temparray = bytearray;
            int len1 = temparray.Length;
            // Clamp the copy to the input length so Marshal.Copy never reads past the array end.
            if (len1 < len)
            {
                len = len1;
            }
               
            // 將 byte array 複製到指標的記憶體內
            Marshal.Copy(temparray, 0, i, len);

            // 複製之後把指標傳換到 struct 物件
            obj = Marshal.PtrToStructure(i, (obj.GetType()));

            // 釋放之
            Marshal.FreeHGlobal(i);
        }

        public static byte[] Combine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        //將 uint array 轉換成  byte Array
        public static byte[] ConvertUInt32ArrayToByteArray(uint[] uintArray)
        {
            // Four bytes per uint in machine byte order; for example 3 values give 12 bytes.
            byte[] arr = new byte[uintArray.Length * 4];
            Buffer.BlockCopy(uintArray, 0, arr, 0, uintArray.Length * 4);
            return arr;
        }

        /// <summary>
        /// replace a byte array for target. cannot over boundary of target array
        /// </summary>
        /// <param name="dist">target one</param>
        /// <param name="distOfst">destination index</param>
        /// <param name="str">replacing string by use UTF8 encoding format</param>
        /// <param name="length">number of bytes to replace</param>
        /// <returns>the target array</returns>
        public static byte[] SubReplaceByUTF8Format( byte[] dist, int distOfst, string str, int length )
        {
            byte[] arr = Encoding.UTF8.GetBytes(str);

            // Writes exactly length bytes, zero-padding after the string, and stops at the end of
            // dist, so a long string is cut, possibly mid-character.
            for (int i = 0; i < length; ++i)
            {
                if (distOfst + i < dist.Length)
                {
                    if (i < arr.Length)
                    {
                        dist[distOfst + i] = arr[i];
                    }
                    else
                    {
                        // 若 str 長度不夠則一律用 0 取代
                        dist[distOfst + i] = 0;
                    }
                }
                else
                {
                    break;
                }
            }
            
            return dist;
        }

        public static string ExtractUTF8String( byte[] sour, int sourOfst, int length )
        {
            // A negative length yields an empty string rather than an exception.
            byte[] arr = new byte[Math.Max(length, 0)];

            for (int i=0; i<length; ++i)
            {
                if (sourOfst + i < sour.Length)
                {
                    arr[i] = sour[sourOfst + i];
                }
                else
                {
                    break;
                }
            }

            // Bytes past the end of sour stay zero and trailing NULs are trimmed, so padded fields
            // come back without padding.
            return Encoding.UTF8.GetString(arr).TrimEnd(new char[]{ '\0' });
        }


    }
}
