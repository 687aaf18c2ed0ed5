/*
 * A generic response envelope with a list, code, message, count, raw DataTable and detail list,
 * plus a Rights row shape; no code shown uses either.
 */
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace CommonClass
{
    public class ResponseClass<T>
    {
        public List<T> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int recordCount { get; set; }
        public DataTable dtResponse { get; set; }
        public List<T> responseObjectDetail { get; set; }
    }
	public class Rights
    {
		public string RightID { get; set; }
        public string RightName { get; set; }
        public int CompanyID { get; set; }
        public string BMEntityID { get; set; }
        public int AppAccessID { get; set; }
        
    }
}
