// Stand-in XRT site: the program's login (NnmLoginRequest), checked against the user name and
// password of data/site.txt.
using NnmMessaging;

namespace XrtSite
{
    public partial class Site
    {
        [Handles(NnmLoginRequest.OP_CODE)]
        void LoginRequest(Session s, Request r)
        {
            EchoConnectorLoginCredentials login = r.Decode<NnmLoginRequest>().LoginCredentials;
            NnmLoginResponse resp = new NnmLoginResponse();
            bool accepted = s.Challenged && login.Username == UserName && login.Password == Password;
            resp.Response = accepted
                ? NnmLoginResponse.NnmLoginResponseTypes.RESP_OK_SUCCESS
                : NnmLoginResponse.NnmLoginResponseTypes.RESP_INVALID_USERNAME_PASSWORD;
            if (accepted)
            {
                s.User = UserName;
            }
            s.Reply(r, resp);
        }
    }
}
