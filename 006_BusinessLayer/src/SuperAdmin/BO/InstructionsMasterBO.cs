/*
 * Holds one instruction master row, and ResponseInstructionsMasterBO returns a list of them.
 * InstructionsMenuBO derives from this type, so any property change here also reshapes that class.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class InstructionsMasterBO
    {
        public string Action { get; set; }

        public int InstructionsMasterId { get; set; }

        public string Instructions { get; set; }

        public string FilePath { get; set; }

        public int CategoryId { get; set; }

        public int MenuId { get; set; }

        public string MenuName { get; set; }

        public string InstructionType { get; set; }

        /// <summary>
        /// IsActive is a string here, not the int used by several other types in this namespace.
        /// </summary>
        public string IsActive { get; set; }

        public int CreatedBy { get; set; }

        public string UploadDate { get; set; }
    }
    public class ResponseInstructionsMasterBO
    {
        public List<InstructionsMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
