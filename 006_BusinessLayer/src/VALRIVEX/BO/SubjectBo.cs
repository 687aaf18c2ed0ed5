/*
 * Describes a subject with its school, branch, class, section and staff links, inheriting whatever
 * Common declares, and ResponseSubject wraps a list of them with a status code, message and record
 * count. Both types only hold data.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Subject: Common

    {

        public int StudentId { get; set; }
        public int CreatedBy { get; set; }

        public string SubjectType { get; set; }
        public string SectionName { get; set; }

        public int SectionId { get; set; }

        public int SchoolId { get; set; }

        public string SchoolName { get; set; }

        public int BranchId { get; set; }

        public string BranchName { get; set; }


        public int SubjectId { get; set; }

   

        public string SubjectName { get; set; }

        public string SubjectCode { get; set; }

        /// <summary>
        /// CreditPoint is a decimal, so fractional points keep exact values, such as 1.5 staying
        /// 1.5 rather than a binary approximation.
        /// </summary>
        public decimal CreditPoint { get; set; }

        public int IsActive { get; set; }

        public int ClassId { get; set; }

        public int StaffId { get; set; }

        public int ClassSubjectAssignmentId { get; set; }

        /// <summary>
        /// SubjectIdList and IsmandatorySubjectIdList are single strings, not collections, so their
        /// format is set entirely by whoever builds and reads them.
        /// </summary>
        public string SubjectIdList { get; set; }

        public string IsmandatorySubjectIdList { get; set; }

        public int IsMandatory { get; set; }
        public int IsReportCard { get; set; }

    }

    public  class ResponseSubject
    {
        /// <summary>
        /// Object result. 
        /// </summary>        
        public List<Subject> responseObject { get; set; }

        /// <summary>
        /// Status code.
        /// </summary>  
        public string responseCode { get; set; }
        /// <summary>
        /// Status Message.
        /// </summary>  
        public string responseMessage { get; set; }

        /// <summary>
        /// Rowcount Result
        /// </summary>  
        public int RecordCount { get; set; }

    }
}
