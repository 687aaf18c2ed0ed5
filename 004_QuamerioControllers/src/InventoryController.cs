/*
 * Handles the inventory pages. One POST action stores uploaded stock-bill files through
 * clsUploadFile.uploadStaffDocument into the Content/Inventory/ folder and returns a file name as
 * JSON. The remaining actions render the firm, item, price, purchase, stock, sale-bill, wallet,
 * transaction, asset and event views. Every action first checks the session for an access ID and
 * otherwise redirects to the Quamerio controller's Login action, so an AJAX caller of the upload
 * gets JSON when logged in and a redirect when not.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using BAL;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO.Compression;
using Quamerio.Models;

namespace Quamerio.Controllers
{
    public class InventoryController : Controller
    {

        /// <summary>
        /// The action is restricted to POST, which also lets the JsonResult below run, since
        /// JsonResult rejects GET requests by default.
        /// </summary>
        [HttpPost]
        public ActionResult UploadStockBill(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string filePath = "";
                string filename = "";
                // With no files the loop is skipped, and the JSON result is an empty string.
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Each file is saved in turn; because filename is overwritten on every
                        // pass, only the name from the last file is returned when several are
                        // uploaded.
                        filePath = Quamerio.Models.clsUploadFile.uploadStaffDocument(Request.Files[i], "Content/Inventory/");
                        // get only the file name from the file path
                        filename = filePath.Substring(filePath.LastIndexOf('|') + 1);

                        if (filePath != "" || filePath != null)
                        {
                            filename = filePath.Substring(filePath.LastIndexOf('|') + 1);
                        }
                    }
                }

                JsonResult Result = new JsonResult();
                Result.Data = filename;

                return Result;
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        //
        // GET: /Inventory/
        public ActionResult AddFirm()
        {
            // From here on the key is spelled "AppAccessId"; session keys ignore case, so it
            // matches the "AppAccessID" written at login.
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        /// <summary>
        /// ItemMaster and the actions after it render the view of the same name from the Inventory
        /// or Shared view folders, so renaming an action also means renaming its view.
        /// </summary>
        public ActionResult ItemMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult ItemBrandPriceMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult PurchaseOrder()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult StockMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult ItemGroupMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult SaleBillMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        /// <summary>
        /// WalletMaster, AssignWallet and TrasectionHistory only render their pages; the route
        /// segment and the view name follow the method names exactly as spelled.
        /// </summary>
        public ActionResult WalletMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult AssignWallet()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult TrasectionHistory()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }


        public ActionResult InventoryMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult CurrentStock()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        /// <summary>
        /// View is called with no model, so the asset pages receive nothing from the action beyond
        /// the result of the session check.
        /// </summary>
        public ActionResult AssetMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult AddAssetName()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult AddAsset()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult AssignAsset()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        /// <summary>
        /// EventMaster uses the same guard and redirect as every other page in this controller.
        /// </summary>
        public ActionResult EventMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
    }
}
