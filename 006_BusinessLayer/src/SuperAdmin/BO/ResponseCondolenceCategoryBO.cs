/*
 * Carries one condolence card's content. CondolenceCategoryBO is a flat record of the person, the
 * dates, ceremony and prayer times, messages, four member name slots and four family name slots,
 * the chosen card design, and audit fields. The response class wraps a list of these with a code,
 * message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseCondolenceCategoryBO
    {
        public List<CondolenceCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class CondolenceCategoryBO
    {
        public string Action { get; set; }
        public int CondolenceId { get; set; }
        /// <summary>
        /// These ids share their names with the fields in CustomCardImageBO, but nothing here
        /// checks that they match an existing card or design.
        /// </summary>
        public int CustomCardId { get; set; }
        public int DesignId { get; set; }
        public int IsActive { get; set; }
        public string PersonName { get; set; }
        public string PersonImage { get; set; }
        /// <summary>
        /// All dates and times are strings, so nothing here parses them or checks their order. For
        /// example, a death date earlier than the birth date is not rejected.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string DateOfDeath { get; set; }
        public string DateOfCeremony { get; set; }
        public string Place { get; set; }
        public string PrayerTimeFrom { get; set; }
        public string PrayerTimeTo { get; set; }
        public string PrashadTime { get; set; }
        public string Relation { get; set; }
        public string Message { get; set; }
        public string CondolenceMessage { get; set; }
        /// <summary>
        /// There are exactly four member slots and four family slots, so a fifth name has no field.
        /// </summary>
        public string Member1 { get; set; }
        public string Member2 { get; set; }
        public string Member3 { get; set; }
        public string Member4 { get; set; }
        public string Family1 { get; set; }
        public string Family2 { get; set; }
        public string Family3 { get; set; }
        public string Family4 { get; set; }
        /// <summary>
        /// FormIndex is a string, so no numeric range is enforced.
        /// </summary>
        public string FormIndex { get; set; }
        public string CardDesignLanguge { get; set; }
        public string DesignImage { get; set; }
        public string BackgroundDesignImage { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string IpAddress { get; set; }
    }
}
