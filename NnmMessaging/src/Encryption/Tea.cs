/*
 * Encrypts one 8-byte block by splitting it into two 32-bit halves and mixing them over 32 rounds
 * with the shared static KEY and the constant DELTA. Input halves are read little-endian and the
 * result is written most significant byte first.
 */
using Trident;

namespace NnmMessaging.Encryption
{
    public class Tea
    {

        #region Constructors

        #endregion

        #region Private Properties
        private static uint DELTA = 0x511533E9;
        /// <summary>
        /// Shared by every instance and copied into locals at the start of each Encrypt call, so a
        /// change affects only later calls.
        /// </summary>
        public static uint[] KEY = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
        #endregion

        #region Public Methods

        /// <summary>
        /// Only clear[0..7] are used: a shorter array throws IndexOutOfRangeException and any later
        /// bytes are ignored.
        /// </summary>
        public byte[] Encrypt(byte[] clear)
        {
            uint[] word = new uint[2];
            byte[] output = new byte[8];
            byte[] outFirst = new byte[4];
            byte[] outSecond = new byte[4];

            uint y, z, sum = 0;
            uint key0 = KEY[0];
            uint key1 = KEY[1];
            uint key2 = KEY[2];
            uint key3 = KEY[3];

            //Copy
            for (int i = 0; i < 4; i++)
                outFirst[i] = clear[i];
            for (int i = 0; i < 4; i++)
                outSecond[i] = clear[i + 4];

            //Shift
            y = ByteShift.GetUIntFromBuff(outFirst, 0, ProcType.LittleEndian);
            z = ByteShift.GetUIntFromBuff(outSecond, 0, ProcType.LittleEndian);

            // Encrypt
            for (int i = 0; i < 32; i++)
            {
                // Round n mixes in n times DELTA. Each half is updated from the other's freshly
                // updated value, so these two lines must keep their order.
                sum += DELTA;
                y += ((z << 4) + key0) ^ (z + sum) ^ ((z >> 5) + key1);
                z += ((y << 4) + key2) ^ (y + sum) ^ ((y >> 5) + key3);
            }

            //Back to byte
            word[0] = y & 0xFFFFFFFF;
            word[1] = z & 0xFFFFFFFF;
            for (int j = 0; j < 2; j++)
            {
                int i = 0, rightShift = 24;
                while (i < 4)
                {
                    // For example, 0x11223344 becomes bytes 11 22 33 44. At shift 24 the int mask
                    // overflows to a negative value, but the uint cast still yields 0xFF000000.
                    output[i + j * 4] = (byte)((word[j] & (uint)(0xFF << rightShift)) >> rightShift);
                    i++;
                    rightShift -= 8;
                }
            }
            return output;
        }


        #endregion
    }
}
