using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Career module.
    /// </summary>
    public class CareerBO
    {
        /// <summary>
        /// Action is free text that the sender and the database layer must agree on.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// This list is null unless set. Each entry carries only an applied-vacancy id.
        /// </summary>
        public List<CareerNextRound> CareerNextRoundList { get; set; }
    }

    /// <summary>
    /// Response object for the Career module.
    /// </summary>
    public class ResponseCareerBO
    {
        public List<CareerBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds all list of Career Request module.
    /// </summary>
    public class CareerNextRound
    {
        public int Vacancy_Applied_ID { get; set; }
    }
}
