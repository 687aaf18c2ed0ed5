/*
 * Holds a short staff row, with AppAccessType as an int here, unlike the string of the same name
 * in StaffCreateLoginList.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffListNew
    {
       
        public int StaffId { get; set; }

     
        public string StaffName { get; set; }

     
        public string MobileNo1 { get; set; }

        public int AppAccessType { get; set; }

        public int AppAccessId { get; set; }


    }
}
