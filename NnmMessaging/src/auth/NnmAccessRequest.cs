using System.Text;
using Trident;
using System.IO;

//When making changes to this class the software version or the build number needs to get updated in NetMsgFactory so network messages get appropriatly created. 
namespace NnmMessaging.auth
{
    public class NnmAccessRequest : MelderiaNetMsg
    {
        new public const int OP_CODE = 119;

        public string Token = "";

        public override void Encode(Stream s)
        {
            // One extra byte for the string terminator.
            this.Len = Token.Length + 1; //null text
            base.Encode(s);
            StringByteShift.PutString(Token, s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            Token = StringByteShift.GetString(s);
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
