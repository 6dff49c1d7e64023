/*
 * Converts between user role names and UserRolesEnum values and produces localized role
 * descriptions. GetRoleFromString matches against the localized descriptions, and
 * GetRoleFromUsEngString matches against the enum names. Both fall back to MONITOR when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using NnmMessaging.UserRole;

namespace NnmMessaging.UserRole
{
    public static class UserRoleConverter
    {
        public static UserRolesEnum GetRoleFromString(String roleName)
        {
            UserRolesEnum ret = UserRolesEnum.MONITOR;
            // Compares case-insensitively against each value's localized description and takes the
            // first match. An unrecognized name yields MONITOR, and a null roleName throws on
            // ToLower.
            foreach (var role in Enum.GetValues(typeof(UserRolesEnum)))
            {
                if (roleName.ToLower().Equals(((UserRolesEnum)role).Description().ToLower()))
                {
                    ret = (UserRolesEnum)role;
                    break;
                }
            }

            return ret;
        }

        public static UserRolesEnum GetRoleFromUsEngString(String roleName)
        {
            UserRolesEnum ret = UserRolesEnum.MONITOR;

            // Upper-casing makes the match case-insensitive: "manager" and "Manager" both give
            // MANAGER, while "Guest" gives MONITOR.
            String converted = roleName.ToUpper();
            if (converted.Equals("ADMIN"))
            {
                ret = UserRolesEnum.ADMIN;
            }
            else if (converted.Equals(UserRolesEnum.MANAGER.ToString().ToUpper()))
            {
                ret = UserRolesEnum.MANAGER;
            }
            else if (converted.Equals(UserRolesEnum.ACCOUNTANT.ToString().ToUpper()))
            {
                ret = UserRolesEnum.ACCOUNTANT;
            }
            else if (converted.Equals(UserRolesEnum.MONITOR.ToString().ToUpper()))
            {
                ret = UserRolesEnum.MONITOR;
            }

            return ret;
        }

        public static List<String> GetAllDescriptions()
        {
            List<String> allDescriptions = new List<String>();
            // Produces one entry per enum value, in the order Enum.GetValues returns them.
            foreach (var role in Enum.GetValues(typeof(UserRolesEnum)))
            {
                allDescriptions.Add(((UserRolesEnum)role).Description());
            }

            return allDescriptions;
        }
    }

    public static class UserRoleExtension
    {
        public static String Description(this UserRolesEnum uRole)
        {
            String roleDescription = String.Empty;

            switch (uRole)
            {
                case UserRolesEnum.ADMIN:
                    {
                        roleDescription = Translator.Lang.Get("@UserRoleExtension_KEY_1");
                        break;
                    }

                case UserRolesEnum.MANAGER:
                    {
                        roleDescription = Translator.Lang.Get("@UserRoleExtension_KEY_2");
                        break;
                    }

                case UserRolesEnum.MONITOR:
                    {
                        roleDescription = Translator.Lang.Get("@UserRoleExtension_KEY_3");
                        break;
                    }

                case UserRolesEnum.ACCOUNTANT:
                    {
                        roleDescription = Translator.Lang.Get("@UserRoleExtension_KEY_4");
                        break;
                    }

                // Covers any value cast into the enum that is not one of the four named roles.
                default:
                    {
                        roleDescription = Translator.Lang.Get("@UserRoleExtension_KEY_5");
                        break;
                    }
            }

            return roleDescription;
        }
    }
}
