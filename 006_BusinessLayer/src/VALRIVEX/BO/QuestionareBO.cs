/*
 * Defines plain data carriers for exam questions. Questionare holds an objective question with
 * four answer options, and QuestionareSubjective holds a free-text question with marks. The
 * response wrappers pair a list of either type with a code, a message and a record count. There
 * are also row shapes for spreadsheet import, and ExamQuestionBO, which nests questions and their
 * options. None of the types holds logic, so every value comes from whoever sets it. Questionare
 * and QuestionareSubjective each carry an lstExcel list of their matching import row type, so a
 * batch of imported rows can travel inside one question object.
 */
using System;
using System.Collections.Generic;




namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Objective question record that inherits whatever Common supplies. The question, option,
    /// answer and status text fields start as string.Empty, so a new instance never returns null
    /// for them. The other string properties, such as BranchName, SelectedID, ExamName, Reason and
    /// Message, start as null.
    /// </summary>
    public class Questionare : Common
    {
        public string BranchName { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// Nullable, so an unset answer id reads as null rather than 0, while the non-nullable int
        /// ids in this class read 0 when unset.
        /// </summary>
        public int? AnsweredQuestionID { get; set; }

        public int QuestionNumber { get; set; }
        public string SelectedID { get; set; }
        public int QuestionID { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamStatus { get; set; }
        public int ModuleID { get; set; }
        public string ModuleName { get; set; }
        public string ModuleType { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Question { get; set; } = string.Empty;
        public string AnswerOption1 { get; set; } = string.Empty;
        public string AnswerOption2 { get; set; } = string.Empty;
        public string AnswerOption3 { get; set; } = string.Empty;
        public string AnswerOption4 { get; set; } = string.Empty;
        /// <summary>
        /// CorrectOption is a free string, so nothing here checks it against the four AnswerOption
        /// fields and any value can be stored.
        /// </summary>
        public string CorrectOption { get; set; } = string.Empty;
        public string QuestionImage { get; set; } = string.Empty;
        public int QuestionMark { get; set; }
        public string WebURL { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is an int here, unlike the DateTime CreatedOn in SelectedAnswer, so the two
        /// cannot be assigned to each other without conversion.
        /// </summary>
        public int CreatedOn { get; set; }


        public int StudentID { get; set; }

        

        public string Answer { get; set; } = string.Empty;
      
        

        public string QuestionStatus { get; set; } = string.Empty;
        public string UserId { get; set; } = string.Empty;
        public string Reason { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Null until assigned, and it holds spreadsheet rows whose fields follow the objective
        /// question layout.
        /// </summary>
        public List<ExcelQuestionareImport> lstExcel { get; set; }

        public int TotalQuestion { get; set; }

        /// <summary>
        /// Tracking time and the exam start date are plain strings, so this type enforces no time
        /// or date format.
        /// </summary>
        public string MyTrackingTime { get; set; }

        public string ExamStartDate { get; set; }

        public int ExamFinalStatus { get; set; }

        public string ModuleTitle { get; set; } = string.Empty;
        public string QuestionSummery { get; set; } = string.Empty;
        public int ModuleTypeId { get; set; }
    }

    /// <summary>
    /// Subjective question record with no answer options or correct option, only question text,
    /// marks and the free-text Answer. Unlike Questionare it does not derive from Common, and it
    /// adds Key and InsertedUserID.
    /// </summary>
    public class QuestionareSubjective
    {

        public string Key { get; set; } = string.Empty;
        public int? AnsweredQuestionID { get; set; }
        public int QuestionNumber { get; set; }
        public string SelectedID { get; set; }
        public int QuestionID { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamStatus { get; set; }
        public int ModuleID { get; set; }
        public int InsertedUserID { get; set; }
        public string ModuleName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }


        public int SubjectId { get; set; }
        public string SubjectName { get; set; }

        public string Question { get; set; } = string.Empty;

        public int QuestionMark { get; set; }
        public string QuestionImage { get; set; } = string.Empty;
        public string WebURL { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public int CreatedOn { get; set; }


        public int StudentID { get; set; }
        
        public string QuestionStatus { get; set; } = string.Empty;
        public string UserId { get; set; } = string.Empty;
        public string Reason { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Null until set, and each row carries only question text and marks.
        /// </summary>
        public List<ExcelQuestionareSubjectiveImport> lstExcel { get; set; }

        public int TotalQuestion { get; set; }

        public string Answer { get; set; } = string.Empty;
      
    }


    /// <summary>
    /// RecordCount is set separately from responseObject, so it need not equal the list's Count,
    /// and the list itself is null until assigned.
    /// </summary>
    public class ResponseQuestionareSubjective
    {

        public List<QuestionareSubjective> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
    public class ResponseQuestionare
    {

        public List<Questionare> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }


    /// <summary>
    /// One spreadsheet row for an objective question. ClassName and SubjectName are names rather
    /// than ids, and every field is a string that defaults to null.
    /// </summary>
    public class ExcelQuestionareImport
    {
        public string Question { get; set; }
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        public string AnswerOption1 { get; set; }
        public string AnswerOption2 { get; set; }
        public string AnswerOption3 { get; set; }
        public string AnswerOption4 { get; set; }
        public string CorrectOption { get; set; }
    }

    public class ExcelQuestionareSubjectiveImport
    {
        public string Question { get; set; }

        /// <summary>
        /// Marks are an int, so fractional marks cannot be held.
        /// </summary>
        public int QuestionMarks { get; set; }
    }


    /// <summary>
    /// Groups an Action string, a module id, a question id and a list of ExamQuestion. CreatedBy is
    /// a string here, while the other types in this namespace use int.
    /// </summary>
    public class ExamQuestionBO 
    {
        public string Action { get; set; }
        public int ModuleId { get; set; }
        public int QuestionId { get; set; }
        public string CreatedBy { get; set; }

        public List<ExamQuestion> examQuestions { get; set; }
    }

    /// <summary>
    /// Each option pairs a key with its text and an image value, all strings that default to null.
    /// </summary>
    public class ExamQuestionOption
    {
        public string OptionKey { get; set; }
        public string OptionText { get; set; }
        public string OptionImage { get; set; }
    }

    public class ExamQuestion
    {
        public int QuestionMasterId { get; set; }
        public int QuestionNumber { get; set; }
        public string QuestionText { get; set; }
        public string QuestionImage { get; set; }
        /// <summary>
        /// The correct answer fields sit beside this list, and nothing here links them to an
        /// OptionKey, so the code that fills them must keep them consistent.
        /// </summary>
        public List<ExamQuestionOption> Options { get; set; }
        public string CorrectAnswerOption { get; set; }
        public string CorrectAnswerOptionText { get; set; }
    }


}
