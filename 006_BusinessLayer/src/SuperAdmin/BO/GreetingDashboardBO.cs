/*
 * Carries the request and result of a greeting dashboard call: a few scalar inputs and six image
 * or category lists, wrapped for return in ResponseGreetingDashboardBO with a code, message and
 * record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class GreetingDashboardBO
    {
        public string Action { get; set; }

        public string MonthName { get; set; }

        public int CreatedBy { get; set; }

        public int IsActive { get; set; }

        public string IpAddress { get; set; }

        public string AppAccessId { get; set; }

        /// <summary>
        /// The six list properties have no initializers, so any list the producer does not fill
        /// stays null rather than empty, and readers must check before iterating.
        /// </summary>
        public List<ThoughtImageBO> ThoughtImageList { get; set; }

        public List<ThoughtCategoryBO> ThoughtCategoryList { get; set; }

        public List<FestivalBO> FestivalList { get; set; }

        public List<SubCategoryMasterBO> SubCategoryImageList { get; set; }

        /// <summary>
        /// This list and its two neighbours share the SubCategoryMasterBO element type, so only the
        /// property chosen tells the three groupings apart.
        /// </summary>
        public List<SubCategoryMasterBO> RamRamJiCategoryImageList { get; set; }

        public List<SubCategoryMasterBO> TrendingThoughtCategoryList { get; set; }
    }

    public class ResponseGreetingDashboardBO
    {
        public List<GreetingDashboardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
