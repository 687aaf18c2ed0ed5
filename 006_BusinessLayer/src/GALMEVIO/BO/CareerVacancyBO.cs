/*
 * Data carriers for job vacancies. CareerVacancyBO holds an action and a list of CareerVacancyList
 * rows, and ResponseCareerVacancyBO returns request-shaped objects with a code, a message and a
 * count. There are no methods.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Career Vacancy module.
    /// </summary>
    public class CareerVacancyBO
    {
        public string Action { get; set; }

        public List<CareerVacancyList> careerVacancyList { get; set; }
    }

    /// <summary>
    /// Response object for the Career Vacancy module.
    /// </summary>
    public class ResponseCareerVacancyBO
    {
        public List<CareerVacancyBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds all list of Career Vacancy module.
    /// </summary>
    public class CareerVacancyList
    {
        /// <summary>
        /// Vacancy_ID and BranchId are ints and read 0 when unset. BranchName travels beside
        /// BranchId with no check that they match.
        /// </summary>
        public int Vacancy_ID { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string VacancyTitle { get; set; }
        public string VacancyDes { get; set; }
        public string Post { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// TotalVacancy is a string, so no numeric check or arithmetic applies to it here.
        /// </summary>
        public string TotalVacancy { get; set; }
        public string QualExp { get; set; }
        public string PayScale { get; set; }
        public string Elegibility { get; set; }
        public string Age { get; set; }       
        public string TermCondition { get; set; }
        public string OtherInfo { get; set; }
        /// <summary>
        /// LastDate is a string, so comparing it against other dates needs parsing elsewhere.
        /// </summary>
        public string LastDate { get; set; }
        /// <summary>
        /// Attachment is a string whose content form is not fixed here.
        /// </summary>
        public string Attachment { get; set; }
        public string Status { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is a string, while CreatedBy is an int id.
        /// </summary>
        public string CreatedOn { get; set; }
    }
}
