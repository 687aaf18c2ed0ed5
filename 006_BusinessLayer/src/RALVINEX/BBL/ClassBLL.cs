/*
 * Each ClassBLL object creates its own context and a CommonBLL, which carries another context.
 */
using System.Data.SqlClient;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.BBL
{
    public class ClassBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();
        CommonBLL commonBLL = new CommonBLL();
    }
}
