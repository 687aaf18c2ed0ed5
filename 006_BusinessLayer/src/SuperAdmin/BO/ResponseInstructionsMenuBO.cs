/*
 * Wraps a list of InstructionsMenuBO, which adds nothing to InstructionsMasterBO and so carries
 * exactly its properties.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseInstructionsMenuBO
    {
        public List<InstructionsMenuBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class InstructionsMenuBO : InstructionsMasterBO
    {
    }
}
