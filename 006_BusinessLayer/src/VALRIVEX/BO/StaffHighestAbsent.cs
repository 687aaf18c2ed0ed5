/*
 * Holds staff contact and designation fields with an Absent count, plus student fields and an
 * Attendance string in the same row.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffHighestAbsent
    {
        public int BranchId { get; set; }
       
        public int StaffId { get; set; }

        public string StaffName { get; set; }

        public int DesignationId { get; set; }

        public string DesignationName { get; set; }

        public string MobileNo1 { get; set; }

        public string MobileNo2 { get; set; }

        public string ImagePath { get; set; }

        public string UploadDate { get; set; }

    
        public int Absent { get; set; }


        /// <summary>
        /// FatherName and the student fields below sit beside the staff fields, and nothing in the
        /// class says which set a given row fills.
        /// </summary>
        public string FatherName { get; set; }

        public int Studentmasterid { get; set; }
    
        public string StudentName { get; set; }
        public string ClassName { get; set; }

        public string SectionName { get; set; }

        public string Attendance { get; set; }

    }
}
