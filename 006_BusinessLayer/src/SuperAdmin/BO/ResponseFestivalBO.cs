/*
 * Describes one festival, its date and a greeting profile (name, designation, institution, photo).
 * FestivalImagesList nests FestivalImageBO records, so one festival can carry many images. The
 * response class wraps a list of festivals.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class FestivalBO
    {
        public string MonthName { get; set; }
        public int FestivalId { get; set; }
        public string FestivalName { get; set; }
        public string FestivalDate { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public string FestivalImage { get; set; }
        public int ProfileId { get; set; }
        public int BranchId { get; set; }
        public int ByDefault { get; set; }
        /// <summary>
        /// AppAccessId is a string here, as it is in FestivalImageBO.
        /// </summary>
        public string AppAccessId { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }
        /// <summary>
        /// This list is null until it is assigned, so readers must handle null.
        /// </summary>
        public List<FestivalImageBO> FestivalImagesList { get; set; }

    }

    public class ResponseFestivalBO
    {
        public List<FestivalBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
