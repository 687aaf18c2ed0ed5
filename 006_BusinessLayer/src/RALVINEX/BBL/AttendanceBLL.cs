/*
 * Each AttendanceBLL object creates its own dbCommonDBDataContext and its own CommonBLL, which in
 * turn creates a second context.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using System.Security.Cryptography;
using System.Data.SqlTypes;

namespace BusinessLayer.RALVINEX.BBL
{
    public class AttendanceBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
}
