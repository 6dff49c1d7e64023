using System;
using Trident;

namespace NnmMessaging.UserRole
{
    /// <summary>
    /// Enum that defines the user roles.
    /// </summary>
    public enum UserRolesEnum
    {
        /// <summary>
        /// Numeric values are fixed explicitly so stored role numbers keep their meaning.
        /// </summary>
        ADMIN = 0,
        MANAGER = 1,
        ACCOUNTANT = 2,
        MONITOR = 3,
    }
}
