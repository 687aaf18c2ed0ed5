/*
 * Serves the super-admin setup pages and one image upload. Each posted file is resized to a 100 by
 * 100 thumbnail and saved under Content/SuperAdminImg/ with a random, non-clashing name.
 * UploadImageFile calls the static uploadMultipleFile once per file, keeps the path after the last
 * '|' of each result and joins the paths with commas into a JSON string. Every action requires an
 * access entry in the session and otherwise redirects to the Login action of QuamerioController.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Quamerio.ClassLib;
using Quamerio.Models;

namespace Quamerio.Controllers
{
    public class SuperAdminController : Controller
    {
        /// <summary>
        /// Works like the SMS upload actions, but calls this controller's own uploadMultipleFile,
        /// so every stored file is a 100 by 100 thumbnail.
        /// </summary>
        [HttpPost]
        public ActionResult UploadImageFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string phyPath = string.Empty;
                string fName = string.Empty;
                string fPath = string.Empty;

                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // An ArgumentException for a disallowed extension, or a failure to read
                        // the image, is not caught here and ends the request.
                        fName = uploadMultipleFile(Request.Files[i], "Content/SuperAdminImg/");
                        // The helper returns "original|../path". Taking the text after the last
                        // '|' keeps only "../Content/SuperAdminImg/name.ext".
                        fPath = fName.Substring(fName.LastIndexOf('|') + 1);
                        phyPath += fPath + ",";
                    }
                    // Removes the single trailing comma. This runs only when at least one file
                    // added "path,".
                    phyPath = phyPath.Substring(0, phyPath.Length - 1);
                }
                return new JsonResult { Data = phyPath };
            }
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// Returns "original file name|../UploadPath + stored name". Callers split on the last '|'
        /// to get the path, for example "cat.png|../Content/SuperAdminImg/ab12cd34ef5.png". The
        /// stored name is random and does not contain '|'.
        /// </summary>
        public static string uploadMultipleFile(HttpPostedFileBase file, string UploadPath)
        {
            string filePath = null;

            // GetRandomFileName gives an 8.3 style name such as "ab12cd34.ef5". Removing the dot
            // below turns it into "ab12cd34ef5".
            string fileName = Path.GetRandomFileName();
            // change the filename to random name because of the name have extra "." adn it will discard the front part as extension
            fileName = fileName.Replace(".", "");
            //get the file extension
            string extension = Path.GetExtension(file.FileName);
            // The extension is compared without regard to case, so ".PNG" passes as ".png". An
            // empty extension skips this test and the stored name then has none.
            string[] allowedExtensions = { ".jpg", ".jpeg", ".jpe", ".jfif", ".png", ".gif", ".bmp", ".tif", ".tiff", ".ico" };
            if (extension.Length > 0 && !allowedExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Unsupported image file type.");
            }
            // change the file to dtarted by user and + file extension comnig frm browser
            fileName = fileName + extension;


            // Create folder if missing
            Utility.CreateFolderIfMissing(UploadPath);

            //get all the files in the directory
            //Upload directory path
            DirectoryInfo di = new DirectoryInfo(System.Web.HttpContext.Current.Server.MapPath("~/" + UploadPath));

            // To get all the fiels in directory
            FileInfo[] Arrayfiles = di.GetFiles();

            //check in the directory whether filename is there or not
            while (Arrayfiles.Where(o => o.Name.Equals(fileName)).Any())
            {
                // The loop tests the directory listing read once before the loop, regenerating a
                // name until it matches no file in that listing. The comparison is ordinal and
                // case-sensitive.
                fileName = Path.GetRandomFileName();
                fileName = fileName.Replace(".", "");
                fileName = fileName + extension;
            }

            // Get Absolute location of folder and save in variable
            string filepath = Path.Combine(System.Web.HttpContext.Current.Server.MapPath("~/" + UploadPath), fileName);

            // The upload stream is read from its current position by Image.FromStream. Data that
            // is not an image makes that call throw.
            var Stream = file.InputStream;

            //resize image

            Image image = Image.FromStream(Stream);

            // Only the source image is disposed by this block; it is released after the thumbnail
            // is saved.
            using (image)
            {
                // The target size is fixed and the aspect ratio is not kept: a 400 by 200 picture
                // is squeezed into 100 by 100.
                int newWidth = 100;
                int newHeight = 100;

                Bitmap thumbnailBitmap = new Bitmap(newWidth, newHeight);

                Graphics thumbnailGraph = Graphics.FromImage(thumbnailBitmap);
                thumbnailGraph.CompositingQuality = CompositingQuality.HighQuality;
                thumbnailGraph.SmoothingMode = SmoothingMode.HighQuality;
                thumbnailGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;

                var imageRectangle = new Rectangle(0, 0, newWidth, newHeight);
                // Drawing the whole source into the 100 by 100 rectangle scales it in both
                // directions at once, using the high-quality settings above.
                thumbnailGraph.DrawImage(image, imageRectangle);

                // The thumbnail is saved in the source image's own format, so a PNG upload is
                // stored as PNG under the extension checked above.
                thumbnailBitmap.Save(filepath, image.RawFormat);
            }
            // To return the relative physical path for dispaly
            filePath = UploadPath + fileName;

            // The '|' separates the browser's file name from the stored relative path. The "../"
            // prefix makes the path relative to one level above the calling page.
            filePath = file.FileName + "|../" + filePath;
            return filePath;
        }

        /// <summary>
        /// From here on, each setup page renders the view named after its action when the session
        /// entry exists, and otherwise redirects to the login page.
        /// </summary>
        public ActionResult SchoolMaster()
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
        public ActionResult CommonMaster()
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

        public ActionResult SectionMaster()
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
        public ActionResult FileCategory()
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

        public ActionResult AssignUnAssignFileCategory()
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
        public ActionResult AppSetting()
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
        public ActionResult AppAccessType()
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
        public ActionResult SMSSetting()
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


        public ActionResult StudentStrength()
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

        public ActionResult HomeworkStatus()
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
        /// These last actions test "AppAccessID" rather than "AppAccessId". Session keys ignore
        /// case, so the same entry gates them.
        /// </summary>
        public ActionResult SuperAdminMenuAccess()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult UpdateAppLogin()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult SMSTemplate()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        /// <summary>
        /// Last page action here; the same session test applies and no model is passed.
        /// </summary>
        public ActionResult SchoolDetail()
        {
            if (Session["AppAccessID"] != null)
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
