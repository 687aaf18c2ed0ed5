using System.Web;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using dal;
using System.Security.Cryptography;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no members; the usings are its only content.
    /// </summary>
    public partial class Slc
    {
     
    }
}
