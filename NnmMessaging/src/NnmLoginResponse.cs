using System.IO;
using Trident;

namespace NnmMessaging
{
    /// <summary>
    /// Login Response
    /// </summary>
    public class NnmLoginResponse : MelderiaNetMsg
    {
        /// <summary>
        /// This op code needs 16 bits, unlike the one-byte codes of most messages here.
        /// </summary>
        public const int OP_CODE = 0xE001;

        private NnmLoginResponseTypes response;

        /// <summary>
        /// Opcode for login response
        /// </summary>
        public override int OpCode
        {
            get { return OP_CODE; }
        }
        /// <summary>
        /// The login response
        /// </summary>
        public NnmLoginResponseTypes Response
        {
            get { return response; }
            set { response = value; }
        }
        public override void Encode(Stream s)
        {
            // The response travels as a 2-byte value.
            Len = 2;
            base.Encode(s);
			ByteShift.PutUint16((int)response, s);
        }
        public override void Decode(Stream s)
        {
            base.Decode(s);
            // Values other than 0 and 1 still cast without error and land outside the named
            // members.
            response = (NnmLoginResponseTypes)ByteShift.GetUint16(s);
        }
        public enum NnmLoginResponseTypes
        {
            /// <summary>
            /// The login was successful
            /// </summary>
            RESP_OK_SUCCESS = 0,
            /// <summary>
            /// Invalid username/password or privileges
            /// </summary>
            RESP_INVALID_USERNAME_PASSWORD = 1
        };
    }
}
