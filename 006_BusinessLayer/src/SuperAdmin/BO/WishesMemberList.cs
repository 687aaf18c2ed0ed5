/*
 * Member entry nested in WishesMembersBO: name, date, image and framed image, all strings.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class WishesMemberList
    {
        public string MemberName { get; set; }
        public string MemberDate { get; set; }
        public string MemberImage { get; set; }
        public string FramedImage { get; set; }
    }
}
