/*
 * Each GalleryBLL object creates its own dbCommonDBDataContext and a CommonBLL, and that CommonBLL
 * creates another context of its own.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using System.Security.Cryptography;
using System.Data.SqlTypes;

namespace BusinessLayer.RALVINEX.BBL
{
    public class GalleryBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
}
