/*
 * Holds the shared localization object used for titles and descriptions, and defines an info
 * request with op code 66.
 */
namespace NnmMessaging
{
    public static class Translator
    {
        public static ConnectPlusI18N.CpLang Lang;
    }

    public class NnmXrtInfoReq : MelderiaNetMsg
    {
        public const int OP_CODE = 66;

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
