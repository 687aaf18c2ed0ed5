/*
 * Each BirthDaySMSBLL object builds a fresh dbCommonDBDataContext, plus a CommonBLL that holds a
 * second context of its own.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.BBL
{
    public class BirthDaySMSBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();
        CommonBLL commonBLL = new CommonBLL();
    }
}
