/*
 * Wraps five SQL Server stored procedures for hostel student entries, staff room assignments and
 * room occupant lookups, each exposed as a method on one lazily created shared instance. Every
 * method reads the connection string from the application-level "Setting" hashtable and builds an
 * SpParameters list that ends with @Rcode and @Rmessage output parameters. It then runs the
 * procedure through CommandExecutor into a DataSet and maps the rows of its first table into
 * business objects. Any exception inside a method is caught and turned into a response with code
 * "0" and the exception message, instead of being thrown to the caller. Each call that reaches
 * result mapping also replaces a list property on the shared instance with the list it builds.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Hostel.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Hostel.API
{
    /// <summary>
    /// Reached through _getInstance; its only instance state is the two list properties, and each
    /// call rewrites one of them.
    /// </summary>
    public class HostelStudentEntryIn
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read.
        /// </summary>
        private static HostelStudentEntryIn hostelStudentEntryIn;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access
        /// in the AppDomain.
        /// </summary>
        public static HostelStudentEntryIn _getInstance
        {
            get
            {
                if (hostelStudentEntryIn == null)
                {
                    hostelStudentEntryIn = new HostelStudentEntryIn();
                }
                return hostelStudentEntryIn;
            }
        }
        /// <summary>
        /// Every method except GetInOutListOfParticularStudent sets this to a new list before
        /// mapping rows. It therefore holds the result of the most recent such call on the shared
        /// instance, and it is left empty when that call returned zero rows.
        /// </summary>
        public List<HostelStudentEntryInBO> objHostelStudentEntryInBOList { get; set; }
        /// <summary>
        /// Only GetInOutListOfParticularStudent fills this property, and it replaces the list on
        /// every call in the same way.
        /// </summary>
        public List<StudentInOutList> StudentInOutList { get; set; }

        /// <summary>
        /// Passes the branch, action, date range, status, student, date and creator to
        /// Sp_HostelStudentEntryInOut. Each returned row becomes a HostelStudentEntryInBO with
        /// student, class, room and branch details. FromDate, ToDate and Date are sent as given,
        /// without the dd-MM-yyyy conversion that the other date-taking methods apply.
        /// </summary>
        public ResponseHostelStudentEntryInBO AddUpdateGetHostelStudentEntryIn(HostelStudentEntryInBO objHostelStudentEntryInBO)
        {
            ResponseHostelStudentEntryInBO objResponse = new ResponseHostelStudentEntryInBO();
            try
            {
                // Needs a live HttpContext and an application-level "Setting" Hashtable. Without
                // either, a NullReferenceException is raised here and is reported through the
                // catch block with code "0".
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                // Name given to the first result table in the DataSet; the mapping below reads
                // that table by index 0, not by this name.
                string[] strTableName = new string[] { "HostelStudentEntry" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objHostelStudentEntryInBO.BranchId, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objHostelStudentEntryInBO.Action, ParameterDirection.Input);
                sp.Add("@FromDate", DbType.String, objHostelStudentEntryInBO.FromDate, ParameterDirection.Input);
                sp.Add("@ToDate", DbType.String, objHostelStudentEntryInBO.ToDate, ParameterDirection.Input);
                // The comparison ignores case, so "Save" and "SAVE" both match. A null Action
                // makes ToLower throw, and the call ends with code "0".
                if (objHostelStudentEntryInBO.Action.ToLower() == "save" || objHostelStudentEntryInBO.Action.ToLower() == "update")
                {
                    sp.Add("@EntryStatus", DbType.String, objHostelStudentEntryInBO.EntryStatus, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, objHostelStudentEntryInBO.StudentId, ParameterDirection.Input);
                    sp.Add("@Date", DbType.String, objHostelStudentEntryInBO.Date, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@EntryStatus", DbType.String, objHostelStudentEntryInBO.EntryStatus, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, objHostelStudentEntryInBO.StudentId, ParameterDirection.Input);
                    sp.Add("@Date", DbType.String, objHostelStudentEntryInBO.Date, ParameterDirection.Input);
                }
                sp.Add("@CreatedBy", DbType.String, objHostelStudentEntryInBO.CreatedBy, ParameterDirection.Input);

                // The procedure fills these output parameters with its status code and message.
                // Both are read back after execution and copied into the response unchanged.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Sends the caller's address, as returned by CommonMethods.GetIPAddress, along
                // with the entry.
                sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Runs the procedure and fills objDs. The output parameter values can only be read
                // from sp after this call returns.
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "Sp_HostelStudentEntryInOut", objDs, strTableName, sp);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode can be empty rather than null.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<HostelStudentEntryInBO> objHostelStudentEntryInBOList = new List<HostelStudentEntryInBO>();
                // Published on the shared instance before any rows are added, so the property and
                // responseObject end up referring to the same list object.
                this.objHostelStudentEntryInBOList = objHostelStudentEntryInBOList;
                if (objDs != null)
                {
                    // A zero-row result is not treated as an error. The response keeps the
                    // procedure's code and message, with RecordCount 0 and no responseObject set.
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {
                            // Convert.ToInt32 on a DBNull StudentId, GenderId or BranchId throws
                            // InvalidCastException, which aborts the whole mapping and returns
                            // code "0". A DBNull in any string column becomes an empty string
                            // instead.
                            objHostelStudentEntryInBOList.Add(new HostelStudentEntryInBO()
                            {                              
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                EntryStatus = Convert.ToString(dr["EntryStatus"]),                               
                                Date = Convert.ToString(dr["Date"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                DisplayBranchName= Convert.ToString(dr["DisplayBranchName"]),
                            });
                        }
                        objResponse.responseObject = objHostelStudentEntryInBOList;
                        objResponse.responseCode = responseCode;
                        // The count is taken from the table, so it always equals the number of
                        // objects in the list; for example, 12 rows give 12 entries and
                        // RecordCount 12.
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" marks a failure raised here or in the data layer, and ex.Message is
                // passed on as the response message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Looks up entries through [examptc].[Sp_HostelStudentEntryInOutForGalbelia] by branch, by
        /// staff and by an optional date range. The rows are mapped with hostel number and name in
        /// place of building, block and room.
        /// </summary>
        public ResponseHostelStudentEntryInBO GetHostelStudentEntryInForGalbelia(HostelStudentEntryInBO objHostelStudentEntryInBO)
        {
            ResponseHostelStudentEntryInBO objResponse = new ResponseHostelStudentEntryInBO();
            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "HostelStudentEntry" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objHostelStudentEntryInBO.BranchId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objHostelStudentEntryInBO.StaffId, ParameterDirection.Input);

                // A null or empty FromDate sends DBNull. Otherwise the text must match dd-MM-yyyy
                // exactly and is re-emitted as yyyy-MM-dd, so day 05 and month 03 come out as
                // yyyy-03-05. Any other shape, for example slashes instead of dashes, makes
                // ParseExact throw a FormatException, and the call returns code "0".
                if (!string.IsNullOrEmpty(objHostelStudentEntryInBO.FromDate))
                {
                    var parsedDate = DateTime.ParseExact(objHostelStudentEntryInBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                    sp.Add("@FromDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                
                else
                {
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // ToDate follows the same rule. The two bounds are checked independently, so
                // either one can go as DBNull while the other is set.
                if (!string.IsNullOrEmpty(objHostelStudentEntryInBO.ToDate))
                {
                    var parsedDate = DateTime.ParseExact(objHostelStudentEntryInBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                    sp.Add("@ToDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The schema-qualified name is passed exactly as written. This procedure receives
                // no @Action, @CreatedBy or @ipAddress parameters.
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[Sp_HostelStudentEntryInOutForGalbelia]", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<HostelStudentEntryInBO> objHostelStudentEntryInBOList = new List<HostelStudentEntryInBO>();
                this.objHostelStudentEntryInBOList = objHostelStudentEntryInBOList;
                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {
                            // This mapping reads HostelName but not BuildingName, BlockName or
                            // RoomNo, so those three properties are left unset on these objects.
                            objHostelStudentEntryInBOList.Add(new HostelStudentEntryInBO()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                EntryStatus = Convert.ToString(dr["EntryStatus"]),
                                Date = Convert.ToString(dr["Date"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                HostelName = Convert.ToString(dr["HostelName"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                            });
                        }
                        objResponse.responseObject = objHostelStudentEntryInBOList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends an action with branch, staff, room and creator to
        /// Examptc.Proc_addUpdateStaffRoomAssignment. Each returned row is mapped as a
        /// staff-to-room pairing together with the room's StdCount.
        /// </summary>
        public ResponseHostelStudentEntryInBO AddUpdateStaffRoomAssignment(HostelStudentEntryInBO objHostelStudentEntryInBO)
        {
            ResponseHostelStudentEntryInBO objResponse = new ResponseHostelStudentEntryInBO();
            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "HostelStudentEntry" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objHostelStudentEntryInBO.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objHostelStudentEntryInBO.BranchId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objHostelStudentEntryInBO.StaffId, ParameterDirection.Input);
                sp.Add("@RoomId", DbType.Int32, objHostelStudentEntryInBO.RoomId, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objHostelStudentEntryInBO.CreatedBy, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCom.ExecuteDataSet(CommandType.StoredProcedure, "Examptc.Proc_addUpdateStaffRoomAssignment", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<HostelStudentEntryInBO> objHostelStudentEntryInBOList = new List<HostelStudentEntryInBO>();
                this.objHostelStudentEntryInBOList = objHostelStudentEntryInBOList;
                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {
                            // Only staff and room fields are set on these objects, and student
                            // fields stay unset. A DBNull in StaffId, RoomId or StdCount fails the
                            // whole call with code "0".
                            objHostelStudentEntryInBOList.Add(new HostelStudentEntryInBO()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StdCount = Convert.ToInt32(dr["StdCount"])
                            });
                        }
                        objResponse.responseObject = objHostelStudentEntryInBOList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Fetches the students of one room through Examptc.GetStudentsByHostelNo_Galbelia, using
        /// only Action and RoomId; no branch or dates are sent.
        /// </summary>
        public ResponseHostelStudentEntryInBO GetHostelStudentByRoomIdForGalbelia(HostelStudentEntryInBO objHostelStudentEntryInBO)
        {
            ResponseHostelStudentEntryInBO objResponse = new ResponseHostelStudentEntryInBO();
            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "HostelStudentEntry" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objHostelStudentEntryInBO.Action, ParameterDirection.Input);
                sp.Add("@RoomId", DbType.Int32, objHostelStudentEntryInBO.RoomId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCom.ExecuteDataSet(CommandType.StoredProcedure, "Examptc.GetStudentsByHostelNo_Galbelia", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<HostelStudentEntryInBO> objHostelStudentEntryInBOList = new List<HostelStudentEntryInBO>();
                this.objHostelStudentEntryInBOList = objHostelStudentEntryInBOList;
                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {
                            // This is the only mapping here that reads MotherName. StudentId is
                            // the only column converted to int, so it is the one column whose
                            // DBNull fails the call.
                            objHostelStudentEntryInBOList.Add(new HostelStudentEntryInBO()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"])
                            });
                        }
                        objResponse.responseObject = objHostelStudentEntryInBOList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = objDs.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns one student's in/out history between optional dates, wrapped in ResponseClass
        /// rather than the response object the other methods use. The dates follow the same
        /// dd-MM-yyyy to yyyy-MM-dd rule as GetHostelStudentEntryInForGalbelia.
        /// </summary>
        public ResponseClass<StudentInOutList> GetInOutListOfParticularStudent(HostelStudentEntryInBO objHostelStudentEntryInBO)
        {

            try
            {
                var Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)Settings["ConnectionString"];
                Hashtable objHash = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet objDs = new DataSet();

                string[] strTableName = new string[] { "HostelStudentEntry" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objHostelStudentEntryInBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objHostelStudentEntryInBO.StudentId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objHostelStudentEntryInBO.FromDate))
                {
                    var parsedDate = DateTime.ParseExact(objHostelStudentEntryInBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                    sp.Add("@FromDate", DbType.String, formattedDate, ParameterDirection.Input);
                }

                else
                {
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objHostelStudentEntryInBO.ToDate))
                {
                    var parsedDate = DateTime.ParseExact(objHostelStudentEntryInBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    string formattedDate = parsedDate.ToString("yyyy-MM-dd");
                    sp.Add("@ToDate", DbType.String, formattedDate, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCom.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetInOutListOfParticularStudent]", objDs, strTableName, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<StudentInOutList> lstStudentInOutList = new List<StudentInOutList>();
                // Replaces the shared StudentInOutList property and leaves
                // objHostelStudentEntryInBOList untouched.
                StudentInOutList = lstStudentInOutList;
                // Both checks share one condition, so an empty table falls through to the return
                // after this block.
                if (objDs != null && objDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDs.Tables[0].Rows)
                    {
                        lstStudentInOutList.Add(new StudentInOutList()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            Date = Convert.ToString(dr["Date"]),
                            Status = Convert.ToString(dr["Status"]),
                        });
                    }
                    // The constructor takes message, code, count and list in that order, the same
                    // order used by the two returns below.
                    return new ResponseClass<StudentInOutList>(responseMessage, responseCode, objDs.Tables[0].Rows.Count, lstStudentInOutList);
                }
                // Zero rows still return the procedure's code and message, but with count 0 and a
                // null list rather than an empty one, so callers must null-check the list.
                return new ResponseClass<StudentInOutList>(responseMessage, responseCode, objDs.Tables[0].Rows.Count, null);
            }
            catch (Exception ex)
            {
                // On failure the response has code "0", count 0, a null list and the exception
                // text as its message.
                return new ResponseClass<StudentInOutList>(ex.Message, "0", 0, null);
            }
        }
    }
}
