/*
 * Wraps a set of stored procedures for the mobile app: sessions, fee balances, meeting agendas and
 * staff follow-up work, homework edits and concessions. Each public method builds its own
 * `CommandExecutor` from the application's connection string, passes the fields of the incoming BO
 * as input parameters, and reads the procedure's `@Rcode` and `@Rmessage` output parameters. Where
 * a result set is returned, rows of its first table are copied into a list of BOs inside a
 * `ResponseClass`. The methods share no state and can be called in any order. Every exception is
 * caught and reported as response code "0" with the exception message, so callers must inspect
 * `responseCode` rather than expect a throw.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.CommonClass;
using System.Data;
using System.Web;
using dal;
using System.Collections;
using BusinessLayer.Advertisements.BO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {

        #region  App Short

        /// <summary>
        /// Returns the sessions known for one branch as a list of `SessionByBranch` objects, each
        /// holding only the `Session` text. The input object is used only for its `BranchId`. An
        /// empty result gives an empty list, not null.
        /// </summary>
        public ResponseClass<SessionByBranch> GetSessionByBranch(SessionByBranch objSessionByBranch)
        {
            ResponseClass<SessionByBranch> objMeathod = new ResponseClass<SessionByBranch>();
            try
            {
                Hashtable alist = new Hashtable();
                // The connection string comes from the "Setting" hashtable stored in application
                // state. Outside a web request `HttpContext.Current` is null, so this line throws,
                // and the catch below reports it as code "0".
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Session" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                _spParams.Add("@BranchId", DbType.Int32, objSessionByBranch.BranchId, ParameterDirection.Input);
                // `@Rcode` and `@Rmessage` are output parameters the procedure fills in; their
                // starting values of 0 and the empty string are only the values sent in.
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchSession]", Ds, tablenames, _spParams);
                // `Convert.ToString` turns the Int16 code into text such as "1". A null or DBNull
                // output comes back as an empty string rather than null.
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<SessionByBranch> objSessionList = new List<SessionByBranch>();
                // `Tables[0]` is read before its row count is checked. If the call produced no
                // table at all, the index throws and the catch turns the failure into code "0".
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        SessionByBranch Objlist = new SessionByBranch();
                        // Only the `Session` column is copied; `Convert.ToString` maps a DBNull
                        // session to an empty string.
                        Objlist.Session = Convert.ToString(dr["Session"]);
                        objSessionList.Add(Objlist);
                    }
                }
                objMeathod.responseCode = Rcode;
                objMeathod.responseMessage = Rmessage;
                // `recordCount` is fixed at 0 here whatever the row count, so callers of this
                // method get the number of sessions from the length of `responseObject`.
                objMeathod.recordCount = 0;
                objMeathod.responseObject = objSessionList;
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // The procedure's code, which may already be stored above, is overwritten with
                // "0". The message becomes the exception text. Any list built so far is not
                // attached, and `recordCount` is left as it was.
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;

            }
            return objMeathod;
        }


        /// <summary>
        /// Runs `Fee.FeeBalanceClassWiseForApp` with the branch, school, class, section, status,
        /// staff, month-order range, action and amount filters. Each returned row is mapped to a
        /// `FeeBalanceAppList` with student identity, contact and balance and paid amounts.
        /// `recordCount` stays 0 for this method.
        /// </summary>
        public ResponseClass<FeeBalanceAppList> GetFeeBalanceClassWiseForApp(FeeBalanceBO objFeeBalanceBO)
        {
            ResponseClass<FeeBalanceAppList> objMeathod = new ResponseClass<FeeBalanceAppList>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Fee Balance" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                // All filter values are forwarded unchanged; nothing here checks that
                // `MonthOrderFrom` is not greater than `MonthOrderTo`. How `Action` and `Amount`
                // narrow the rows is left to the procedure.
                _spParams.Add("@BranchId", DbType.Int32, objFeeBalanceBO.BranchId, ParameterDirection.Input);
                _spParams.Add("@SchoolId", DbType.Int32, objFeeBalanceBO.SchoolId, ParameterDirection.Input);
                _spParams.Add("@ClassId", DbType.Int32, objFeeBalanceBO.ClassId, ParameterDirection.Input);
                _spParams.Add("@SecId", DbType.Int32, objFeeBalanceBO.SecId, ParameterDirection.Input);
                _spParams.Add("@Status", DbType.Int32, objFeeBalanceBO.Status, ParameterDirection.Input);
                _spParams.Add("@StaffId", DbType.Int32, objFeeBalanceBO.StaffId, ParameterDirection.Input);
                _spParams.Add("@MonthOrderFrom", DbType.Int32, objFeeBalanceBO.MonthOrderFrom, ParameterDirection.Input);
                _spParams.Add("@MonthOrderTo", DbType.Int32, objFeeBalanceBO.MonthOrderTo, ParameterDirection.Input);
                _spParams.Add("@Action", DbType.String, objFeeBalanceBO.Action, ParameterDirection.Input);
                _spParams.Add("@Amount", DbType.Int32, objFeeBalanceBO.Amount, ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceClassWiseForApp", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<FeeBalanceAppList> objList = new List<FeeBalanceAppList>();
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        FeeBalanceAppList objStudent = new FeeBalanceAppList();
                        // The DBNull test maps a missing `StudentId` to 0. Without it,
                        // `Convert.ToInt32(DBNull.Value)` would throw `InvalidCastException` and
                        // the whole call would fall into the catch.
                        objStudent.StudentId = Convert.ToInt32(dr["StudentId"] == DBNull.Value ? 0 : dr["StudentId"]);
                        objStudent.AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]);
                        objStudent.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudent.FatherName = Convert.ToString(dr["FatherName"]);
                        objStudent.Class = Convert.ToString(dr["Class"]);
                        objStudent.Section = Convert.ToString(dr["Section"]);
                        // The phone number is read from the `MobileNo1` column; a rename of that
                        // column in the procedure would make this line throw.
                        objStudent.MobileNo = Convert.ToString(dr["MobileNo1"]);
                        // If the column holds a decimal, `Convert.ToInt32` rounds to the nearest
                        // integer with ties to even. For example, 1250.5 becomes 1250 and 1251.5
                        // becomes 1252, so fractional amounts are not kept.
                        objStudent.BalanceAmt = Convert.ToInt32(dr["BalanceAmt"] == DBNull.Value ? 0 : dr["BalanceAmt"]);
                        objStudent.PaidAmt = Convert.ToInt32(dr["PaidAmt"] == DBNull.Value ? 0 : dr["PaidAmt"]);
                        objList.Add(objStudent);
                    }
                }
                objMeathod.responseCode = Rcode;
                objMeathod.responseMessage = Rmessage;
                // As in the session method, the row count is not copied into `recordCount`; the
                // list length is the count.
                objMeathod.recordCount = 0;
                objMeathod.responseObject = objList;
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // Any failure, including a missing column or a value too large for Int32, ends
                // here with code "0" and the exception message.
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;

            }
            return objMeathod;
        }

        public ResponseClass<FeeBalanceAppList> GetFeeBalanceCommonForApp(FeeBalanceBO objFeeBalanceBO)
        {
            ResponseClass<FeeBalanceAppList> objMeathod = new ResponseClass<FeeBalanceAppList>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Fee Balance" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                _spParams.Add("@BranchId", DbType.Int32, objFeeBalanceBO.BranchId, ParameterDirection.Input);
                _spParams.Add("@SchoolId", DbType.Int32, objFeeBalanceBO.SchoolId, ParameterDirection.Input);
                _spParams.Add("@ClassId", DbType.Int32, objFeeBalanceBO.ClassId, ParameterDirection.Input);
                // The parameter set matches the class-wise call except that `@StaffId` is absent.
                // The procedure receives the same filters otherwise, with `@Status` added before
                // `@SecId` here.
                _spParams.Add("@Status", DbType.Int32, objFeeBalanceBO.Status, ParameterDirection.Input);
                _spParams.Add("@SecId", DbType.Int32, objFeeBalanceBO.SecId, ParameterDirection.Input);
                _spParams.Add("@MonthOrderFrom", DbType.Int32, objFeeBalanceBO.MonthOrderFrom, ParameterDirection.Input);
                _spParams.Add("@MonthOrderTo", DbType.Int32, objFeeBalanceBO.MonthOrderTo, ParameterDirection.Input);
                _spParams.Add("@Action", DbType.String, objFeeBalanceBO.Action, ParameterDirection.Input);
                _spParams.Add("@Amount", DbType.Int32, objFeeBalanceBO.Amount, ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeBalanceCommon", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<FeeBalanceAppList> objList = new List<FeeBalanceAppList>();
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        FeeBalanceAppList objStudent = new FeeBalanceAppList();
                        objStudent.StudentId = Convert.ToInt32(dr["StudentId"] == DBNull.Value ? 0 : dr["StudentId"]);
                        objStudent.AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]);
                        objStudent.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudent.FatherName = Convert.ToString(dr["FatherName"]);
                        objStudent.Class = Convert.ToString(dr["Class"]);
                        objStudent.Section = Convert.ToString(dr["Section"]);
                        objStudent.MobileNo = Convert.ToString(dr["MobileNo1"]);
                        objStudent.BalanceAmt = Convert.ToInt32(dr["BalanceAmt"] == DBNull.Value ? 0 : dr["BalanceAmt"]);
                        // The paid amount comes from the `TotalPaid` column here, not `PaidAmt` as
                        // in the class-wise method. A DBNull maps to 0.
                        objStudent.PaidAmt = Convert.ToInt32(dr["TotalPaid"] == DBNull.Value ? 0 : dr["TotalPaid"]);
                        objList.Add(objStudent);
                    }
                }
                objMeathod.responseCode = Rcode;
                objMeathod.responseMessage = Rmessage;
                // `recordCount` is the table's row count, read again from `Tables[0]`. For an
                // empty table this is 0 while `responseObject` is an empty list.
                objMeathod.recordCount = Ds.Tables[0].Rows.Count;
                objMeathod.responseObject = objList;
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;

            }
            return objMeathod;
        }

        /// <summary>
        /// Lists agenda items assigned to one staff member in one branch, as returned by
        /// `Sp_GetAgendaDetailByStaffIdForApp`. Unlike the fee methods, an empty result is reported
        /// as failure: code "0", "Record Not Found" and a null `responseObject`.
        /// </summary>
        public ResponseClass<MeetingAgendaListForApp> GetAgendaDetailByStaffIdForApp(MeetingAgendaListForAppBO obj)
        {
            ResponseClass<MeetingAgendaListForApp> objMeathod = new ResponseClass<MeetingAgendaListForApp>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Agenda Detail" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                // `Action` is passed first and forwarded as given; the procedure decides what each
                // value selects.
                _spParams.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                _spParams.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                _spParams.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[Sp_GetAgendaDetailByStaffIdForApp]", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<MeetingAgendaListForApp> objList = new List<MeetingAgendaListForApp>();
                if (Ds != null)
                {
                    // A table with rows keeps the procedure's own code and message. A table with
                    // no rows replaces them, so a procedure success with zero rows still reaches
                    // the caller as code "0".
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            MeetingAgendaListForApp objAgenda = new MeetingAgendaListForApp();
                            // The `AgendaId` column fills the `Id` property, so `Id` in this
                            // response is the agenda's id. `MeetingMasterId` is kept separately.
                            objAgenda.Id = Convert.ToInt32(dr["AgendaId"] == DBNull.Value ? 0 : dr["AgendaId"]);
                            objAgenda.MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"] == DBNull.Value ? 0 : dr["MeetingMasterId"]);
                            objAgenda.MeetingPurpose = Convert.ToString(dr["MeetingPurpose"]);
                            objAgenda.Agenda = Convert.ToString(dr["Agenda"]);
                            objAgenda.AgendaDescription = Convert.ToString(dr["AgendaDescription"]);
                            objAgenda.Status = Convert.ToString(dr["Status"]);
                            objAgenda.WorkingDone = Convert.ToString(dr["WorkingDone"]);
                            // If the column is a date type, `Convert.ToString` formats it with the
                            // current thread culture, so the text can differ between servers. A
                            // DBNull gives an empty string.
                            objAgenda.FollowUpDate = Convert.ToString(dr["FollowUpDate"]);
                            objList.Add(objAgenda);
                        }
                        objMeathod.responseCode = Rcode;
                        objMeathod.responseMessage = Rmessage;
                        objMeathod.recordCount = objList.Count;
                        objMeathod.responseObject = objList;
                    }
                    else
                    {
                        // The procedure's `Rcode` and `Rmessage` set above are discarded here in
                        // favour of the fixed not-found reply.
                        objMeathod.responseCode = "0";
                        objMeathod.responseMessage = "Record Not Found";
                        objMeathod.recordCount = 0;
                        objMeathod.responseObject = null;
                    }
                }
                else
                {
                    objMeathod.responseCode = "0";
                    objMeathod.responseMessage = "Record Not Found";
                    objMeathod.recordCount = 0;
                    objMeathod.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // On an exception `recordCount` and `responseObject` keep whatever the response
                // object held before, since the assignments inside the try were not reached.
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;
            }
            return objMeathod;
        }


        /// <summary>
        /// Returns the work entries recorded against one agenda item for one staff member, via
        /// `Sp_GetAgendaDetailByAgendaIdForApp`. It uses the same `MeetingFollowBOForApp` shape
        /// that `SaveUpdateWorkDetailByApp` returns, and the same not-found rule as the agenda
        /// list.
        /// </summary>
        public ResponseClass<MeetingFollowBOForApp> GetStaffWorkDetailByAgendaIdForApp(MeetingFollowBOForApp obj)
        {
            ResponseClass<MeetingFollowBOForApp> objMeathod = new ResponseClass<MeetingFollowBOForApp>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Agenda Detail" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                _spParams.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                // Only `Action`, `AgendaId` and `StaffId` are read from the request object; its
                // other fields are ignored by this call.
                _spParams.Add("@AgendaId", DbType.Int32, obj.AgendaId, ParameterDirection.Input);
                _spParams.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[Sp_GetAgendaDetailByAgendaIdForApp]", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<MeetingFollowBOForApp> objList = new List<MeetingFollowBOForApp>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            MeetingFollowBOForApp objAgenda = new MeetingFollowBOForApp();
                            objAgenda.Id = Convert.ToInt32(dr["Id"] == DBNull.Value ? 0 : dr["Id"]);
                            objAgenda.AgendaId = Convert.ToInt32(dr["AgendaId"] == DBNull.Value ? 0 : dr["AgendaId"]);
                            objAgenda.Agenda = Convert.ToString(dr["Agenda"]);
                            objAgenda.Status = Convert.ToString(dr["Status"]);
                            objAgenda.WorkingDone = Convert.ToString(dr["WorkingDone"]);
                            objAgenda.FollowUpDate = Convert.ToString(dr["FollowUpDate"]);
                            // Unlike the ids above, `BranchId` and `StaffId` have no DBNull guard.
                            // A null in either column throws `InvalidCastException`, and the catch
                            // reports code "0" with no rows returned.
                            objAgenda.BranchId = Convert.ToInt32(dr["BranchId"]);
                            objAgenda.StaffId = Convert.ToInt32(dr["StaffId"]);
                            objAgenda.StaffName = Convert.ToString(dr["StaffName"]);
                            objList.Add(objAgenda);
                        }
                        // `recordCount` equals the number of mapped entries, one per returned row.
                        objMeathod.responseCode = Rcode;
                        objMeathod.responseMessage = Rmessage;
                        objMeathod.recordCount = objList.Count;
                        objMeathod.responseObject = objList;
                    }
                    else
                    {
                        objMeathod.responseCode = "0";
                        objMeathod.responseMessage = "Record Not Found";
                        objMeathod.recordCount = 0;
                        objMeathod.responseObject = null;
                    }
                }
                else
                {
                    objMeathod.responseCode = "0";
                    objMeathod.responseMessage = "Record Not Found";
                    objMeathod.recordCount = 0;
                    objMeathod.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;
            }
            return objMeathod;
        }

        /// <summary>
        /// Inserts or updates one staff work entry on an agenda item through
        /// `SaveUpdateAgendaWorkByStaff`. It then maps the rows the procedure returns into the same
        /// shape used by `GetStaffWorkDetailByAgendaIdForApp`. The incoming `FollowUpDate` must be
        /// text in day-month-year form with dashes.
        /// </summary>
        public ResponseClass<MeetingFollowBOForApp> SaveUpdateWorkDetailByApp(MeetingFollowBOForApp obj)
        {
            ResponseClass<MeetingFollowBOForApp> objMeathod = new ResponseClass<MeetingFollowBOForApp>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Agenda Detail" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                _spParams.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                // An `Action` of "save" in any letter case sends a null `@Id`, so the procedure
                // receives no row id. Any other action passes `obj.Id` through. A null `Action`
                // throws `NullReferenceException` here, before anything reaches the database.
                if (obj.Action.ToLower() == "save")
                {
                    _spParams.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    _spParams.Add("@Id", DbType.Int32, obj.Id, ParameterDirection.Input);
                }
                _spParams.Add("@AgendaId", DbType.Int32, obj.AgendaId, ParameterDirection.Input);
                _spParams.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                _spParams.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                _spParams.Add("@WorkingDone", DbType.String, obj.WorkingDone, ParameterDirection.Input);
                _spParams.Add("@Status", DbType.String, obj.Status, ParameterDirection.Input);
                // `ParseExact` with "dd-MM-yyyy" accepts only two-digit day, two-digit month and
                // four-digit year separated by dashes. Input such as "5-3-2024" or slashes throws
                // `FormatException`. The value is then resent as "yyyy-MM-dd" text. Because this
                // parse runs before the procedure call, a bad or null date means nothing is
                // written.
                DateTime finalDate = DateTime.ParseExact(obj.FollowUpDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                _spParams.Add("@FollowUpDate", DbType.String, finalDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                // The same call both performs the write and returns the result rows.
                // `ExecuteDataSet` is used rather than `ExecuteDBQuery` so those rows can be read.
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SaveUpdateAgendaWorkByStaff]", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<MeetingFollowBOForApp> objList = new List<MeetingFollowBOForApp>();
                if (Ds != null)
                {
                    // When the procedure returns no rows, the reply becomes "0" / "Record Not
                    // Found" even though the write itself may have been applied, so the code here
                    // does not tell a failed save from a save that returned no rows.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            MeetingFollowBOForApp objAgenda = new MeetingFollowBOForApp();
                            objAgenda.Id = Convert.ToInt32(dr["Id"] == DBNull.Value ? 0 : dr["Id"]);
                            objAgenda.AgendaId = Convert.ToInt32(dr["AgendaId"] == DBNull.Value ? 0 : dr["AgendaId"]);
                            objAgenda.Agenda = Convert.ToString(dr["Agenda"]);
                            objAgenda.Status = Convert.ToString(dr["Status"]);
                            objAgenda.WorkingDone = Convert.ToString(dr["WorkingDone"]);
                            objAgenda.FollowUpDate = Convert.ToString(dr["FollowUpDate"]);
                            // As in the read method, a DBNull `BranchId` or `StaffId` throws and
                            // turns the whole reply into code "0" after the write has already run.
                            objAgenda.BranchId = Convert.ToInt32(dr["BranchId"]);
                            objAgenda.StaffId = Convert.ToInt32(dr["StaffId"]);
                            objAgenda.StaffName = Convert.ToString(dr["StaffName"]);
                            objList.Add(objAgenda);
                        }
                        objMeathod.responseCode = Rcode;
                        objMeathod.responseMessage = Rmessage;
                        objMeathod.recordCount = objList.Count;
                        objMeathod.responseObject = objList;
                    }
                    else
                    {
                        objMeathod.responseCode = "0";
                        objMeathod.responseMessage = "Record Not Found";
                        objMeathod.recordCount = 0;
                        objMeathod.responseObject = null;
                    }
                }
                else
                {
                    objMeathod.responseCode = "0";
                    objMeathod.responseMessage = "Record Not Found";
                    objMeathod.recordCount = 0;
                    objMeathod.responseObject = null;
                }


            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;
            }
            return objMeathod;
        }


        /// <summary>
        /// Edits the title and description of a homework entry through
        /// `UpdateHomeworkAndSaveBackup`, passing the editor id and the caller's IP address. No
        /// rows are read back; the reply carries only the procedure's code and message with an
        /// empty list.
        /// </summary>
        public ResponseClass<UpdateHomeworkBO> UpdateHomeworkWithInSpecificTime(UpdateHomeworkBO obj)
        {
            ResponseClass<UpdateHomeworkBO> objMeathod = new ResponseClass<UpdateHomeworkBO>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                _spParams.Add("@Id", DbType.Int32, obj.Id, ParameterDirection.Input);
                _spParams.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                _spParams.Add("@FileTitle", DbType.String, obj.FileTitle, ParameterDirection.Input);
                _spParams.Add("@FileDescription", DbType.String, obj.FileDescription, ParameterDirection.Input);
                _spParams.Add("@CreatedBy", DbType.Int32, obj.CreatedBy, ParameterDirection.Input);
                // The IP address is obtained by `CommonMethods.GetIPAddress` at call time, not
                // taken from the request object.
                _spParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                // `ExecuteDBQuery` is used because no result set is needed. Only the output
                // parameters are read after it.
                _cmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "[RALVINEX].[UpdateHomeworkAndSaveBackup]", _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<UpdateHomeworkBO> objList = new List<UpdateHomeworkBO>();
                // Both branches produce the same reply: the procedure's code and message, an empty
                // list and `recordCount` 0. A code of "1" therefore changes nothing in what is
                // returned.
                if (objMeathod.responseCode == "1")
                {
                    objMeathod.responseCode = Rcode;
                    objMeathod.recordCount = 0;
                    objMeathod.responseObject = objList;
                    objMeathod.responseMessage = Rmessage;
                }
                else
                {
                    objMeathod.responseObject = objList;
                    objMeathod.responseCode = Rcode;
                    objMeathod.recordCount = 0;
                    objMeathod.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // Failures such as a missing application setting or a procedure error are reported
                // as code "0" with the exception text; `responseObject` is not set in this path.
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;

            }
            return objMeathod;
        }

        /// <summary>
        /// Lists concession entries with their receipt numbers for one branch, for the director
        /// dashboard, via `GetConcessionDetailWithReceipt`. It follows the same not-found rule as
        /// the agenda methods: no rows gives code "0", "Record Not Found" and a null list.
        /// </summary>
        public ResponseClass<ConcessionDetailBO> GetConcessionDetailOnDirectorDashboard(ConcessionDetailBO obj)
        {
            ResponseClass<ConcessionDetailBO> objMeathod = new ResponseClass<ConcessionDetailBO>();
            try
            {
                Hashtable alist = new Hashtable();
                CommandExecutor _cmdExe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tablenames = { "Concession Detail" };
                SpParameters _spParams = new SpParameters(RdbmsType.SqlServer);
                // Only `BranchId` is read from the request object; every other field of
                // `ConcessionDetailBO` is output only here.
                _spParams.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                _spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                _spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                _cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetConcessionDetailWithReceipt", Ds, tablenames, _spParams);
                string Rcode = Convert.ToString(_spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_spParams.GetOutputParamValue("@Rmessage"));
                objMeathod.responseMessage = Rmessage;
                objMeathod.responseCode = Rcode;

                List<ConcessionDetailBO> objList = new List<ConcessionDetailBO>();
                if (Ds != null) {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            ConcessionDetailBO objOutstanding = new ConcessionDetailBO();
                            objOutstanding.ReceiptNo = Convert.ToInt32(dr["ReceiptNo"] == DBNull.Value ? 0 : dr["ReceiptNo"]);
                            objOutstanding.BranchId = Convert.ToInt32(dr["BranchId"] == DBNull.Value ? 0 : dr["BranchId"]);
                            // The admission number is converted to Int32. A value containing
                            // letters throws `FormatException`, and one beyond Int32 range throws
                            // `OverflowException`; either sends the whole call to the catch.
                            objOutstanding.AdmissionNo = Convert.ToInt32(dr["AdmissionNo"] == DBNull.Value ? 0 : dr["AdmissionNo"]);
                            objOutstanding.StudentId = Convert.ToInt32(dr["StudentId"] == DBNull.Value ? 0 : dr["StudentId"]);
                            // The `ConcessionAmt` column fills `ConcessionAmount`. As with fee
                            // amounts, a decimal value is rounded to the nearest integer with ties
                            // to even.
                            objOutstanding.ConcessionAmount = Convert.ToInt32(dr["ConcessionAmt"] == DBNull.Value ? 0 : dr["ConcessionAmt"]);
                            objOutstanding.StudentName = Convert.ToString(dr["StudentName"]);
                            objOutstanding.Class = Convert.ToString(dr["Class"]);
                            objOutstanding.Section = Convert.ToString(dr["Section"]);
                            objList.Add(objOutstanding);
                        }
                        objMeathod.responseCode = Rcode;
                        objMeathod.responseMessage = Rmessage;
                        objMeathod.recordCount = objList.Count;
                        objMeathod.responseObject = objList;
                    }
                    else {
                        // The procedure's own code and message set above are replaced, so an empty
                        // table always reads as not found.
                        objMeathod.responseCode = "0";
                        objMeathod.responseMessage = "Record Not Found";
                        objMeathod.recordCount = 0;
                        objMeathod.responseObject = null;
                    }
                }
                else {
                    objMeathod.responseCode = "0";
                    objMeathod.responseMessage = "Record Not Found";
                    objMeathod.recordCount = 0;
                    objMeathod.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // The exception message is returned as the response message, so database error
                // text can reach the app unchanged.
                objMeathod.responseCode = "0";
                objMeathod.responseMessage = ex.Message;
            }
            return objMeathod;
        }
        #endregion



    }

}
