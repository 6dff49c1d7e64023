namespace SollaTra.EventLogViewer
{
    /// <summary>
    /// How ProgressAnimator moves its indicator boxes on each tick.
    /// </summary>
    public enum PROGRESS_ANIMATION_CONTROL_MODES
    {
        FILL_AND_REMOVE,
        BLINK,
        ALTERNATE,
        SCAN
    }
}
