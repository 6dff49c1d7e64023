/*
 * Query message with op code 178 that carries only the base header.
 */
namespace NnmMessaging
{
    public class NnmQueryUserWithSiteAllCallEnabled : MelderiaNetMsg
    {
        public const int OP_CODE = 178;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
