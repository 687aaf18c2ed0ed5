/*
 * Library enums whose members carry Description attributes, and GetDescription, which turns any
 * enum value into that description text; the model classes use it for their status properties.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BusinessLayer.LMSAPP.BO
{
    public class LMSEnum
    {
        public enum ActionType
        {
            [Description("insert")]
            INSERT = 1,

            [Description("update")]
            UPDATE = 2,

            [Description("delete")]
            DELETE= 3
        }

        public enum LMSStatus
        {
            [Description("Deactive")]
            DEACTIVE = 0,

            [Description("Active")]
            ACTIVE = 1
        }

        /// <summary>
        /// There is no member for 0, so a value of 0 has no description and GetDescription returns
        /// "0".
        /// </summary>
        public enum BookStatus
        {
            [Description("Issued")]
            ISSUED = 1,

            [Description("Available")]
            AVAILABLE = 2,

            [Description("Tron")]
            TORN = 3
        }

        public enum BookIssueType
        {
            [Description("Normal Issue")]
            NORMAL = 1,

            [Description("Book Bank Issue")]
            BOOKBANK = 2
        }
        /// <summary>
        /// GetDescription looks up the member named by value.ToString() and returns its Description
        /// text. When no member matches, such as BookStatus 0, whose ToString() is "0", or when the
        /// member has no attribute, it returns the ToString() text instead. Example: LMSStatus 1
        /// gives "Active".
        /// </summary>
        public static string GetDescription(Enum value)
        {
            MemberInfo memInfo = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            DescriptionAttribute attribute = memInfo == null ? null : memInfo.GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute;

            if (attribute != null)
            {
                return attribute.Description;
            }
            return value.ToString();
        }
    }
}
