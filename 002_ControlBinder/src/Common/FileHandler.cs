/*
 * Writes a text file into a directory, creating the directory first when it is missing, and checks
 * whether a file exists in a directory. Both methods build the path by joining the directory and
 * the file name with a backslash. Both replace any exception with a fixed message, dropping the
 * original.
 */
using System;
using System.IO;
namespace ControlBinder.Common
{
    public class FileHandler
    {

        public static void writeFile(string DirectoryPath, string FileName, string textToWrite)
        {
            try
            {
                if (!Directory.Exists(DirectoryPath + @"\"))
                {
                    Directory.CreateDirectory(DirectoryPath + @"\");
                }
                string filePath = DirectoryPath + @"\" + FileName;
                // File.CreateText creates the file or overwrites an existing one, and WriteLine
                // adds a line break after the text.
                TextWriter settingsFile = File.CreateText(filePath);
                settingsFile.WriteLine(textToWrite);
                settingsFile.Flush();
                settingsFile.Close();

            }
            catch (Exception ex)
            {
                throw new Exception("Error in writing db File");
            }

        }
        /// <summary>
        /// The result depends on whether DirectoryPath exists and contains FileName.
        /// </summary>
        public static bool checkFileExist(string DirectoryPath, string FileName)
        {
            try
            {
                if (!Directory.Exists(DirectoryPath + @"\"))
                {
                    return false;
                }
                return File.Exists(DirectoryPath + @"\" + FileName);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in writing db File");
            }

        }
    }
            
}
