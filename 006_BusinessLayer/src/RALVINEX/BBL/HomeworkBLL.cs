/*
 * Each HomeworkBLL object builds its own dbCommonDBDataContext plus a CommonBLL that holds a
 * second context.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;
namespace BusinessLayer.RALVINEX.BBL
{
    public class HomeworkBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
}
