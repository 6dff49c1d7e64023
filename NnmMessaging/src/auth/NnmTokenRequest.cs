using System.Text;
using Trident;
using System.IO;

//When making changes to this class the software version or the build number needs to get updated in NetMsgFactory so network messages get appropriatly created. 
namespace NnmMessaging.auth
{
    public class NnmTokenRequest : MelderiaNetMsg
    {
        new public const int OP_CODE = 115;

        public string Username = "";
        public string Password = "";

        public override void Encode(Stream s)
        {
            // The length counts characters, so it matches the byte count only for single-byte
            // characters.
            this.Len = Username.Length + Password.Length + 2; //two null terminators
            base.Encode(s);
            StringByteShift.PutString(Username, s);
            StringByteShift.PutString(Password, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            Username = StringByteShift.GetString(s);
            Password = StringByteShift.GetString(s);
        }

        public NnmTokenRequest() : base() { }
        public NnmTokenRequest(string username, string password) : this()
        {
            Username = username;
            Password = password;
        }

        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
