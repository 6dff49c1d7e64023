/*
 * Orders event records by their Details text, giving EventDataMapByString that field of each
 * decoded event as the sort key.
 */
using NnmMessaging.EventLog;

/// <summary>
/// Index the event details.
/// </summary>
namespace SollaTra.EventLogViewer
{
    public class EventDataMapByDetails : EventDataMapByString
    {
        public EventDataMapByDetails(bool isReversed) : base(isReversed)
        {
        }

        protected override string getStringValueFromEvent(MelderiaEvent ne)
        {
            return ne.Details;
        }
    }
}
