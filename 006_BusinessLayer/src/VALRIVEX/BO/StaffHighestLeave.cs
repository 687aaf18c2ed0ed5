/*
 * Mixes student identity fields with staff contact and designation fields and a Leave count in one
 * row.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffHighestLeave
    {
        public int Studentmasterid { get; set; }
      
        public string StudentName { get; set; }
        public string ClassName { get; set; }

        public string SectionName { get; set; }

     
        public int BranchId { get; set; }

        public int StaffId { get; set; }

        public string StaffName { get; set; }

        public int DesignationId { get; set; }

        public string DesignationName { get; set; }

        public string MobileNo1 { get; set; }

        public string MobileNo2 { get; set; }

        public string ImagePath { get; set; }

        public string UploadDate { get; set; }

  
        /// <summary>
        /// Leave is an int that starts at 0, so a row never given a count reads the same as one
        /// with no leave.
        /// </summary>
        public int Leave { get; set; }


        public string FatherName { get; set; }

    }
}
