/*
 * Defines one dashboard menu entry (id, order, active flag, name, URL) and a response that wraps a
 * list of them.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseDashBoardMenuBO
    {
        public List<DashBoardMenuBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class DashBoardMenuBO
    {
        public string Action { get; set; }
        public int MenuId { get; set; }
        /// <summary>
        /// OrderNo is stored only, and no sorting happens here.
        /// </summary>
        public int OrderNo { get; set; }
        public int IsActive { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
    }
}
