/*
 * Holds a username and password, defaulting to "admin" and an empty password, and writes or reads
 * them as two length-prefixed strings through StringByteShift.PutString and GetString. Decode must
 * read them in the same order Encode wrote them.
 */
using System.Text;
using System.IO;

namespace NnmMessaging
{
    public class EchoConnectorLoginCredentials
    {
        private string username = "admin";
        private string password = "";

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public EchoConnectorLoginCredentials()
        {
        }

        public EchoConnectorLoginCredentials(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// Matches PutString's layout of one length byte plus one byte per character, so the
        /// defaults "admin" and "" give 1+5+1+0 = 7.
        /// </summary>
        public int GetLen()
        {
            int len = 0;
            len++;
            len += username.Length;
            len++;
            len += password.Length;
            return len;
        }

        public void Encode(Stream s)
        {
            StringByteShift.PutString(username, s);
            StringByteShift.PutString(password, s);
        }

        public void Decode(Stream s)
        {
            username = StringByteShift.GetString(s);
            password = StringByteShift.GetString(s);
        }
    }
}
