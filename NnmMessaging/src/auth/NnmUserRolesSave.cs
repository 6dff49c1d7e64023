/*
 * Reuses the user-roles response body layout under op code 132.
 */
namespace NnmMessaging.auth
{
    public class NnmUserRolesSave : NnmUserRolesResp
    {
        public const int OP_CODE = 132;
        public override int OpCode
        {
            get
            {
                return OP_CODE;
            }
        }
    }
}
