/*
 * Constructing a BranchBLL creates its own dbCommonDBDataContext and a CommonBLL, and that
 * CommonBLL creates another separate context, so each BranchBLL holds two.
 */
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using System.Security.Cryptography;
using System.Data.SqlTypes;
using Newtonsoft.Json;

namespace BusinessLayer.RALVINEX.BBL
{
    public class BranchBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();

        CommonBLL commonBLL = new CommonBLL();
    }
}
