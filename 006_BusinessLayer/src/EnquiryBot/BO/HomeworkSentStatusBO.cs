/*
 * Holds one homework-sending status row per staff member, class, section and subject, plus a
 * Response envelope that lists those rows. Status is an int and the date bounds are strings, with
 * no logic or checks here.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    public class HomeworkSentStatusBO
    {
        public int BranchId { get; set; }
        public int ClassMasterId { get; set; }
        public string ClassName { get; set; }
        public string DesignationName { get; set; }
        public int EmpNO { get; set; }
        public string FromDate { get; set; }
        public string MobileNo1 { get; set; }
        public string SectionName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int StaffSectionId { get; set; }
        public int Status { get; set; }
        public int SubjectMasterId { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// SubjectName and SubjectNames are separate strings, and nothing keeps one derived from
        /// the other.
        /// </summary>
        public string SubjectNames { get; set; }
        public string ToDate { get; set; }
    }

    public class ResponseHomeworkSentStatusBO
    {
        public List<HomeworkSentStatusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
