/*
 * Holds one career vacancy application row, with candidate, vacancy and branch preference details,
 * entirely as strings. ResponseCareerVacancyBO returns a list of these rows with a response code,
 * a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class CareerVacancyBO
    {

        /// <summary>
        /// SelectedForNextRound and Status are free strings, and no allowed values are enforced
        /// here.
        /// </summary>
        public string SelectedForNextRound { get; set; }
        /// <summary>
        /// Ids such as Vacancy_Applied_ID, BranchID, Vacancy_ID and Candidate_Reg_ID are strings,
        /// so they must be parsed before any numeric comparison.
        /// </summary>
        public string Vacancy_Applied_ID { get; set; }
        public string BranchID { get; set; }
        public string Vacancy_ID { get; set; }
        /// <summary>
        /// Five fixed preference slots hold branches in order, and any of them may be null when
        /// fewer preferences were given.
        /// </summary>
        public string BranchPreference1 { get; set; }
        public string BranchPreference2 { get; set; }
        public string BranchPreference3 { get; set; }
        public string BranchPreference4 { get; set; }
        public string BranchPreference5 { get; set; }
        public string Status { get; set; }
        public string Candidate_Reg_ID { get; set; }
        public string Name { get; set; }
        public string MobileNo { get; set; }
        public string GenderName { get; set; }
        public string VacancyTitle { get; set; }
        public string VacancyDes { get; set; }
        public string Post { get; set; }
        public string Subject { get; set; }
        public string LastDate { get; set; }
    }

    public class ResponseCareerVacancyBO
    {
        public List<CareerVacancyBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
