/*
 * Each CommonBLL object creates its own dbCommonDBDataContext at construction, so no two instances
 * share a context.
 */
using System.Data.SqlClient;
using System.Web;
using System.Xml.Serialization;
using BusinessLayer.RALVINEX.BO;
using System.Net.Mail;
using System.Data.SqlTypes;

namespace BusinessLayer.RALVINEX.BBL
{
    public class CommonBLL
    {
        dbCommonDBDataContext DBContext = new dbCommonDBDataContext();
    }
}
