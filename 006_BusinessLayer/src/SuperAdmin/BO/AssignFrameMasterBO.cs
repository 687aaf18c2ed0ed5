/*
 * Flattens a frame assignment into one record, together with display data for the frame, the
 * school, the branch and three kinds of category: frame, thanks and a general one, each with its
 * id and name, plus a logo for the thanks and general categories. Every field except AssignFrameId
 * is a string, including the ids, the active flag and the audit fields.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class AssignFrameMasterBO
    {
        public string Action { get; set; }
        public int AssignFrameId { get; set; }
        public string FrameId { get; set; }
        public string FrameImage { get; set; }
        public string SchoolId { get; set; }
        public string CompanyName { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string Title { get; set; }
        public string SectionImage { get; set; }
        public string FrameCategoryId { get; set; }
        public string FrameCategoryName { get; set; }
        public string ThanksCategoryId { get; set; }
        public string ThanksCategoryName { get; set; }
        public string ThanksCategoryLogo { get; set; }
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryLogo { get; set; }
        public string IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UpdatedOn { get; set; }
        public string UpdatedBy { get; set; }
    }
}
