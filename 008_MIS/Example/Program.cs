using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using CommonClass;
using CommonClass.API;

namespace MIS.Example
{
    // Does the host's part (Application["Setting"] from the appSettings, as 007's Global.asax does), then saves two
    // products and lists them, reads one product's history and the dashboard of a company's members.
    static class Program
    {
        const string Key = "SCH01";

        static void Main(string[] args)
        {
            if (args.Length < 2) { Console.WriteLine("usage: MISExample.exe <company id> <member ids, comma-separated, plain or encoded>"); return; }
            // The appSettings (and the dal's RdbmsType) are read before a web context exists: after, Mono reads them as a site's Web.config.
            Hashtable setting = new Hashtable();
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                setting[key] = ConfigurationManager.AppSettings[key];
            Console.WriteLine("RdbmsType: " + dal.DALStrings.RDBMSType);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            HttpContext.Current.Application["Setting"] = setting;

            string stamp = DateTime.Now.ToString("HHmmss");
            string[] names = { "Notebook " + stamp, "Pencil box " + stamp };
            foreach (string name in names)
                Print("SaveProductMaster " + name, ProductMaster._getInstance.SaveProductMaster(new CommonClass.BO.ProductMaster { Key = Key, ProductName = name }), p => null);
            var products = ProductMaster._getInstance.GetProductList(new CommonClass.BO.ProductMaster { Key = Key });
            Print("GetProductList", products, p => p.ProductID + "  " + p.ProductName);

            string id = products.responseObject?.First(p => p.ProductName == names[0]).ProductID;
            Print("GetHistory " + id, History._getInstance.GetHistory(new CommonClass.BO.History { Key = Key, ActionName = "GET", MainTableID = id }),
                h => h.HistoryName + ": " + string.Join(", ", h.HistoryDetails.Select(d => d.HistoryName + " " + string.Join(", ", d.HistoryValues.Select(v => v.OldValue + " -> " + v.NewValue)))));

            var dashboard = new BO.Dashboard { Key = Key, CompanyID = Convert.ToInt32(args[0]), MemberIDList = args[1], PageIndex = 1, PageSize = 10 };
            Print("GetDashboardDetail", BL.Dashboard._getInstance.GetDashboardDetail(dashboard), d => "open " + d.AmtOpenLead + ", won " + d.AmtWonLead + ", closed " + d.AmtCloseLead
                + ", lost " + d.AmtLostLead + "; leads this week " + d.ThisWeekCount + ", last week " + d.LastWeekCount + ", this month " + d.ThisMonthCount
                + ", last month " + d.LastMonthCount + "; " + d.ActivityDetailList.Count + " activities");
            Print("GetDashboardActivityDetail", BL.Dashboard._getInstance.GetDashboardActivityDetail(dashboard),
                a => a.ActivityID + "  " + a.CreatedByName + ", " + a.ActivityOpration + ": " + a.ActivityDescription + " (" + a.UpdatedTimeHour + " h ago)");
        }

        static void Print<T>(string call, ResponseClass<T> response, Func<T, string> row)
        {
            Console.WriteLine(call + ": " + response.responseCode + " " + response.responseMessage);
            foreach (T item in response.responseObject ?? new List<T>())
                Console.WriteLine("  " + row(item));
        }
    }
}
