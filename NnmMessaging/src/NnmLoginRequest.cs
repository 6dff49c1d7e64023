namespace NnmMessaging
{
    /// <summary>
    /// Asks the site to accept the connection for a user and password; the site answers with
    /// NnmLoginResponse. Same body as NnmChangePasswordRequest (the credentials) under its own op
    /// code.
    /// </summary>
    public class NnmLoginRequest : NnmChangePasswordRequest
    {
        public new const int OP_CODE = 0xE000;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
