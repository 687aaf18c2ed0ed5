/*
 * Lists the files of a directory into DataTables with filename and extension columns, and saves
 * uploaded web files into a directory. The one-argument readDirectory feeds the first
 * writeDirectory, which refuses an upload whose base name already appears in the listing. The
 * other writeDirectory instead checks that the chosen target stays inside the destination folder.
 * Every method wraps any failure in a new Exception that carries only the original message.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;
namespace ControlBinder.Common
{
    public static class DirectoryReader
    {
        public static DataTable readDirectory(string Directorypath, string extenstion)
        {
            DataTable Table = null;
            DirectoryInfo DirInfo = new DirectoryInfo(Directorypath);

            try
            {
                if (DirInfo != null)
                {
                    Table = new DataTable();
                    Table.Columns.Add("filename", Type.GetType("System.String"));
                    Table.Columns.Add("extension", Type.GetType("System.String"));
                    // Searches the directory and all its subdirectories, using extenstion as the
                    // search pattern, such as *.xml, and here filename keeps its extension.
                    FileInfo[] File = DirInfo.GetFiles(extenstion, SearchOption.AllDirectories);
                    if (File.Length > 0)
                    {
                        foreach (FileInfo fInfo in File)
                        {
                            DataRow RowToInsert = Table.NewRow();
                            RowToInsert["filename"] = fInfo.Name;
                            RowToInsert["extension"] = fInfo.Extension;
                            Table.Rows.Add(RowToInsert);
                        }

                        // Only the DefaultView is sorted, and the Rows collection keeps the order
                        // GetFiles returned.
                        Table.DefaultView.Sort = "filename desc";
                    }
                }

                return Table;
            }
            catch (Exception ex)
            {
                Table = null;
                // The new exception keeps the message but not the inner exception or the original
                // stack trace.
                throw new Exception(ex.Message);
            }
        }
        public static DataTable readDirectory(string Directorypath)
        {

            DataTable Table = null;
            DirectoryInfo DirInfo = new DirectoryInfo(Directorypath);

            try
            {
                if (DirInfo != null)
                {
                    Table = new DataTable("Files");
                    Table.Columns.Add("filename", Type.GetType("System.String"));
                    Table.Columns.Add("extension", Type.GetType("System.String"));
                    // Lists the top level only and takes every file. The filename is stored
                    // without its extension so callers can match base names.
                    FileInfo[] File = DirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly);
                    if (File.Length > 0)
                    {
                        foreach (FileInfo fInfo in File)
                        {
                            DataRow RowToInsert = Table.NewRow();
                            RowToInsert["filename"] = Path.GetFileNameWithoutExtension(fInfo.Name);
                            RowToInsert["extension"] = fInfo.Extension;
                            Table.Rows.Add(RowToInsert);
                        }

                    }
                }

                return Table;
            }
            catch (Exception ex)
            {
                Table = null;
                throw new Exception(ex.Message);
            }
        }

        public static void writeDirectory(FileUpload FileUploader, string saveAsPath)
        {
            try
            {
                DataTable Table = new DataTable();
                Table = readDirectory(saveAsPath);

                string filename = Path.GetFileNameWithoutExtension(FileUploader.FileName);
                string extension = Path.GetExtension(FileUploader.FileName);


                // Single quotes are doubled so the name can sit inside the quoted filter literal.
                // The match is on the base name only, so report.pdf is refused when report.docx
                // already exists.
                DataRow[] Rows = Table.Select("filename='" + filename.Replace("'", "''") + "'");
                if (Rows.Length == 0)
                {
                    FileUploader.PostedFile.SaveAs(saveAsPath + "\\" + filename + extension);
                }
                else
                {
                    throw new Exception("File Name Exist into destination directory");
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static void writeDirectory(FileUpload FileUploader, string saveAsPath, string saveAsFileName)
        {
            try
            {
                string extension = Path.GetExtension(FileUploader.FileName);
                string basePath = Path.GetFullPath(saveAsPath + "\\");
                string targetPath = Path.GetFullPath(saveAsPath + "\\" + saveAsFileName + extension);
                if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("File name is outside the destination directory");
                }
                // Unlike the other overload, this one does not check for an existing file of the
                // same name. The uploaded file's extension is appended to saveAsFileName.
                FileUploader.PostedFile.SaveAs(saveAsPath + "\\" + saveAsFileName + extension);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
    }
}
