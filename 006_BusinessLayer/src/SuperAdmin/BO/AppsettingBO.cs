/*
 * Groups app setting rows, branch ids and user-name/school-code pairs under one action and creator
 * id; UserNameandSchoolCodeList ties an app access id to a school code and a user name.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
 public class AppsettingBO
    {
        public string Action { get; set; }
        public int CreateBy { get; set; }
        public List<AppSettingList> appSettingList { get; set; }
        public List<BranchIdList> BranchIdList { get; set; }
        public List<UserNameandSchoolCodeList> UserNameandSchoolCodeList { get; set; }
    }

    public class UserNameandSchoolCodeList
    {
        public int AppAccessId { get; set; }     
        public string SchoolCode { get; set; }
        public string UserName { get; set; }
    }
}
