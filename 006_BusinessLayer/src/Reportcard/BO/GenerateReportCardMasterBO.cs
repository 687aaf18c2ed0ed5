/*
 * Holds exam data for report card generation. ExamListBo combines exam identity, status, category
 * and schedule fields with academic class, section, semester and session values.
 * ResponseExamListBo wraps a list of them with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class ExamListBo
    {
        public string Action { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamCode { get; set; }
        public string Session { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string ExamStatus { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string ExamCategory { get; set; }
        public int SchoolId { get; set; }
        public string ExamMonth { get; set; }
        /// <summary>
        /// The reappear form start and end, like CreatedOn and ExamMonth, are strings, so this type
        /// checks neither their format nor that the start comes before the end.
        /// </summary>
        public string ReappearFormStart { get; set; }
        public string ReappearFormEnd { get; set; }
        public string ExamType { get; set; }
        /// <summary>
        /// The academic ids and names come as separate pairs, and nothing keeps an id consistent
        /// with the name beside it.
        /// </summary>
        public int AcademicClassId { get; set; }
        public string AcademicClassName { get; set; }
        public int AcademicSectionId { get; set; }
        public string AcademicSectionName { get; set; }
        public int AcademicSemesterNo { get; set; }
        public string AcademicSessionName { get; set; }
    }

        
    

    public class ResponseExamListBo
    {
        public List<ExamListBo> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
