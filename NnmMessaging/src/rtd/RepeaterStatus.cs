using Trident;

namespace NnmMessaging.rtd
{
    /// <summary>
    /// Numeric values are fixed explicitly because they mirror repeater status codes.
    /// </summary>
    public enum RepeaterStatus
    {
        PM_PS_DISABLED = 0,	/* repeater is disabled */
        PM_PS_ENABLED = 1,	/* repeater is enabled */
        PM_PS_KNOCKED_DOWN = 2,	/* repeater is knocked down */
        PM_PS_LOCKED = 3		/* repeater is locked */
    }
}
