/*
 * Links menus to individual students or staff members. StudentUnassignMenuBO identifies a student
 * by class and section. StaffUnassignMenuBO identifies a staff member by designation and gender.
 * Both carry branch and menu names, creation audit fields, an action string and a list of
 * MenuIdsList rows for batch handling.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class StudentUnassignMenuBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string Class { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public int MenuId { get; set; }
        public string Menu { get; set; }
        public string CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public List<MenuIdsList> MenuIdslist { get; set; }
    }

  
    public class StaffUnassignMenuBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }

        public int DesignationId { get; set; }
        public string Designation { get; set; }
        public string Gender { get; set; }
        public int MenuId { get; set; }
        public string Menu { get; set; }
        public string CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public List<MenuIdsList> StaffMenuIdslist { get; set; }
    }



    /// <summary>
    /// Both the student and staff classes reuse this row, so in a staff list StudentId is the only
    /// per-person id field available.
    /// </summary>
    public class MenuIdsList
    {
        public int StudentId { get; set; }
        public int MenuId { get; set; }
    }
}
