namespace SollaTra.RealTimeDisplay
{
    /// <summary>
    /// The real-time display's settings that its rows read (ListViewItemRtdSession,
    /// ResourceFormat).
    /// </summary>
    public class MelderiaRealTimeDisplay
    {
        /// <summary>
        /// Rows are coloured by session type and state; false shows every row white.
        /// </summary>
        public static bool ColorCoding = true;

        /// <summary>
        /// Repeater id of the control channel: its slot 1 is shown as "Control", as
        /// AvailableResources shows "1:1".
        /// </summary>
        public static int ControlChannelId = 1;
    }
}
