/*
 * Looks up books for a student by building a WHERE text from two numeric choices and a search
 * text, passing it to sp_getBooksForStudent, and mapping the rows it returns into
 * StudentBookRecord objects. The connection string comes from the application's "Setting"
 * Hashtable in the current HttpContext. Callers share one instance through _getInstance. Failures
 * are returned as code "0" with the exception message and a null list.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    /// <summary>
    /// Class for calling student's methods
    /// Student Store Class cover all the functionalities
    /// </summary>
    public class StudentStore
    {
        private static StudentStore studentstore;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static StudentStore _getInstance
        {
            get
            {
                if (studentstore == null)
                {
                    studentstore = new StudentStore();
                }
                return studentstore;
            }
        }


        private List<StudentBookRecord> objStudentBookList { get; set; }

        public ResponseStudent GetStudentBooks(StudentBookRecord studentbook)
        {
            try
            {
                Hashtable config;
                CommandExecutor cmd;
                config = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                cmd = new CommandExecutor(config["ConnectionString"] + "", true);

                DataSet StudentData = new DataSet();
                string[] DataSetTablename = { "AppAccess" };
                string whereCondition = "";


                // FilterIn chooses the column: 1 is title, 2 author, 3 subject name, 4 class name.
                // Zero or a negative value falls back to 1, and a value above 4 matches no case,
                // so nothing is added.
                studentbook.FilterIn = studentbook.FilterIn <= 0 ? 1 : studentbook.FilterIn;
                switch (studentbook.FilterIn)
                {
                    case 1:
                        whereCondition += "where bks.title ";
                        break;
                    case 2:
                        whereCondition += "where bks.author ";
                        break;
                    case 3:
                        whereCondition += "where sub.SubjectName ";
                        break;
                    case 4:
                        whereCondition += "where cls.ClassMasterName ";
                        break;
                }

                // FilterFor chooses the match: 1 is equal, 2 starts with, 3 ends with, 4 contains,
                // with the same fallback to 1. For example, FilterIn 2, FilterFor 2 and text "
                // O'Brien " give "where bks.author  like 'O''Brien%'".
                studentbook.FilterFor = studentbook.FilterFor <= 0 ? 1 : studentbook.FilterFor;
                switch (studentbook.FilterFor)
                {
                    case 1:
                        // The text is trimmed and each single quote is doubled so it stays inside
                        // the SQL literal; a null FilterText throws here and the catch block
                        // returns code "0".
                        whereCondition += " = '" + studentbook.FilterText.Trim().Replace("'", "''") + "'";
                        break;
                    case 2:
                        whereCondition += " like '" + studentbook.FilterText.Trim().Replace("'", "''") + "%'";
                        break;
                    case 3:
                        whereCondition += " like '%" + studentbook.FilterText.Trim().Replace("'", "''") + "'";
                        break;
                    case 4:
                        whereCondition += " like '%" + studentbook.FilterText.Trim().Replace("'", "''") + "%'";
                        break;
                }

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                // The whole condition goes to the procedure as one string parameter.
                spParam.Add("@whereCondition", DbType.String, whereCondition, ParameterDirection.Input);
                spParam.Add("@rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "sp_getBooksForStudent", StudentData, DataSetTablename, spParam);

                var rCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                var rMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                List<StudentBookRecord> objStudentBookList = new List<StudentBookRecord>();

                // Rows are mapped only when exactly one table is returned; otherwise the list
                // stays empty.
                if (StudentData != null && StudentData.Tables.Count == 1)
                {
                    foreach (DataRow dr in StudentData.Tables[0].Rows)
                    {
                        // Null columns fall back to defaults: DateTime.MinValue for ActionDate, ""
                        // for text fields, and 0 for RowNo. EstimationDate becomes "" when null,
                        // because DBNull prints as an empty string; otherwise it is formatted as
                        // day-month-four-digit-year.
                        objStudentBookList.Add(new StudentBookRecord
                        {
                            Title = Convert.ToString(dr["Title"]),
                            ActionDate = Convert.ToDateTime(dr["ActionDate"] != DBNull.Value ? dr["ActionDate"] : DateTime.MinValue),
                            ClassName = Convert.ToString(dr["ClassMasterName"] != DBNull.Value ? dr["ClassMasterName"] : ""),
                            SubjectName = Convert.ToString(dr["SubjectName"] != DBNull.Value ? dr["SubjectName"] : ""),
                            EstimationDate = dr["EstimationDate"].ToString() != "" ? Convert.ToDateTime(dr["EstimationDate"]).ToString("dd-MM-yyyy") : "",
                            RackNo = Convert.ToString(dr["rackNo"] != DBNull.Value ? dr["rackNo"] : ""),
                            RowNo = Convert.ToInt32(dr["RowNo"] != DBNull.Value ? dr["RowNo"] : 0),
                            Status = Convert.ToString(dr["Status"] != DBNull.Value ? dr["Status"] : "")
                        });
                    }
                }

                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, studentBookRecords = objStudentBookList };
            }
            catch (Exception ex)
            {
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, studentBookRecords = null };
            }
        }
    }
}
