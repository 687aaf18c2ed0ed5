/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Data.SqlClient;
namespace ControlBinder.Common
{
    public class FileDownloader
    {
        public FileDownloader()
        {
        }
    }
}
