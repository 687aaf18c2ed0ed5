/*
 * Carries one month's lead counts with a display label; GetLeadData returns a fixed series built
 * from literal values.
 */
using BAL;
using System.Collections.Generic;

namespace BAL
{
    public class LeadData
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int OpenLead { get; set; }
        public int CloseLead { get; set; }
        public int Opportunity { get; set; }
        public string DisplayName { get; set; }

       /// <summary>
       /// Every call returns the same six entries in ascending Year/Month order. CloseLead is fixed
       /// at 10, Opportunity at 30, and DisplayName is a three-letter month, a hyphen and the year.
       /// It is an instance method, so a LeadData object is needed to call it.
       /// </summary>
       public List<LeadData> GetLeadData(LeadData objLeadData)
        {
            List<LeadData> responseObject = new List<LeadData>();
            responseObject.Add(new LeadData { Year  = 2017, Month = 10, OpenLead = 20, CloseLead = 10 , Opportunity = 30, DisplayName = "Oct-2017" });
            responseObject.Add(new LeadData { Year  = 2017, Month = 11, OpenLead = 30, CloseLead = 10 , Opportunity = 30, DisplayName = "Nov-2017" });
            responseObject.Add(new LeadData { Year  = 2017, Month = 12, OpenLead = 55, CloseLead = 10 , Opportunity = 30, DisplayName = "Dec-2017" });
            responseObject.Add(new LeadData { Year  = 2018, Month =  1, OpenLead = 26, CloseLead = 10 , Opportunity = 30, DisplayName = "Jan-2018" });
            responseObject.Add(new LeadData { Year  = 2018, Month =  2, OpenLead = 39, CloseLead = 10 , Opportunity = 30, DisplayName = "Feb-2018" });
            responseObject.Add(new LeadData { Year  = 2018, Month =  3, OpenLead = 49, CloseLead = 10 , Opportunity = 30, DisplayName = "Mar-2018" });
            return responseObject;
        }
    }
}
