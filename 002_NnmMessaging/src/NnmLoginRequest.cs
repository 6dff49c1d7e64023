using System.IO;

namespace NnmMessaging
{
    /// <summary>
    /// Asks the site to accept the connection for a user and password; the site answers with
    /// NnmLoginResponse. The body is the credentials, as NnmChangePasswordRequest carries them.
    /// </summary>
    public class NnmLoginRequest : MelderiaNetMsg
    {
        public const int OP_CODE = 0xE000;
        private EchoConnectorLoginCredentials loginCredentials = new EchoConnectorLoginCredentials();

        public override int OpCode
        {
            get { return OP_CODE; }
        }

        public EchoConnectorLoginCredentials LoginCredentials
        {
            get { return loginCredentials; }
            set { loginCredentials = value; }
        }

        public override void Encode(Stream s)
        {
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
