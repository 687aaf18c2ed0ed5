/*
 * Wraps one integer access type; AppAccessSession.AppAccessType holds a list of these.
 */
namespace BAL
{
    public class StaffAppAccessType
    {
        public int AppAccessType
        {
            get;
            set;
        }
    }
        
}
