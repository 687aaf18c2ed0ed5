/*
 * Saves and reads exam ranking and result data by passing request objects to SQL Server stored
 * procedures and packing their outcome into a ResponseSaveRankBO. Each save method copies a list
 * from the SaveRankBO into an in-memory DataTable, sends it as a table-valued parameter, and
 * returns the procedure's @Rcode and @Rmessage output values as strings. The two read methods fill
 * a DataSet from a procedure and map each row to a list item, nested inside a one-element
 * SaveRankBO list. Every method reads the connection string from the application-wide "Setting"
 * hashtable on each call. Any exception is caught and returned as responseCode "0" with the
 * exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Exposed through the lazily created _getInstance; its methods keep no state between calls
    /// beyond that instance.
    /// </summary>
    public class SaveRank
    {
        /// <summary>
        /// Holds the single instance handed out by _getInstance; it stays null until the first
        /// access.
        /// </summary>
        private static SaveRank objectSaveRank;
        /// <summary>
        /// Builds the instance on first read and returns that same object on every later read.
        /// </summary>
        public static SaveRank _getInstance
        {
            get
            {
                // Only the first access finds null and constructs; afterwards the stored instance
                // is reused.
                if (objectSaveRank == null)
                {
                    objectSaveRank = new SaveRank();
                }

                return objectSaveRank;

            }
        }


        /// <summary>
        /// Sends every RankList entry to Fee.SaveRank in one call. On success the response carries
        /// the procedure's own code and message and a null responseObject. If RankList is null, the
        /// foreach throws inside the try. The catch then returns code "0" and that exception
        /// message, and nothing is sent.
        /// </summary>
        public ResponseSaveRankBO SaveRanks(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                // Needs HttpContext.Current, so calling this outside an ASP.NET request throws.
                // The catch below turns that into a "0" response. A missing "Setting" entry fails
                // the same way.
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                // A new executor is built per call from the configured connection string; no
                // connection is kept on the instance.
                CommandExecutor cmd = new CommandExecutor(Conn, true);

          

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // Columns added by name alone are string-typed, so each value is stored as text. A
                // DataTable passed as a structured parameter is matched to the server table type
                // by column position, so this order must follow the table type's column order.
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");                              
                dt.Columns.Add("Marks");             
              


                // One row per RankList entry. The values are passed in the same order as the
                // columns above; swapping them would shift data into the wrong server columns.
                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Percentage,                       
                        objList.Marks                  
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                // The whole table goes as a single structured input parameter, so all rows reach
                // the procedure in one round trip.
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // The empty string and the 0 below are only initial values for output parameters.
                // The procedure supplies the real results that are read after execution.
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Runs the procedure without reading a result set; only the output parameters are
                // used afterwards.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveRank", SpParams);
                // Convert.ToString turns whatever object the output parameter holds into text. For
                // example, a returned 1 becomes "1", and a null value becomes an empty string.
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                // Code and message are passed through as the procedure set them; this method adds
                // no success or failure meaning of its own.
                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                // Failures in settings lookup, table building or execution all end here.
                // RecordCount is reset to 0, and responseObject keeps its initial value because
                // the catch does not assign it.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }

        public List<StudentRankList> objStudentRankList { get; set; }


        public ResponseSaveRankBO Getrank(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objResponse = null;
            try
            {
                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                // Table name passed to ExecuteDataSet; the rows are still read below by index,
                // Tables[0], not by this name.
                string[] arr = new string[] { "CategoryList" };

                // ClassId is sent as Int32 here, while GetStudentSubjectTotal sends its ClassId as
                // String.
                SpParams.Add("@ClassId", DbType.Int32, objSaveRankBO.ClassId, ParameterDirection.Input);                            
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills ds with the procedure's result tables. If the procedure returns no table
                // at all, the later ds.Tables[0] access throws and the catch answers.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "fee.Getrank", ds, arr, SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));
                List<StudentRankList> objStudentRankList = new List<StudentRankList>();

                if (ds != null)
                {
                    // With zero rows the list stays empty but is still wrapped and returned below,
                    // together with the "Record not found" status.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each column is read by name and converted to text. A DBNull value
                            // becomes an empty string. A column missing from the result throws, so
                            // the whole call fails through the catch.
                            objStudentRankList.Add(new StudentRankList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName= Convert.ToString(dr["SectionName"]),
                                ClassRank =Convert.ToString(dr["ClassRank"]),
                                Percentage = Convert.ToString(dr["Percentage"]),
                                Marks= Convert.ToString(dr["Marks"]),
                                SectionRank = Convert.ToString(dr["SectionRank"])
                            });
                        }
                    }
                    // Always a single wrapper object whose StudentRankList holds every mapped row.
                    // Callers read responseObject[0].StudentRankList.
                    List<SaveRankBO> list = new List<SaveRankBO>();
                    list.Add(new SaveRankBO()
                    {
                        StudentRankList = objStudentRankList
                    });

                    objResponse = new ResponseSaveRankBO();
                    objResponse.responseObject = list;

                    // Same row test as above: 25 rows gives code "1", "Show Record" and
                    // RecordCount 25. 0 rows gives code "0", "Record not found" and RecordCount 0,
                    // with the empty list still attached.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseSaveRankBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Unlike the save methods, this builds a fresh response so that responseObject is
                // explicitly null on error.
                objResponse = new ResponseSaveRankBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Same flow and table layout as SaveRanks (StudentId, Percentage, Marks). The only
        /// difference is the procedure: Fee.SaveRank2223.
        /// </summary>
        public ResponseSaveRankBO SaveRanks2223(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");



                // Null RankList throws here and is reported through the catch as code "0".
                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only the procedure name separates this method from SaveRanks, so the server
                // table type must accept the same three columns in the same order.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveRank2223", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }



        /// <summary>
        /// Same three-column flow as SaveRanks, sent to Fee.SaveRank2324; SaveRanks2324Att is the
        /// variant that adds Attendance.
        /// </summary>
        public ResponseSaveRankBO SaveRanks2324(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");



                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Result code and message come straight from this procedure's outputs, as in the
                // other save methods.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveRank2324", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }
        public List<StudentSubjectTotalList> objStudentSubjectTotalList { get; set; }
        public List<SubjectTotalList> objSubjectTotalList { get; set; }
        public ResponseSaveRankBO SubjectTotalList(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // Nine string columns whose positions must match the server table type. The last
                // one is spelled "classname" in lower case, exactly as the StudentSubjectTotalList
                // property it is filled from.
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Marks");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Session");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("Term");
                dt.Columns.Add("classname");




                // Each entry supplies nine values in column order. A null StudentSubjectTotalList
                // throws and is returned as code "0" with the exception message.
                foreach (StudentSubjectTotalList objList in objSaveRankBO.StudentSubjectTotalList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Marks,
                        objList.SubjectId,
                        objList.BranchId,
                        objList.Session,
                        objList.SectionId,
                        objList.ClassId,
                        objList.Term,
                        objList.classname


                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@SubjectTotal", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The bracketed schema and procedure name is passed as given; the call and result
                // handling are the same as the other save methods.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[Fee].[SaveSubjectTotal]", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }

        public ResponseSaveRankBO StudentforConsolidate(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // This layout drops SubjectId, Session and classname and adds Percentage as the
                // last column. The server table type must use this exact order.
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Marks");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("Term");
                dt.Columns.Add("Percentage");




                foreach (StudentSubjectTotalList objList in objSaveRankBO.StudentSubjectTotalList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Marks,
                        objList.BranchId,
                        objList.SectionId,
                        objList.ClassId,
                        objList.Term,
                        objList.Percentage
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                // The parameter name differs from the other save methods, so it must match the
                // procedure's own parameter name.
                SpParams.AddSQL("@ConsolidateMarksTvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[Fee].[SaveMarksForConsolidate]", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }
        public List<SchoolMasterList> objSchoolMasterList { get; set; }

        /// <summary>
        /// Loads two result tables from [Fee].[getStudentSubjectTotal] for one class, branch,
        /// section and term. Table 0 becomes SchoolMasterList and table 1 becomes SubjectTotalList,
        /// both placed in one SaveRankBO. The response status depends only on table 0.
        /// </summary>
        public ResponseSaveRankBO GetStudentSubjectTotal(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objResponse = null;
            try
            {
                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                // Two table names for the two expected result sets; the code below still reads
                // them by index 0 and 1.
                string[] arr = new string[] { "SchoolMaster", "SubjectTotallist" };
                // All four filters are sent as String, whatever their type on the SaveRankBO.
                SpParams.Add("@ClassId", DbType.String, objSaveRankBO.ClassId, ParameterDirection.Input);
                SpParams.Add("@BranchId", DbType.String, objSaveRankBO.BranchId, ParameterDirection.Input);
                SpParams.Add("@SectionId", DbType.String, objSaveRankBO.SectionId, ParameterDirection.Input);
                SpParams.Add("@Term", DbType.String, objSaveRankBO.Term, ParameterDirection.Input);

                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[getStudentSubjectTotal]", ds, arr, SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<SubjectTotalList> objSubjectTotalList = new List<SubjectTotalList>();
             



                if (ds != null)
                {
                    // An empty first table leaves SchoolMasterList empty but does not stop table 1
                    // from being read.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Maps every school or branch column to text; DBNull values become
                            // empty strings and a missing column throws into the catch.
                            objSchoolMasterList.Add(new SchoolMasterList()
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId =Convert.ToString(dr["EmailId"]),
                                WebsiteUrl =Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo =Convert.ToString(dr["BranchLogo"]),
                                Palace=Convert.ToString(dr["Palace"]),
                                Releasingdate=Convert.ToString(dr["Releasingdate"]),
                                TeacherSignaturePath=Convert.ToString(dr["TeacherSignaturePath"]),


                            });

                        }
                    }
                    // Reading Tables[1] throws if the procedure returns only one result set. That
                    // fails the whole call through the catch, even when table 0 had rows.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                          
                            // Each row carries counts per mark band for one subject, mapped to
                            // text as read. The column names Branchid and below33 are used with
                            // this exact casing.
                            objSubjectTotalList.Add(new SubjectTotalList()
                            {
                                Branchid = Convert.ToString(dr["Branchid"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                TotalStudent = Convert.ToString(dr["TotalStudent"]),
                                Above90= Convert.ToString(dr["Above90"]),
                                Above80= Convert.ToString(dr["Above80"]),
                                Above70= Convert.ToString(dr["Above70"]),
                                Above60= Convert.ToString(dr["Above60"]),
                                Above50= Convert.ToString(dr["Above50"]),
                                Above40= Convert.ToString(dr["Above40"]),
                                Above33= Convert.ToString(dr["Above33"]),
                                below33= Convert.ToString(dr["below33"]),
                                Class= Convert.ToString(dr["Class"]),
                                Term= Convert.ToString(dr["Term"]),
                                Session= Convert.ToString(dr["Session"]),
                                Section= Convert.ToString(dr["Section"])


                            });

                        }
                    }

                    // Both lists go into one wrapper object, so callers read them from
                    // responseObject[0] even when either list is empty.
                    List<SaveRankBO> lSaveRankBO = new List<SaveRankBO>();
                    lSaveRankBO.Add(new SaveRankBO()
                    {
                        SchoolMasterList = objSchoolMasterList,
                        SubjectTotalList = objSubjectTotalList
                    });


                    objResponse = new ResponseSaveRankBO();
                    objResponse.responseObject = lSaveRankBO;

                    // The status ignores table 1. For example, 1 school row and 8 subject rows
                    // give code "1" with RecordCount 1, while 0 school rows and 8 subject rows
                    // give code "0", "Record not found", with both lists still attached.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseSaveRankBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // A fresh response with a null responseObject is returned on any failure,
                // including a missing second result table.
                objResponse = new ResponseSaveRankBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Same as SaveRanks2324 with a fourth Attendance column taken from each RankList entry,
        /// sent to Fee.SaveRank2324att.
        /// </summary>
        public ResponseSaveRankBO SaveRanks2324Att(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");
                // Attendance is last, so the server table type for this procedure must have it as
                // its fourth column.
                dt.Columns.Add("Attendance");

                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks,
                        objList.Attendance
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Outcome handling is the same as the other save methods: code and message from
                // the outputs, "0" and the exception text on failure.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveRank2324att", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Saves full per-student result rows, eight columns from RankList, through
        /// dbo.AL_SaveStudentAcademicResult. The caller's CreatedBy value is sent alongside as a
        /// separate input.
        /// </summary>
        public ResponseSaveRankBO StudentAcademicResult(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // Positional layout: BranchId, ClassId, SectionId, ExamId, StudentId, Percentage,
                // Marks, Term. MarksBasedClassRank builds the same shape for its own procedure.
                dt.Columns.Add("BranchId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");
                dt.Columns.Add("Term");

                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.BranchId,
                        objList.ClassId,
                        objList.SectionId,
                        objList.ExamId,
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks,
                        objList.Term
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // CreatedBy is passed as Int32, so a value that cannot convert to an integer makes
                // the call fail into the catch.
                SpParams.Add("@CreatedBy", DbType.Int32, objSaveRankBO.CreatedBy, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The table parameter, CreatedBy and both outputs are all bound before this single
                // execution.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.AL_SaveStudentAcademicResult", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }


        /// <summary>
        /// Builds the same eight-column RankList table and CreatedBy input as
        /// StudentAcademicResult. It sends them to dbo.AL_GenrateMarksBasedRank instead.
        /// </summary>
        public ResponseSaveRankBO MarksBasedClassRank(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);



                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                dt.Columns.Add("BranchId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");
                dt.Columns.Add("Term");

                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.BranchId,
                        objList.ClassId,
                        objList.SectionId,
                        objList.ExamId,
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks,
                        objList.Term
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                SpParams.AddSQL("@RankList", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.Add("@CreatedBy", DbType.Int32, objSaveRankBO.CreatedBy, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure name is used exactly as spelled here, and only this name differs
                // from StudentAcademicResult.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.AL_GenrateMarksBasedRank", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Saves a report card in one call with two table parameters. The first holds one row per
        /// RankList entry, including Attendance. The second holds one row per subject mark from
        /// ReportCardResultList. Both go to dbo.AL_SaveReportCardResult with CreatedBy.
        /// </summary>
        public ResponseSaveRankBO StudentReportCardResults(SaveRankBO objSaveRankBO)
        {
            ResponseSaveRankBO objRes = new ResponseSaveRankBO();

            try
            {

                Hashtable htData = new Hashtable();
                htData = (Hashtable)HttpContext.Current.Application["Setting"];
                string Conn = (String)htData["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Conn, true);

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                dt.Columns.Add("BranchId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("Marks");
                dt.Columns.Add("Term");
                dt.Columns.Add("Attendance");

                // Detail table: one row per student, subject and exam, with MarksObtain in place
                // of Percentage and Marks. It has its own positional layout for the second table
                // type.
                DataTable dt1 = new DataTable();

                dt1.Columns.Add("BranchId");
                dt1.Columns.Add("ClassId");
                dt1.Columns.Add("SectionId");
                dt1.Columns.Add("SubjectId");
                dt1.Columns.Add("ExamId");
                dt1.Columns.Add("StudentId");
                dt1.Columns.Add("MarksObtain");
                dt1.Columns.Add("Term");

                // Both source lists are required; a null RankList throws here and the detail list
                // is never read.
                foreach (RankList objList in objSaveRankBO.RankList)
                {
                    dt.Rows.Add(
                        objList.BranchId,
                        objList.ClassId,
                        objList.SectionId,
                        objList.ExamId,
                        objList.StudentId,
                        objList.Percentage,
                        objList.Marks,
                        objList.Term,
                        objList.Attendance
                    );
                }

                // A null ReportCardResultList throws after the summary table is already filled.
                // Nothing is sent, because execution comes later.
                foreach (ReportCardResultDetailsList objList2 in objSaveRankBO.ReportCardResultList)
                {
                    dt1.Rows.Add(
                     objList2.BranchId,
                     objList2.ClassId,
                     objList2.SectionId,
                     objList2.SubjectId,
                     objList2.ExamId,
                     objList2.StudentId,
                     objList2.MarksObtain,
                     objList2.Term
                    );
                }

                SpParameters SpParams = new SpParameters(RdbmsType.SqlServer);
                // Two structured parameters go in one execution, so summary and detail rows reach
                // the procedure together.
                SpParams.AddSQL("@ReportCardResult", SqlDbType.Structured, dt, ParameterDirection.Input);
                SpParams.AddSQL("@ReportCardResultDetails", SqlDbType.Structured, dt1, ParameterDirection.Input);
                SpParams.Add("@CreatedBy", DbType.Int32, objSaveRankBO.CreatedBy, ParameterDirection.Input);
                SpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                SpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Code and message come from this single execution covering both tables.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.AL_SaveReportCardResult", SpParams);
                string responseCode = Convert.ToString(SpParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParams.GetOutputParamValue("@Rmessage"));

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                objRes.responseObject = null;
            }
            catch (Exception Ex)
            {
                // Any failure in building either table or in running the procedure returns code
                // "0" with the exception message and RecordCount 0.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Ex.Message;
            }

            // Returns the same response object created at the start, whether it was filled from
            // the procedure outputs or by the catch.
            return objRes;

        }
    }
}
