/*
 * Carries a batch of file categories with an action string and the creator's id; each
 * FileCategoryList row holds one category's id, name and code, with the active flag and creation
 * time kept as strings.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AddFileCategoryBO
    {
        public string Action { get; set; }
        public int CreateBy { get; set; }
        public List<FileCategoryList> fileCategoryList { get; set; }
    }

    public class FileCategoryList
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public string FileCategoryCode { get; set; }
        public string IsActive { get; set; }
        public string CreateOn { get; set; }
    }
}
