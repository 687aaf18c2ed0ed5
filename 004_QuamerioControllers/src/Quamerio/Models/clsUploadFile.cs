/*
 * Saves uploaded files. All six public entry points forward unchanged to SaveFile, so they behave
 * identically. SaveFile makes sure the folder exists, maps it under the application root, draws
 * random names until one is free, writes the file, and returns the client's file name and the
 * relative path joined by a pipe.
 */
using System.IO;
using System.Web;
using Quamerio.ClassLib;

namespace Quamerio.Models
{
    public static class clsUploadFile
    {
        public static string uploadFile(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }
        public static string uploadFileNew(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }
        public static string uploadIncomeExpenseImage(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }
        public static string uploadStaffDocument(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }
        public static string uploadMultipleFile(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }
        public static string uploadStaffProFile(HttpPostedFileBase file, string UploadPath) { return SaveFile(file, UploadPath); }

        // Saves the posted file under UploadPath with a random name and answers "original name|../UploadPath/name".
        private static string SaveFile(HttpPostedFileBase file, string UploadPath)
        {
            Utility.CreateFolderIfMissing(UploadPath);
            string folder = HttpContext.Current.Server.MapPath("~/" + UploadPath);
            // The extension comes from the client's file name and is empty when that name has
            // none.
            string extension = Path.GetExtension(file.FileName);
            string fileName;
            do
                fileName = Path.GetRandomFileName().Replace(".", "") + extension;
            while (File.Exists(Path.Combine(folder, fileName)));
            file.SaveAs(Path.Combine(folder, fileName));
            // UploadPath is joined with no separator, so it needs a trailing slash. "Uploads/"
            // gives "report.pdf|../Uploads/k3f9x2abq1z.pdf".
            return file.FileName + "|../" + UploadPath + fileName;
        }
    }
}
