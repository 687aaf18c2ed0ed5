/*
 * Reads and maintains the per-branch exam list used for admit cards through two stored procedures.
 * The read method sends an action and a branch to dbo.AdmitCardExamMasterNew and maps each
 * returned row into an exam item. The write method handles save, update and delete by sending one
 * exam entry per procedure call. It calls itself for each entry but the last, stopping at the
 * first reply whose code is "0", then sends the last entry itself and returns that call's rows.
 * Both methods treat an empty result table as failure with code "0" and turn exceptions into a
 * code "0" response carrying the exception text.
 */
using dal;
using BusinessLayer.GALMEVIO.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no per-call state beyond the shared instance; every method builds its own executor,
    /// parameters and result lists.
    /// </summary>
    public class AdmitCardExamMaster
    {
        private static AdmitCardExamMaster admitCardExamMaster;
        /// <summary>
        /// Not written by the methods below; each call builds its own list.
        /// </summary>
        public List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster> objAdmitCardExamMaster { get; set; }

        /// <summary>
        /// Created on first read and returned on every later read.
        /// </summary>
        public static AdmitCardExamMaster _getInstance
        {
            get
            {
                if (admitCardExamMaster == null)
                {
                    admitCardExamMaster = new AdmitCardExamMaster();
                }
                return admitCardExamMaster;
            }
        }

        /// <summary>
        /// This is for get records from Admit Card Exam Master
        /// </summary>
        public ResponseAdmitCardExamMasterBO GetAdmitCardExamMaster(AdmitCardExamMasterBO objAdmitCardExamMasterBO)
        {
            // Action is passed to the procedure as given; whatever it selects there, the returned
            // rows are mapped the same way for every action.
            ResponseAdmitCardExamMasterBO objResponseAdmitCardExamMaster = new ResponseAdmitCardExamMasterBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable managers = new Hashtable();
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor objCmd = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "BranchMaster" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objAdmitCardExamMasterBO.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objAdmitCardExamMasterBO.BranchId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AdmitCardExamMasterNew", ds, tableNames, objParams);
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster> objAdmitCardExamMaster = new List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster>();

                if (ds != null)
                {
                    

                    // Zero rows counts as failure: the code becomes "0" with a fixed message, and
                    // the procedure's own Rcode and Rmessage are dropped.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAdmitCardExamMaster.Add(new BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamTime = Convert.ToString(dr["ExamTime"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"])
                            });

                        }
                        // One wrapper carries the request's BranchId and all mapped exams; the
                        // BranchId read from each row stays on the individual items.
                        List<AdmitCardExamMasterBO> obj = new List<AdmitCardExamMasterBO>();
                        obj.Add(new AdmitCardExamMasterBO
                        {
                            BranchId = objAdmitCardExamMasterBO.BranchId,
                            admitCardExamMaster = objAdmitCardExamMaster
                        });
                        objResponseAdmitCardExamMaster.responseCode = Code;
                        objResponseAdmitCardExamMaster.responseMessage = Message;
                        objResponseAdmitCardExamMaster.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseAdmitCardExamMaster.responseObject = obj;

                    }
                    else
                    {
                        objResponseAdmitCardExamMaster.responseMessage = "Record not exist in database";
                        objResponseAdmitCardExamMaster.RecordCount = 0;
                        objResponseAdmitCardExamMaster.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseAdmitCardExamMaster.responseCode = "0";
                objResponseAdmitCardExamMaster.responseMessage = ex.Message;
            }

            return objResponseAdmitCardExamMaster;
        }





        /// <summary>
        /// This is for Save, Update or Delete records of Admit Card Exam Master
        /// </summary>
        public ResponseAdmitCardExamMasterBO SaveUpdateAdmitCardExamMaster(AdmitCardExamMasterBO objAdmitCardExamMasterBO)
        {
            // Takes an Action plus a list of exam entries. For save and update each entry supplies
            // name, time and centre, and update also supplies ExamId; delete uses only ExamId. Any
            // other action skips both parameter branches, so the procedure gets only Action,
            // BranchId and the two outputs.
            ResponseAdmitCardExamMasterBO objResponseAdmitCardExamMaster = new ResponseAdmitCardExamMasterBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable managers = new Hashtable();
                string conStr = Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor objCmd = new CommandExecutor(conStr, true);
                string[] tableNames = new string[] { "Exam Master" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objAdmitCardExamMasterBO.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objAdmitCardExamMasterBO.BranchId, ParameterDirection.Input);
                
                // A null Action throws here, before any database call, and lands in the catch.
                // The procedure takes one entry per call: on save, update or delete, each entry
                // before the last is sent by a call of its own (stopping at the first that fails),
                // and the last entry's parameters go to the call below, whose answer is returned.
                if (objAdmitCardExamMasterBO.Action.ToLower() == "save" || objAdmitCardExamMasterBO.Action.ToLower() == "update" || objAdmitCardExamMasterBO.Action.ToLower() == "delete")
                    for (int i = 0; i < objAdmitCardExamMasterBO.admitCardExamMaster.Count - 1; i++)
                    {
                        // Each nested call gets a one-entry list, so its own loop runs Count - 1 =
                        // 0 times and the recursion goes only one level deep. Example with entries
                        // A, B and C: A and B are each sent by a nested call, then C is sent
                        // below. If B's reply has code "0", that reply is returned at once and C
                        // is never sent, though A's call has already run.
                        ResponseAdmitCardExamMasterBO entryResponse = SaveUpdateAdmitCardExamMaster(new AdmitCardExamMasterBO { Action = objAdmitCardExamMasterBO.Action, BranchId = objAdmitCardExamMasterBO.BranchId, admitCardExamMaster = new List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster> { objAdmitCardExamMasterBO.admitCardExamMaster[i] } });
                        // A nested call reports "0" on an exception, on an empty result table, or
                        // when the procedure itself returns Rcode 0; any of these stops the batch.
                        if (entryResponse.responseCode == "0") return entryResponse;
                    }
                // Action is lowercased for every comparison, so "Save", "SAVE" and "save" take the
                // same branch. With an empty list, Count - 1 is -1: the loop above does not run,
                // and Skip(-1) yields the whole empty list, so no exam parameters are added. A
                // null list throws at Count and ends in the catch.
                if (objAdmitCardExamMasterBO.Action.ToLower() == "save" || objAdmitCardExamMasterBO.Action.ToLower() == "update")
                {
                    // Only the last entry's parameters are added, so each name appears once.
                    foreach (var obj in objAdmitCardExamMasterBO.admitCardExamMaster.Skip(objAdmitCardExamMasterBO.admitCardExamMaster.Count - 1))
                    {
                        if (objAdmitCardExamMasterBO.Action.ToLower() == "update")
                        {

                            objParams.Add("@ExamId", DbType.Int32, obj.ExamId, ParameterDirection.Input);
                        }
                        else
                        {

                            // Save sends ExamId as database null even if the entry carries one,
                            // while update sends the entry's own ExamId.
                            objParams.Add("@ExamId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        }
                        
                        objParams.Add("@ExamName", DbType.String, obj.ExamName, ParameterDirection.Input);
                        objParams.Add("@ExamTime", DbType.String, obj.ExamTime, ParameterDirection.Input);
                        objParams.Add("@ExaminationCenter", DbType.String, obj.ExaminationCenter, ParameterDirection.Input);
                    }
                }
                else
                {
                    if (objAdmitCardExamMasterBO.Action.ToLower() == "delete")
                    {
                        // Delete sends the last entry's ExamId and passes name, time and centre as
                        // database null.
                        foreach (var obj in objAdmitCardExamMasterBO.admitCardExamMaster.Skip(objAdmitCardExamMasterBO.admitCardExamMaster.Count - 1))
                        {
                            objParams.Add("@ExamId", DbType.Int32, obj.ExamId, ParameterDirection.Input);
                            objParams.Add("@ExamName", DbType.String, DBNull.Value, ParameterDirection.Input);
                            objParams.Add("@ExamTime", DbType.String,DBNull.Value, ParameterDirection.Input);
                            objParams.Add("@ExaminationCenter", DbType.String, DBNull.Value, ParameterDirection.Input);
                        }
                    }

                }

                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveUpdateAdmitCardExamMaster", ds, tableNames, objParams);
                // The code and message come from this last call only; replies from the nested
                // calls before it are not merged in.
                string Code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster> objAdmitCardExamMaster = new List<BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster>();


                if (ds != null)
                {


                    // After a write, an empty result table is still reported as failure with code
                    // "0", whatever the procedure's Rcode said.
                    if (ds.Tables[0].Rows.Count > 0)
                    {


                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAdmitCardExamMaster.Add(new BusinessLayer.GALMEVIO.BO.AdmitCardExamMaster
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamTime = Convert.ToString(dr["ExamTime"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"])
                            });

                        }
                        // Rows are mapped exactly as in the read method, so the caller gets
                        // whatever rows the procedure returns, not the entries it sent.
                        List<AdmitCardExamMasterBO> obj = new List<AdmitCardExamMasterBO>();
                        obj.Add(new AdmitCardExamMasterBO
                        {
                            BranchId = objAdmitCardExamMasterBO.BranchId,
                            admitCardExamMaster = objAdmitCardExamMaster
                        });
                        objResponseAdmitCardExamMaster.responseCode = Code;
                        objResponseAdmitCardExamMaster.responseMessage = Message;
                        objResponseAdmitCardExamMaster.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseAdmitCardExamMaster.responseObject = obj;

                    }
                    else
                    {
                        objResponseAdmitCardExamMaster.responseMessage = "Record not exist in database";
                        objResponseAdmitCardExamMaster.RecordCount = 0;
                        objResponseAdmitCardExamMaster.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The exception text becomes the message. A failure inside a nested call is caught
                // by that call and returned at the check above, so it never reaches this catch.
                objResponseAdmitCardExamMaster.responseCode = "0";
                objResponseAdmitCardExamMaster.responseMessage = ex.Message;
            }

            return objResponseAdmitCardExamMaster;
        }

    }
}
