using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace SollaTra
{
    /// <summary>
    /// Text of enum members: the member's Description attribute where it has one, else its name.
    /// </summary>
    public static class EnumStringer
    {
        public static string GetEnumValueAsString(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                DescriptionAttribute[] attrs = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs.Length > 0)
                {
                    return attrs[0].Description;
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// In the order of the members' values.
        /// </summary>
        public static List<string> GetEnumMembersAsString(Type enumType)
        {
            List<string> names = new List<string>();
            foreach (Enum value in Enum.GetValues(enumType))
            {
                names.Add(GetEnumValueAsString(value));
            }
            return names;
        }
    }
}
