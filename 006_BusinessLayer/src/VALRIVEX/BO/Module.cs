/*
 * Module describes one exam module's question count, marking, timing and attempt state, and adds
 * these to the members it inherits from Common. ResponseModule wraps a list of them with a code, a
 * message and a separately set count.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class Module : Common
    {
        public string QualifyMessage { get; set; }
        public string AttemptMessage { get; set; }
        public string StartTiming { get; set; }
        public string EndTiming { get; set; }
        /// <summary>
        /// IsAttempted and IsQualified are ints rather than bools, so callers test them against
        /// numeric values.
        /// </summary>
        public int IsAttempted { get; set; }
        public int IsQualified { get; set; }
        public int ModuleId { get; set; }
        public string ModuleTitle { get; set; }
        public int ExamID { get; set; }
        public int NoOfQuestion { get; set; }
        public int QuestionMark { get; set; }
        public int TimeTypeId { get; set; }
        public string TimeType { get; set; }
        public int QuestionWiseTime { get; set; }
        public int ModuleWiseTime { get; set; }
        /// <summary>
        /// Negative marking uses two fields: the IsNegativeMarking flag and a whole-number
        /// percentage. No rule here ties the two together.
        /// </summary>
        public int IsNegativeMarking { get; set; }
        public int NegativeMarkingPercentage { get; set; }
        public string ExamName { get; set; }
        public int ModuleType { get; set; }
        public string ModuleTypeName { get; set; }
        public string ClassName { get; set; }
        public string StudentID { get; set; }
        /// <summary>
        /// These two bool flags sit beside TimeTypeId and TimeType and are set independently of
        /// them.
        /// </summary>
        public bool IsQuestionWiseTime { get; set; }
        public bool IsModuleWiseTime { get; set; }

        public int SameTimeExamResult { get; set; }

        public int TotalQuestion { get; set; }

    }

    public class ResponseModule
    {
        public System.Collections.Generic.List<Module> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
