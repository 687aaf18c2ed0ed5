/*
 * Student strength request: Action, BranchId and ClassId held as a string, with the result rows in
 * studentStrengthList.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class StudentStrengthBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public String ClassId { get; set; }
        public List<StudentStrengthList> studentStrengthList { get; set; }
    }
}
