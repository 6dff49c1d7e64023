/*
 * Reply to a password change carrying a result code as a 16-bit value after the base header.
 */
using System.IO;
using Trident;

namespace NnmMessaging
{
    public class NnmChangePasswordResponse : MelderiaNetMsg
    {
        public const int OP_CODE = 0x0000E003;
        public enum NnmChangePasswordResponseTypes
        {
            RESP_OK_SUCCESS = 0,
            RESP_UNKNOWN_USERNAME = 1,
            RESP_ERROR_SAVING_PASSWORD = 2
        }
        private NnmChangePasswordResponseTypes response;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
        public NnmChangePasswordResponseTypes Response
        {
            get { return response; }
            set { response = value; }
        }

        public override void Encode(Stream s)
        {
            // Len counts only the 2-byte result code that follows the header.
            Len = 2;
            base.Encode(s);
            ByteShift.PutUint16((int)response, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            // A cast does not check the value, so a number outside the three listed results
            // becomes an unnamed enum value.
            response = (NnmChangePasswordResponseTypes)ByteShift.GetUint16(s);
        }
    }
}
