/*
 * Describes an instruction entry tied to a menu and category, with an optional list of videos, and
 * ResponseInstructionsBO wraps a list of such entries. It repeats every property of
 * InstructionsMasterBO and adds VideoId and VideoList without inheriting, so a field added to one
 * must be added to the other by hand.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class InstructionsBO
    {
        public string Action { get; set; }

        public int VideoId { get; set; }

        public int InstructionsMasterId { get; set; }

        public string Instructions { get; set; }

        public string FilePath { get; set; }

        public int CategoryId { get; set; }

        public int MenuId { get; set; }

        public string MenuName { get; set; }

        public string InstructionType { get; set; }

        public string IsActive { get; set; }

        public int CreatedBy { get; set; }

        public string UploadDate { get; set; }

        /// <summary>
        /// Stays null unless set; each VideoList item holds its own IsActive as an int, while the
        /// parent's IsActive is a string.
        /// </summary>
        public List<VideoList> VideoList { get; set; }
    }
    public class ResponseInstructionsBO
    {
        public List<InstructionsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class VideoList
    {
        public int Id { get; set; }

        public string VideoFilePath { get; set; }

        public int IsActive { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
