/*
 * Wraps one encrypted password string, and ToString returns that value unchanged, including null.
 */
namespace NnmMessaging.NmLaunchComm
{
    public class NmLaunchParameters
    {
        public string EncryptedPassword
        {
            get;
            set;
        }

        public override string ToString()
        {
            return EncryptedPassword;
        }
    }
}
