/*
 * Declares a nested enum whose only member is StudentMaster.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class EIAPP
    {
        public enum Tables { StudentMaster }
    }
}
