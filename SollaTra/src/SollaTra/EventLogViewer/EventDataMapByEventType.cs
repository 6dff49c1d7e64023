/*
 * Orders event records by their Title, which serves as the string key for EventDataMapByString.
 */
using NnmMessaging.EventLog;

/// <summary>
/// Index the event titles.
/// </summary>
namespace SollaTra.EventLogViewer
{
    public class EventDataMapByEventType : EventDataMapByString
    {
        public EventDataMapByEventType(bool isReversed) : base(isReversed)
        {
        }

        protected override string getStringValueFromEvent(MelderiaEvent ne)
        {
            // A missing event or title gets this placeholder, so it still has a key and sorts with
            // the others like it.
            string strVal = "[NO DATA AVAILABLE]";
            if (ne != null && ne.Title != null)
            {
                strVal = ne.Title;
            }
            return strVal;
        }
    }
}
