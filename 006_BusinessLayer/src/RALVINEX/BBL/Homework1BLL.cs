/*
 * Declares Homework1BLL and Homework2BLL, and each one creates its own context and its own
 * CommonBLL; the helper field is named commonBLL in one class and commonBll in the other.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.BBL
{
    public class Homework1BLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
    public class Homework2BLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBll = new CommonBLL();
    }
}
