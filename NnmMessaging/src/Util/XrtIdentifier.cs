/*
 * A single process-wide object, created on first access to Instance, that holds one settable
 * IsXrtApplication flag.
 */
namespace NnmMessaging.Util
{
    public class XrtIdentifier
    {
        private static XrtIdentifier instance;

        public bool IsXrtApplication { get; set; }

        private XrtIdentifier()
        {
        }

        public static XrtIdentifier Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new XrtIdentifier();
                }
                return instance;
            }
        }
    }
}
