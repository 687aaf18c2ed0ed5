/*
 * Describes one dashboard slider image for an app and school. It holds both an image value and an
 * image URL, an integer active flag, and the creator and updater as strings.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AppDashboardSliderImageBO
    {   
        public string Action { get; set; }
        public int ImageId { get; set; }
        public string SlideImage { get; set; }
        public string SlideImageUrl { get; set; }
        public string AppName { get; set; }
        public int SchoolId { get; set; }
        public int AppId { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public int IsActive { get; set; }

        public string CreatedOn { get; set; }
        public string UpdatedOn { get; set; }

    }
}
