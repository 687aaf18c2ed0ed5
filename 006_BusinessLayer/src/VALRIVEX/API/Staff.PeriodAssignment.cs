/*
 * Runs staff-side operations for class-subject and period assignment, account deletion and several
 * lookup lists, each through a single stored procedure call on the connection string held in the
 * application's Setting table. Every method builds an SpParameters set from fields of the incoming
 * BO.Staff, adds the @Rcode and @Rmessage output parameters, runs the procedure through a new
 * CommandExecutor, and copies those two outputs into a ResponseStaff. Read methods turn rows of
 * the returned DataSet into new BO.Staff objects placed in responseObject. Write methods use
 * ExecuteDBQuery and return no rows. Any exception becomes a response with code "0", the exception
 * message and a null object instead of being rethrown.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Diagnostics;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        #region "DELETE STAFF FOR GREETING APP"

        public ResponseStaff DeleteStaffForGreetingApp(BO.Staff objStaff)
        {
            // Declared outside the try so the success path can fill it after the procedure has
            // run; the catch builds its own response.
            ResponseStaff objResponse = null;
            try
            {

               
                Hashtable htParams = new Hashtable();
                // The connection string comes from the Hashtable stored under the application key
                // Setting. If that Setting entry is absent, indexing into it throws, and the catch
                // below returns code "0".
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                if (objStaff.Action.ToLower() == "delete_account")
                {
                    objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                    objParams.Add("@Password", DbType.String, objStaff.Password, ParameterDirection.Input);
                    objParams.Add("@DeleteAccountForGreetingApp", DbType.String, objStaff.DeleteAccountForGreetingApp, ParameterDirection.Input);
                }

                // The IP address returned by CommonMethods.GetIPAddress is sent for every action,
                // not only delete_account.
                objParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters start at 0 and an empty string. After the call they hold
                // whatever the procedure set, and Convert.ToString turns a null or DBNull value
                // into an empty string.
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery is used because no rows are read back; the result travels only
                // through @Rcode and @Rmessage.
                CE.ExecuteDBQuery(CommandType.StoredProcedure, "SP_DeleteStaffForGreetingApp", objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseStaff();
                // The procedure's code is passed on as text with no check here, so the caller must
                // read its meaning from the procedure's values.
                objResponse.responseCode = ResponseCode;
                objResponse.responseMessage = ResponseMessage;
            }
            catch (Exception ex)
            {
                // Any failure, from building parameters to the database call, yields code "0", the
                // exception's message and a null responseObject.
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        #endregion

        #region "GET STAFFWISE CLASS SUBJECT LIST"

        public ResponseStaff GetStaffwiseClassSubjectList(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // ExecuteDataSet fills ds in place and also sets the output parameters, so the
                // outputs are read only after this call returns.
                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffwiseSubjectClassList", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one table comes back. Zero or several
                    // tables leave the list empty, while the procedure's own code and message are
                    // still returned.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ClassName is read from the ClassMasterName column and
                            // ClassSubjectName from SubjectName. A DBNull in the id column makes
                            // Convert.ToInt32 throw, which ends in the catch with code "0" and no
                            // rows.
                            objStaffList.Add(new BO.Staff()
                            {
                                StaffClassSubjectAssignmentId = Convert.ToInt32(dr["StaffClassSubjectAssignmentId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassSubjectName = Convert.ToString(dr["SubjectName"])
                            });

                        }
                    }

                }

                // responseObject is the list even when it is empty, so a call with no rows gives
                // an empty list rather than null; null comes only from the catch.
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "ASSIGN/UNASSIGN CLASS SUBJECT TO STAFF"

        public ResponseStaff AssignUnAsignClassSubjectToStaff(BO.Staff objStaff)
        {
            ResponseStaff objResponse = null;
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffClassSubjectAssignment" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // A null ClassSubjectAssignIdList is replaced by an empty string, so
                // @SubjectIdList always carries a value. The list travels as one string and is not
                // parsed here.
                objParams.Add("@SubjectIdList", DbType.String, (objStaff.ClassSubjectAssignIdList == null ? "" : objStaff.ClassSubjectAssignIdList), ParameterDirection.Input);
                objParams.Add("@StaffClassSubjectAssignmentId", DbType.Int32, objStaff.StaffClassSubjectAssignmentId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                CE.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignClassSubjectToStaff", objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseStaff();
                objResponse.responseCode = ResponseCode;
                objResponse.responseMessage = ResponseMessage;
                // Only the code and message are reported; no rows are read, because ExecuteDBQuery
                // is used.
                objResponse.responseObject = null;

            }
            catch (Exception ex)
            {
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        #endregion


        #region "GET STAFF CATEGORY LIST"

        public ResponseStaff GetStaffCategoryList(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@CategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // No action or staff id goes with this call; the category id is passed exactly as
                // given, including 0.
                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffCategoryList", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "GET PERIOD LIST FOR ASSIGN"
        /// <summary>
        /// Public list of StaffPeriodDayIdList entries on the partial class. Inside
        /// GetPeriodListForAssign a local of the same name hides it, so that method reads and fills
        /// the local, not this property.
        /// </summary>
        public List<BO.StaffPeriodDayIdList> objStaffPeriodDayIdList { get; set; }
        public ResponseStaff GetPeriodListForAssign(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster", "StaffPeriodDayList" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@StaffMasterId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetPeriodListForAssign", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // Filled from the second table before any period object is built, so it is
                // complete when attached below.
                List<BO.StaffPeriodDayIdList> objStaffPeriodDayIdList = new List<BO.StaffPeriodDayIdList>();
                if (ds != null)
                {
                    // Both tables are indexed directly, so a data set with no tables throws and
                    // ends in the catch with code "0". When the first table is empty, the second
                    // is never read and the response holds an empty list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Day rows are read only when present. With none, every period gets an
                        // empty DayIdList rather than null.
                        if(ds.Tables[1].Rows.Count>0)
                        {
                            foreach (DataRow drdy in ds.Tables[1].Rows)
                            {
                                // Each day entry keeps its own TeacherTimeTableId. No matching
                                // against a period's TeacherTimeTableId happens here, so every
                                // period receives all entries.
                                objStaffPeriodDayIdList.Add(new BO.StaffPeriodDayIdList()
                                {
                                    DayCode  = Convert.ToInt32(drdy["DayCode"]),
                                    DayName  = Convert.ToString(drdy["DayName"]),
                                    TeacherTimeTableId = Convert.ToInt32(drdy["TeacherTimeTableId"])
                                });
                            }
                        }
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId is read from the BranchMasterId column. Every id column
                            // goes through Convert.ToInt32, so a NULL in any of them throws, and
                            // the whole call returns code "0" with no rows.
                            objStaffList.Add(new BO.Staff()
                            {
                                TeacherTimeTableId = Convert.ToInt32(dr["TeacherTimeTableId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                PeriodId = Convert.ToInt32(dr["PeriodId"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassSectionId = Convert.ToInt32(dr["ClassSectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                DayIdList = objStaffPeriodDayIdList
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "GET CLASS FOR ASSIGN PERIOD"

        public ResponseStaff GetClassForAssignPeriod(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, "CLASS", ParameterDirection.Input);
                objParams.Add("@CommonId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetClassSectionSubjectToAssignPeriod", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "GET SECTION FOR ASSIGN PERIOD"

        public ResponseStaff GetSectionForAssignPeriod(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, "SECTION", ParameterDirection.Input);
                objParams.Add("@CommonId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetClassSectionSubjectToAssignPeriod", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                ClassSectionId = Convert.ToInt32(dr["ClassSectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "GET SUBJECT FOR ASSIGN PERIOD"

        public ResponseStaff GetSubjectForAssignPeriod(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, "SUBJECT", ParameterDirection.Input);
                objParams.Add("@CommonId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetClassSectionSubjectToAssignPeriod", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "ASSIGN PERIOD TO STAFF"

        /// <summary>
        /// Saves each entry of AssignPeriodStaffList with its own SP_AssignPeriodToStaff call, in
        /// list order, and collects the names of periods whose call returned code "0". The calls
        /// are independent: a rejected period does not stop the rest. No rollback is done here, so
        /// periods saved before an exception stay saved. With no rejections the response is code
        /// "1" and Success; otherwise it is code "0" and a message naming the rejected periods.
        /// </summary>
        public ResponseStaff AssignPeriodToStaff(BO.Staff objStaff)
        {
            ResponseStaff objResponse = null;
            try
            {
                // Collects rejected period names, each with a leading comma. For example,
                // rejections of P2 and then P5 give ",P2,P5".
                string sPeriod = "";
                Hashtable htParams = new Hashtable();
                // The connection string is read once outside the loop, while a new CommandExecutor
                // and a new parameter set are made for each period.
                string strcon = (string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]));
                // A null AssignPeriodStaffList throws here, and the catch returns code "0". An
                // empty list makes no database call and returns success with an empty PeriodList.
                foreach (var objPeriod in objStaff.AssignPeriodStaffList)
                {
                    CommandExecutor CE = new CommandExecutor(strcon, true);
                    DataSet ds = new DataSet();
                    string[] strDbSchemaTableUsedInStoreProcedure = { "TeacherTimeTable" };

                    // The day table is rebuilt from objStaff.DayIdList for every period, so each
                    // period is sent the same days. Columns added by name alone are string-typed.
                    // SQL Server matches a table-valued parameter to its table type by column
                    // position, so DayCode must stay first and TeacherTimeTableId second.
                    DataTable dtDayIdList = new DataTable();
                    dtDayIdList.Columns.Add("DayCode");
                    dtDayIdList.Columns.Add("TeacherTimeTableId");
                    // A null DayIdList throws here on the first period, before any database call
                    // is made.
                    foreach (var objDay in objStaff.DayIdList)
                    {
                        dtDayIdList.Rows.Add(objDay.DayCode,objDay.TeacherTimeTableId);
                    }

                        SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                    // Sent as InputOutput: the period's existing TeacherTimeTableId goes in, and
                    // the procedure's value is read back into id after the call.
                    objParams.Add("@TeacherTimeTableId", DbType.Int32, objPeriod.TeacherTimeTableId, ParameterDirection.InputOutput);
                    // AddSQL is used instead of Add because Structured exists only in SqlDbType,
                    // with no DbType counterpart. It carries dtDayIdList as a table-valued
                    // parameter.
                    objParams.AddSQL("@TeacherDayIdList", SqlDbType.Structured, dtDayIdList, ParameterDirection.Input);
                    objParams.Add("@PeriodId", DbType.Int32, objPeriod.PeriodId, ParameterDirection.Input);
                    objParams.Add("@ClassSubjectId", DbType.Int32, objPeriod.ClassSubjectId, ParameterDirection.Input);
                    objParams.Add("@ClassSectionId", DbType.Int32, objPeriod.ClassSectionId, ParameterDirection.Input);
                    objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                    // StaffId and InsertedUserID come from the outer objStaff, so every period in
                    // the batch is recorded for the same staff member and user.
                    objParams.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                    objParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    CE.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignPeriodToStaff", objParams);

                    string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                    string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                    string id = Convert.ToString(objParams.GetOutputParamValue("@TeacherTimeTableId"));

                    // Code "0" from the procedure marks a rejected period. Any other value counts
                    // as saved, so only "0" adds the name.
                    if (ResponseCode == "0")
                    {
                        sPeriod += "," + objPeriod.PeriodName;
                    }



                }
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // PeriodList takes the string as it is now, leading comma included. The Substring
                // below changes only the local variable, after this object was built.
                objStaffList.Add(new BO.Staff()
                {
                    PeriodList = Convert.ToString(sPeriod)
                });
                objResponse = new ResponseStaff();
                // An empty accumulator means no period returned "0".
                if (sPeriod=="")
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Success";
                    objResponse.responseObject = objStaffList;
                    return objResponse;
                }
                else
                {
                    // Drops the leading comma, so ",P2,P5" becomes "P2,P5" in the message text.
                    sPeriod = sPeriod.Substring(1);
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Same class,Same section and same subject can not possible in " + sPeriod;
                    objResponse.responseObject = objStaffList;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // An exception in the middle of the loop lands here with code "0". The names
                // collected so far are dropped, and responseObject is null.
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }




        #endregion

        #region "GET STAFF ALLOTED PERIOD LIST"

        /// <summary>
        /// Lists the periods set for one class in one branch from SP_GetClasswisePeriodList. It
        /// keeps only display text (staff, period, section, subject and PeriodTime) and no ids.
        /// </summary>
        public ResponseStaff GetClasswisePeriodList(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objParams.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetClasswisePeriodList", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // Every field here goes through Convert.ToString, which turns a NULL
                        // column into an empty string, so this mapping does not throw on missing
                        // values.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                StaffName = Convert.ToString(dr["StaffName"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                PeriodTime = Convert.ToString(dr["PeriodTime"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }

        /// <summary>
        /// Lists one staff member's periods from SP_GetStaffwisePeriodList. Each row gives the
        /// period id and name, class, section, class subject id, subject name and StaffPeriodTime.
        /// </summary>
        public ResponseStaff GetStaffwisePeriodList(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffwisePeriodList", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // PeriodId and ClassSubjectId pass through Convert.ToInt32, so a NULL
                            // in either throws and the call returns code "0" with no list.
                            objStaffList.Add(new BO.Staff()
                            {
                                PeriodId = Convert.ToInt32(dr["PeriodId"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StaffPeriodTime = Convert.ToString(dr["StaffPeriodTime"])
                            });

                        }
                    }

                }

                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }



        #endregion

        #region "GET STAFF APP ACCESS TYPE"

        /// <summary>
        /// Reads the app access entries for one staff member through SP_GetStaffAppAccessType.
        /// AppAccessName comes from the AppAccess column, and a NULL AppAccessID makes
        /// Convert.ToInt32 throw into the catch.
        /// </summary>
        public ResponseStaff GetStaffAppAccessType(BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])), true);
                DataSet ds = new DataSet();
                string[] strDbSchemaTableUsedInStoreProcedure = { "StaffMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                objParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                CE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAppAccessType", ds, strDbSchemaTableUsedInStoreProcedure, objParams);

                string ResponseCode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));


                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BO.Staff()
                            {
                                UserName = Convert.ToString(dr["UserName"]),
                                AppAccessName = Convert.ToString(dr["AppAccess"]),
                                AppAccessID = Convert.ToInt32(dr["AppAccessID"])
                            });

                        }
                    }

                }

                // As with the other reads, the procedure's code and message are passed on with the
                // list, and an empty list is returned when the single table has no rows.
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStaffList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStaff objResponse = new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return objResponse;
            }
        }


        #endregion
    }
}
