/*
 * Holds CompanyLab, the data shape that AddUpdateGetCompanyLabs both reads as input and fills from
 * each result row; AllBo is empty.
 */
namespace BusinessLayer.BO_Layer
{
    internal class AllBo
    {
        // May used for direct data assign b/w table to business layer
    }

    #region -------------------LAB BO start----------------------


    public class CompanyLab
    {
        /// <summary>
        /// A blank value means GET in AddUpdateGetCompanyLabs, which never reads IPAddress,
        /// UpdatedBy, UpdatedOn or LastIPAddress.
        /// </summary>
        public string Action { get; set; }
        public int LabId { get; set; }

        public string LabName { get; set; }

        public string LabType { get; set; }

        public int IsActive { get; set; }

        public string CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string IPAddress { get; set; }

        public string UpdatedBy { get; set; }

        public string UpdatedOn { get; set; }

        public string LastIPAddress { get; set; }

        public int OrganisationId { get; set; }

        public string OrganisationName { get; set; }
    }


    #endregion -------------------LAB BO end ----------------------
}
