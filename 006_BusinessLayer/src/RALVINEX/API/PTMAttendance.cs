/*
 * Loads and saves parent-teacher meeting attendance for one class section on one date through SQL
 * Server stored procedures, and wraps each outcome in a ResponsePTMAttendanceBO. Callers reach
 * both methods through the shared instance returned by _getInstance. Each method builds a
 * CommandExecutor from the connection string in the application-level "Setting" hashtable and
 * passes class, branch, section and date as inputs. After the procedure runs, each reads back its
 * @Rcode and @Rmessage outputs. Any exception becomes responseCode "0" with the exception's
 * message instead of reaching the caller.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class PTMAttendance
    {
        private static PTMAttendance objPTMAttendance;
        /// <summary>
        /// Creates the instance on first read and returns that same object to every later caller,
        /// so objPTMList below is shared by all of them.
        /// </summary>
        public static PTMAttendance _getInstance
        {
            get
            {
                if (objPTMAttendance == null)
                {
                    objPTMAttendance = new PTMAttendance();
                }
                return objPTMAttendance;
            }
        }
        
        /// <summary>
        /// SaveUpdatePTMAttendance resets this to an empty list, while GetPTMStudentAttendance
        /// fills a local list of the same name and leaves this property alone.
        /// </summary>
        public List<PTMList> objPTMList { get; set; }
        #region CommonAttendance API method
        /// <summary>
        /// Fetches each student's attendance row for the given class, branch, section and date and
        /// maps every row to a PTMList. The rows are returned inside a single PTMAttendanceBO in
        /// responseObject, with RecordCount set to the row count.
        /// </summary>
        public ResponsePTMAttendanceBO GetPTMStudentAttendance(PTMAttendanceBO objPTMAttendanceBO)
        {
            ResponsePTMAttendanceBO responsePTMAttendanceBO = new ResponsePTMAttendanceBO();
            try
            {

                DataSet dsStudentAttendance = new DataSet();
                Hashtable htStudentAttendance = new Hashtable();
                // Throws if there is no current HTTP context or no "Setting" entry, and that
                // exception is reported through the catch below.
                CommandExecutor cmdAttendance = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // Passed to ExecuteDataSet as the table-name list, and the rows are read back from
                // Tables[0].
                String[] reftables = new String[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@ClassId", DbType.Int32, objPTMAttendanceBO.ClassId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objPTMAttendanceBO.BranchId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objPTMAttendanceBO.SectionId, ParameterDirection.Input);
                // The caller's date string is passed on unparsed, so its format must be one the
                // procedure accepts.
                parameters.Add("@AttendanceDate", DbType.String, objPTMAttendanceBO.AttendanceDate, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdAttendance.ExecuteDataSet(CommandType.StoredProcedure, "GetPTMStudentAttendance", dsStudentAttendance, reftables, parameters);
               
                List<PTMList> objPTMList = new List<PTMList>();
                
                // Convert.ToString gives an empty string when an output value is null.
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (dsStudentAttendance != null)
                {
                    // With zero rows the else branch reports code "0" and a fixed message, and
                    // leaves responseObject unset.
                    if (dsStudentAttendance.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsStudentAttendance.Tables[0].Rows)
                        {
                            objPTMList.Add(new PTMList
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AttendanceDate = Convert.ToString(dr["AttendanceDate"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"])
                            });
                            // Each pass builds a new wrapper around the same growing list, so
                            // after the last row responseObject holds one wrapper listing every
                            // student. With three rows, the wrapper is replaced three times and
                            // ends with three entries.
                            List<PTMAttendanceBO> rootObjects = new List<PTMAttendanceBO>();
                            rootObjects.Add(new PTMAttendanceBO { PTMList = objPTMList });
                           
                            responsePTMAttendanceBO.responseCode = responseCode;
                            // This is the row count of the whole table, not the number of items
                            // added so far.
                            responsePTMAttendanceBO.RecordCount = dsStudentAttendance.Tables[0].Rows.Count;
                            
                            responsePTMAttendanceBO.responseObject = rootObjects;

                            responsePTMAttendanceBO.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        responsePTMAttendanceBO.responseCode = "0";
                        responsePTMAttendanceBO.RecordCount = 0;
                        responsePTMAttendanceBO.responseMessage = "Record not exist in database";
                       
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors use the same "0" code as the empty case, so only responseMessage tells
                // them apart.
                responsePTMAttendanceBO.responseCode = "0";
                responsePTMAttendanceBO.RecordCount = 0;
                responsePTMAttendanceBO.responseMessage = ex.Message;
                
            }
            return responsePTMAttendanceBO;
        }

        /// <summary>
        /// Writes the attendance status and remarks of every student in objPTMAttendanceBO.PTMList
        /// in one stored procedure call. It returns only the procedure's code and message, and
        /// leaves RecordCount and responseObject unset on success.
        /// </summary>
        public ResponsePTMAttendanceBO SaveUpdatePTMAttendance(PTMAttendanceBO objPTMAttendanceBO)
        {
            ResponsePTMAttendanceBO responsePTMAttendanceBO = new ResponsePTMAttendanceBO();

            try
            {
                // The column order here must match the positional values in Rows.Add below and the
                // table type expected by @tpPTMAttendance.
                DataTable dtPTMAttendanceVariable = new DataTable();
                dtPTMAttendanceVariable.Columns.Add("StudentId");
                dtPTMAttendanceVariable.Columns.Add("AttendanceStatus");
                dtPTMAttendanceVariable.Columns.Add("Remarks");
                
                // A null PTMList throws here and is reported through the catch, while an empty
                // list sends a table with no rows.
                foreach (PTMList obj in objPTMAttendanceBO.PTMList)
                {
                    dtPTMAttendanceVariable.Rows.Add(obj.StudentId, obj.AttendanceStatus, obj.Remarks);
                }

                Hashtable htSaveUpdatePTMAttendance = new Hashtable();
                CommandExecutor cmdSavePTMAttendance = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@ClassId", DbType.Int32, objPTMAttendanceBO.ClassId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objPTMAttendanceBO.BranchId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objPTMAttendanceBO.SectionId, ParameterDirection.Input);
                parameters.Add("@AttendanceDate", DbType.String, objPTMAttendanceBO.AttendanceDate, ParameterDirection.Input);
                // AddSQL sends the whole DataTable as one structured, table-valued parameter.
                parameters.AddSQL("@tpPTMAttendance", SqlDbType.Structured, dtPTMAttendanceVariable, ParameterDirection.Input);
                parameters.Add("@Createdby", DbType.Int32, objPTMAttendanceBO.CreatedBy, ParameterDirection.Input);
                // Stores the caller's IP address next to the creator id.
                parameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
	            parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
		        parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdSavePTMAttendance.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdatePTMAttendance", parameters);
               
                // Clears the property on the shared instance, which every caller of _getInstance
                // sees.
                objPTMList = new List<PTMList>();
                string resultcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                
                responsePTMAttendanceBO.responseCode = resultcode;
                responsePTMAttendanceBO.responseMessage = resultMsg;
               
            }
            catch (Exception ex)
            {
                responsePTMAttendanceBO.responseCode = "0";
                responsePTMAttendanceBO.RecordCount = 0;
                responsePTMAttendanceBO.responseMessage = ex.Message;
            }
            return responsePTMAttendanceBO;
        }

        #endregion CommonAttendance API method
    }
}
