/*
 * Builds dashboard figures from two gateway calls, one for partner counts and one for order counts
 * plus per-SKU order rows, then joins those rows with the master phone list from LoginBL to chart
 * orders by device. GetDashboardData fills the totals and top-ten model and brand lists;
 * getQuotesDateRange filters the rows to a date range and produces per-day Android and iOS counts
 * with matching date labels. The small classes at the end give the JSON shapes the gateway replies
 * are read into. Errors in either method are logged and rethrown.
 */
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class DashboardBL
    {
        /// <summary>
        /// Returns a new DashboardModel; the model and brand arrays are set only when the gateway
        /// returns order rows, otherwise they keep the model's defaults.
        /// </summary>
        public DashboardModel GetDashboardData(DashboardModel obj, HttpRequestHeaders _request)
        {
            DashboardModel res = new DashboardModel();
            try
            {
                FileLogger.logDebug("BusinessLayer : DashboardBL, Method: GetDashboardData", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                string Input = JsonConvert.SerializeObject(obj);
                // Both routes receive the same serialized model.
                string InputTrans = JsonConvert.SerializeObject(obj);
                var partnerList = req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/GetPartnerDashboardData", _request);
                // The two posts run one after the other on the same RequestManager.
                var TransactionList = req.Post(Config.SelsaNor_SelsaNorGetwayUrl, InputTrans, "gateway/GetTransactionDashboardData", _request);
                List<PartnerModel> _lstPartner = JsonConvert.DeserializeObject<List<PartnerModel>>(partnerList);
                OrderListCountModel _lstTransaction = JsonConvert.DeserializeObject<OrderListCountModel>(TransactionList);
                // Table holds the summary counts and Table1 the order rows; Table1 may be null if
                // the gateway omits it, which the check below allows.
                List<OrderModelList> _lstQuotelist = _lstTransaction.Table1;
                // Only index 0 is read, so the partner reply must be a non-empty array; an empty
                // one throws and is logged and rethrown.
                res.TotalPartnerCount = _lstPartner[0].TotalPartnerCount;
                res.TotalCustomerCount = _lstPartner[0].TotalCustomerCount;
                res.TotalSuperVisorCount = _lstPartner[0].TotalSuperVisorCount;
                // All order, confirmed and rejected totals come from the first row of Table, which
                // likewise must exist.
                res.TotalOrderCount = _lstTransaction.Table[0].TotalOrderCount;
                res.TotalOrderToday = _lstTransaction.Table[0].TotalOrderToday;
                res.TotalOrderYesterday = _lstTransaction.Table[0].TotalOrderYesterday;
                res.TotalOrderSeven = _lstTransaction.Table[0].TotalOrderSeven;
                res.TotalOrderMonth = _lstTransaction.Table[0].TotalOrderMonth;
                res.TotalOrderYear = _lstTransaction.Table[0].TotalOrderYear;
                res.TotalOrderConfirmCount  = _lstTransaction.Table[0].TotalOrderConfirmCount;
                res.TotalOrderConfirmToday  = _lstTransaction.Table[0].TotalOrderConfirmToday;
                res.TotalOrderConfirmYesterday  = _lstTransaction.Table[0].TotalOrderConfirmYesterday;
                res.TotalOrderConfirmSeven  = _lstTransaction.Table[0].TotalOrderConfirmSeven;
                res.TotalOrderConfirmMonth  = _lstTransaction.Table[0].TotalOrderConfirmMonth;
                res.TotalOrderConfirmYear = _lstTransaction.Table[0].TotalOrderConfirmYear;
                res.TotalRejectedOrderCount  = _lstTransaction.Table[0].TotalRejectedOrderCount;
                res.TotalRejectedOrderToday = _lstTransaction.Table[0].TotalRejectedOrderToday;
                res.TotalRejectedOrderYesterday  = _lstTransaction.Table[0].TotalRejectedOrderYesterday;
                res.TotalRejectedOrderSeven  = _lstTransaction.Table[0].TotalRejectedOrderSeven;
                res.TotalRejectedOrderMonth  = _lstTransaction.Table[0].TotalRejectedOrderMonth;
                res.TotalRejectedOrderYear = _lstTransaction.Table[0].TotalRejectedOrderYear;
                if (_lstQuotelist != null && _lstQuotelist.Count() > 0)
                {
                    LoginBL loginBL = new LoginBL();
                    // The master phone list supplies vendor and model for each SKUID; it is
                    // fetched only when there are order rows to match.
                    List<ModelLayer.MasterPhoneModel> MasterPhonelist = loginBL.getMasterPhoneModelList(_request);
                    // An inner join: orders whose SKUID has no master entry are dropped, and a
                    // SKUID listed twice in the master list counts its orders twice.
                    List<OrderPhoneModelList> _lstGroupByDevice = _lstQuotelist.Join(MasterPhonelist, f => f.SKUID, s => s.SKUID, (f, s) => new OrderPhoneModelList { DeviceVendor = s.DeviceVendor, DeviceModel = s.DeviceModel, TotalOrder = f.TotalOrder }).ToList();
                    // Orders are summed per model, then sorted by total descending and cut to ten;
                    // for example rows (A,3), (B,5), (A,4) give A=7 then B=5. Sorting by key first
                    // makes equal totals stay in alphabetical order, because OrderByDescending is
                    // stable.
                    var _DeviceModelList = _lstGroupByDevice.GroupBy(list => list.DeviceModel).OrderBy(g => g.Key).Select(g => new { DeviceModel = g.Key, TotalCount = g.Sum(x => x.TotalOrder) }).ToList().OrderByDescending(x => x.TotalCount).Take(10);
                    // The same grouping by vendor gives the top ten brands.
                    var _BrandList = _lstGroupByDevice.GroupBy(list => list.DeviceVendor).OrderBy(g => g.Key).Select(g => new { DeviceVendor = g.Key, TotalCount = g.Sum(x => x.TotalOrder) }).ToList().OrderByDescending(x => x.TotalCount).Take(10);
                    // Each label array and its count array come from the same sequence, so index i
                    // of DeviceModelList matches index i of DeviceModelCountList; the same holds
                    // for the brand arrays.
                    res.DeviceModelList = _DeviceModelList.Select(x => x.DeviceModel).ToArray();
                    res.DeviceModelCountList = _DeviceModelList.Select(t => t.TotalCount).ToArray();
                    res.BrandList = _BrandList.Select(x => x.DeviceVendor).ToArray();
                    res.BrandCountList = _BrandList.Select(t => t.TotalCount).ToArray();
                }
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : DashboardBL, Method: GetDashboardData, Message  : Exception", e, "");
                throw e;
            }
            return res;
        }
        /// <summary>
        /// Returns per-day Android and iOS order counts for each day from StartDate to EndDate,
        /// both inclusive, with a label for each day.
        /// </summary>
        public DashboardModel getQuotesDateRange(DashboardModel obj, HttpRequestHeaders _request)
        {
            DashboardModel res = new DashboardModel();
            try
            {
                FileLogger.logDebug("BusinessLayer : DashboardBL, Method: GetDashboardData", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                string Input = JsonConvert.SerializeObject(obj);
                string InputTrans = JsonConvert.SerializeObject(obj);
                var partnerList = req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/GetPartnerDashboardData", _request);
                var TransactionList = req.Post(Config.SelsaNor_SelsaNorGetwayUrl, InputTrans, "gateway/GetTransactionDashboardData", _request);
                List<PartnerModel> _lstPartner = JsonConvert.DeserializeObject<List<PartnerModel>>(partnerList);
                // Table1 is filtered below without a null check, so the gateway reply must include
                // it.
                OrderListCountModel _lstTransaction = JsonConvert.DeserializeObject<OrderListCountModel>(TransactionList);
                // Rows are compared with EndDate by day, so every order on that day is included.
                List<OrderModelList> _lstQuotelist = _lstTransaction.Table1.Where(x => x.CreatedDate >= obj.StartDate && x.CreatedDate.Date <= obj.EndDate.Date).ToList();

                LoginBL loginBL = new LoginBL();
                // Orders without a master entry for their SKUID are dropped by the join below, so
                // they count for neither platform.
                List<ModelLayer.MasterPhoneModel> MasterPhonelist = loginBL.getMasterPhoneModelList(_request);
                List<OrderPhoneModelList> _lstGroupByDevice = _lstQuotelist.Join(MasterPhonelist, f => f.SKUID, s => s.SKUID, (f, s) => new OrderPhoneModelList {  OSName = s.OSName, CreatedDate = f.CreatedDate, TotalOrder = f.TotalOrder }).ToList();
                // When no order in the range matches a known phone, the per-day arrays and date
                // labels are left unset.
                if (_lstGroupByDevice != null && _lstGroupByDevice.Count() > 0)
                {
                    // OS names are matched exactly and case-sensitively; any other OS name falls
                    // in neither list.
                    List<OrderPhoneModelList> AndroidList = _lstGroupByDevice.Where(x => x.OSName == "Android").ToList();
                    List<OrderPhoneModelList> IosList = _lstGroupByDevice.Where(x => x.OSName == "iOS").ToList();
                    // Adds a zero-order placeholder for each day a platform has no orders, so both
                    // lists cover every day of the range; for a range of the 1st to the 3rd with
                    // Android orders only on the 2nd, placeholders are added for the 1st and 3rd.
                    for (var day = obj.StartDate.Date; day.Date <= obj.EndDate.Date; day = day.AddDays(1))
                    {
                        if (!AndroidList.Any(x => x.CreatedDate.Date == day))
                        {
                            var newTaskLog = new OrderPhoneModelList
                            {
                                CreatedDate = day,
                            };
                            AndroidList.Add(newTaskLog);
                        }
                        if (!IosList.Any(x => x.CreatedDate.Date == day))
                        {
                            var newTaskLog = new OrderPhoneModelList
                            {
                                CreatedDate = day,
                            };
                            IosList.Add(newTaskLog);
                        }
                    }
                    // Grouping is by day, so orders on one day at different times become one
                    // entry, and the array has one entry per day.
                    var _lstAndroidCountList = AndroidList.OrderBy(x=>x.CreatedDate).GroupBy(list => list.CreatedDate.Date).OrderBy(g => g.Key).Select(g => new { CreatedDate = g.Key, TotalCount = g.Sum(x => x.TotalOrder) }).ToList();
                    // Because filtering keeps only days inside the range and padding adds each
                    // missing one, this array has one entry per day from StartDate to EndDate, in
                    // date order.
                    res.AndroidDeviceCountDatewise = _lstAndroidCountList.Select(x => x.TotalCount).ToArray();
                    var _lstIOSCountList = IosList.OrderBy(x => x.CreatedDate).GroupBy(list => list.CreatedDate.Date).OrderBy(g => g.Key).Select(g => new { CreatedDate = g.Key, TotalCount = g.Sum(x => x.TotalOrder) }).ToList();
                    // Same per-day sums for iOS, giving an array as long as the Android one.
                    res.IosDeviceCountDatewise = _lstIOSCountList.Select(x => x.TotalCount).ToArray();
                    // Labels come from the iOS days, which are the same days as the Android list,
                    // so label i belongs to count i in both arrays; dates are written
                    // day/month/year in the invariant culture.
                    string[] _lstFilterDateList = _lstIOSCountList.OrderBy(x => x.CreatedDate).Select(x => x.CreatedDate.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString()).Distinct().ToArray();
                    res.FilterDateList = _lstFilterDateList;
                }
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : DashboardBL, Method: GetDashboardData, Message  : Exception", e, "");
                throw e;
            }
            return res;
        }
    }
    /// <summary>
    /// Row of the partner reply; only the first row's counts are read.
    /// </summary>
    public class PartnerModel
    {
        public int TotalCustomerCount { get; set; }
        public int TotalPartnerCount { get; set; }
        public int TotalSuperVisorCount { get; set; }
    }
    /// <summary>
    /// Shape of the transaction reply: Table carries the summary counts and Table1 the order rows
    /// with SKUID, order total and creation time.
    /// </summary>
    public class OrderListCountModel
    {
        public List<OrderModel> Table { get; set; }
        public List<OrderModelList> Table1 { get; set; }
    }
    /// <summary>
    /// Summary counts for all, confirmed and rejected orders over several periods; any value
    /// missing from the JSON stays 0.
    /// </summary>
    public class OrderModel
    {
        public int TotalOrderCount { get; set; } = 0;
        public int TotalOrderToday { get; set; } = 0;
        public int TotalOrderYesterday { get; set; } = 0;
        public int TotalOrderSeven { get; set; } = 0;
        public int TotalOrderMonth { get; set; } = 0;
        public int TotalOrderYear { get; set; } = 0;
        public int TotalOrderConfirmCount { get; set; }
        public int TotalOrderConfirmToday { get; set; }
        public int TotalOrderConfirmYesterday { get; set; }
        public int TotalOrderConfirmSeven { get; set; }
        public int TotalOrderConfirmMonth { get; set; }
        public int TotalOrderConfirmYear { get; set; }
        public int TotalRejectedOrderCount { get; set; } = 0;
        public int TotalRejectedOrderToday { get; set; } = 0;
        public int TotalRejectedOrderYesterday { get; set; } = 0;
        public int TotalRejectedOrderSeven { get; set; } = 0;
        public int TotalRejectedOrderMonth { get; set; } = 0;
        public int TotalRejectedOrderYear { get; set; } = 0;
    }
    /// <summary>
    /// An order total with its SKUID and creation time, joined to the phone list by SKUID.
    /// </summary>
    public class OrderModelList
    {
        public int TotalOrder { get; set; }
        public int SKUID { get; set; }
        public DateTime CreatedDate { get; set; }
    }
    /// <summary>
    /// Result row of the join; GetDashboardData fills vendor and model, getQuotesDateRange fills OS
    /// name and date, and placeholders carry only a date with TotalOrder 0.
    /// </summary>
    public class OrderPhoneModelList
    {
        public int TotalOrder { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceVendor { get; set; }
        public string OSName { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
