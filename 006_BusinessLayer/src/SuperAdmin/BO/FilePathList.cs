/*
 * Pairs a file path with its file type; SubCategoryMasterBO holds a list of these.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class FilePathList
    {
        public string FilePath { get; set; }
        public String FileType { get; set; }
    }
}
