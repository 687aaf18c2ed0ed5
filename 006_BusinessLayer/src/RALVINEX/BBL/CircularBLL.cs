/*
 * Each CircularBLL object creates its own dbCommonDBDataContext and a CommonBLL, and the CommonBLL
 * creates a second, separate context.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using System.Security.Cryptography;
using System.Data.SqlTypes;

namespace BusinessLayer.RALVINEX.BBL
{
    public class CircularBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
}
