/*
 * A node's failover role (standalone, primary or secondary) and whether it is active.
 */
using Trident;

namespace NnmMessaging.Failover
{
    public enum FailoverRole
    {
        STAND_ALONE,
        PRIMARY,
        SECONDARY
    }

    public enum FailoverState
    {
        Active,
        Inactive,
        Unknown
    }
}
