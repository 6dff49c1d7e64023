using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// reuqest the server to cahnge the password for the user
    /// </summary>
    //When making changes to this class the software version or the build number needs to get updated in NetMsgFactory so network messages get appropriatly created. 
    public class NnmChangePasswordRequest : MelderiaNetMsg
    {
        new public const int OP_CODE = 0xE002;
        private EchoConnectorLoginCredentials loginCredentials = new EchoConnectorLoginCredentials();

        public override int OpCode
        {
            get { return OP_CODE; }
        }
        public EchoConnectorLoginCredentials LoginCredentials
        {
            get
            {
                return loginCredentials;
            }
            set
            {
                loginCredentials = value;
            }
        }     
       
        public NnmChangePasswordRequest() 
            : base() 
        {            
        }

        public NnmChangePasswordRequest(EchoConnectorLoginCredentials loginCredentials)
            : this()
        {
            this.loginCredentials = loginCredentials;
        }

        public override void Encode(Stream s)
        {
            // The credentials report their own encoded length so the header carries the right body
            // size.
            Len = loginCredentials.GetLen();
            base.Encode(s);

            loginCredentials.Encode(s);
        }

        public override void Decode(Stream s)
        {
            base.Decode(s);
            loginCredentials.Decode(s);
        }
    }
}
