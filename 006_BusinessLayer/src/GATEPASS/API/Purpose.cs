/*
 * Maintains two branch-scoped lookup lists for the gate pass module: visit purposes and the people
 * an appointment can be with. Each list has its own stored procedure, and both methods follow the
 * same path. They read the connection string from the application "Setting" hashtable and add SQL
 * Server parameters chosen by the Action string ("new", "update", "deactive" or "get"). They then
 * execute the procedure into a DataSet and wrap the first table's rows in a single BO inside the
 * response, together with the procedure's output code and message. The class is used through the
 * shared instance from _getInstance, and both methods return an error response with code "0"
 * instead of throwing.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public class Purpose
    {
        /// <summary>
        /// Null until _getInstance first runs; after that it holds the one shared Purpose object.
        /// </summary>
        private static Purpose purpose;

        /// <summary>
        /// Creates the instance on first read and hands back the same object on every later read.
        /// </summary>
        public static Purpose _getInstance
        {
            get
            {
                if (purpose == null)
                {
                    purpose = new Purpose();
                }

                return purpose;
            }
        }

        List<PurposeList> objPurposeList { get; set; }

        List<AppointmentWithList> objAppointmentWithList { get; set; }

        /// <summary>
        /// Handles create, update, deactivate and list for purposes in one call. The action is
        /// lowercased before comparison, so "New" and "NEW" both take the create branch.
        /// </summary>
        public ResponsePurpose AddUpdatePurposeMaster(PurposeBO objPurpose)
        {
            ResponsePurpose objResponsePurpose = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                DataSet Ds = new DataSet();
                string[] TableNames = { "PurposeList" };


                spParam.Add("@Action", DbType.String, objPurpose.Action, ParameterDirection.Input);
                // Each of the four branches adds the same five parameters and only changes which
                // values are NULL, so the procedure always gets a full parameter set. An
                // unrecognised action sends only @Action and the outputs.
                if (objPurpose.Action.ToLower() == "new")
                {
                    // On create the id is sent as DBNull, and the text, branch, creator and type
                    // are filled.
                    spParam.Add("@PurposeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Purpose", DbType.String, objPurpose.Purpose, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objPurpose.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objPurpose.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@PurposeType", DbType.String, objPurpose.PurposeType, ParameterDirection.Input);
                }
                else if (objPurpose.Action.ToLower() == "update")
                {
                    // Update sends every field, including the existing PurposeId that identifies
                    // the row to change.
                    spParam.Add("@PurposeId", DbType.Int32, objPurpose.PurposeId, ParameterDirection.Input);
                    spParam.Add("@Purpose", DbType.String, objPurpose.Purpose, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objPurpose.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objPurpose.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@PurposeType", DbType.String, objPurpose.PurposeType, ParameterDirection.Input);
                }
                else if (objPurpose.Action.ToLower() == "deactive")
                {
                    // Deactivation sends only the id, branch and user; the text fields go as NULL.
                    spParam.Add("@PurposeId", DbType.Int32, objPurpose.PurposeId, ParameterDirection.Input);
                    spParam.Add("@Purpose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objPurpose.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objPurpose.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@PurposeType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objPurpose.Action.ToLower() == "get")
                {
                    // Listing filters by BranchId and PurposeType only; id, text and creator are
                    // NULL.
                    spParam.Add("@PurposeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Purpose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objPurpose.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@PurposeType", DbType.String, objPurpose.PurposeType, ParameterDirection.Input);
                }



                // The output parameters are added before execution so the procedure can write its
                // result code and message, which are read back right after the call.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.AddUpdatePurposeMaster", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                var objPurposeList = new List<PurposeList>();
                if (Ds != null)
                {
                    // Convert.ToInt32 on a database NULL in PurposeId or BranchId throws. The
                    // whole call then goes to the catch block and no partial rows are returned.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            objPurposeList.Add(new PurposeList
                            {
                                PurposeId = Convert.ToInt32((dr["PurposeId"])),
                                Purpose = Convert.ToString((dr["Purpose"])),
                                BranchId = Convert.ToInt32((dr["BranchId"])),
                                PurposeType = Convert.ToString((dr["PurposeType"]))
                            });

                        }
                    }
                }
                // The rows are always wrapped in a one-element PurposeBO list, even when none came
                // back. In that case the single PurposeBO carries an empty PurposeList and
                // RecordCount is 0.
                var objPurposeDetails = new List<PurposeBO>();
                objPurposeDetails.Add(new PurposeBO
                {
                    PurposeList = objPurposeList
                });

                objResponsePurpose = new ResponsePurpose();
                objResponsePurpose.responseCode = respCode;
                objResponsePurpose.responseMessage = respMessage;
                objResponsePurpose.responseObject = objPurposeDetails;
                // RecordCount is the row count of the first table and matches the length of the
                // inner PurposeList; for example, 4 purposes returned gives 4. A result with no
                // tables throws here or earlier and ends in the catch block.
                objResponsePurpose.RecordCount = Ds.Tables[0].Rows.Count;

            }
            catch (Exception ex)
            {
                // On any exception a new response is returned with code "0", the exception message
                // and a null responseObject. Callers can tell a failure from an empty list because
                // only a failure has a null object.
                objResponsePurpose = new ResponsePurpose();
                objResponsePurpose.responseCode = "0";
                objResponsePurpose.responseMessage = ex.Message;
                objResponsePurpose.responseObject = null;
                return objResponsePurpose;
            }
            finally
            {

            }
            return objResponsePurpose;
        }

        /// <summary>
        /// Same flow as AddUpdatePurposeMaster, but for appointment-with entries, with four
        /// parameters and no type field.
        /// </summary>
        public ResponseAppointmentWith AddUpdateAppointmentWithTable(AppointmentWithBO ObjAppointmentWith)
        {
            ResponseAppointmentWith objResponseAppointmentWith = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                DataSet Ds = new DataSet();
                // This name only labels the table inside the DataSet. Rows are read by index 0, so
                // the name does not affect the mapping.
                string[] TableNames = { "PurposeList" };


                spParam.Add("@Action", DbType.String, ObjAppointmentWith.Action, ParameterDirection.Input);
                if (ObjAppointmentWith.Action.ToLower() == "new")
                {
                    // On create the id is NULL, and the name, branch and creator are sent.
                    spParam.Add("@AppointmentwithId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Appointmentwith", DbType.String, ObjAppointmentWith.AppointmentWith, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, ObjAppointmentWith.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, ObjAppointmentWith.CreatedBy, ParameterDirection.Input);
                }
                else if (ObjAppointmentWith.Action.ToLower() == "update")
                {
                    // Update sends the existing AppointmentWithId along with the new name, branch
                    // and user.
                    spParam.Add("@AppointmentwithId", DbType.Int32, ObjAppointmentWith.AppointmentWithId, ParameterDirection.Input);
                    spParam.Add("@Appointmentwith", DbType.String, ObjAppointmentWith.AppointmentWith, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, ObjAppointmentWith.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, ObjAppointmentWith.CreatedBy, ParameterDirection.Input);
                }
                else if (ObjAppointmentWith.Action.ToLower() == "deactive")
                {
                    // Deactivation sends the id, branch and user, with a NULL name.
                    spParam.Add("@AppointmentwithId", DbType.Int32, ObjAppointmentWith.AppointmentWithId, ParameterDirection.Input);
                    spParam.Add("@Appointmentwith", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, ObjAppointmentWith.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, ObjAppointmentWith.CreatedBy, ParameterDirection.Input);
                }
                else if (ObjAppointmentWith.Action.ToLower() == "get")
                {
                    // Listing sends only BranchId; id, name and creator are NULL.
                    spParam.Add("@AppointmentwithId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Appointmentwith", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, ObjAppointmentWith.BranchId, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }


                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.AddUpdateAppointmentWithTable", Ds, TableNames, spParam);

                string respCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                var objAppointmentWithList = new List<AppointmentWithList>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            // The procedure's "Id" column becomes AppointmentWithId and its
                            // "Appointmentwith" column becomes AppointmentWith. A NULL Id or
                            // BranchId makes Convert.ToInt32 throw, and the call returns the error
                            // response.
                            objAppointmentWithList.Add(new AppointmentWithList
                            {
                                AppointmentWithId = Convert.ToInt32((dr["Id"])),
                                AppointmentWith = Convert.ToString((dr["Appointmentwith"])),
                                BranchId = Convert.ToInt32((dr["BranchId"]))
                            });

                        }
                    }
                }
                // As with purposes, the list is wrapped in a single AppointmentWithBO, so the
                // response has the same shape whether zero or many rows came back.
                var objAppointmentWithDetails = new List<AppointmentWithBO>();
                objAppointmentWithDetails.Add(new AppointmentWithBO
                {
                    AppointmentWithList = objAppointmentWithList
                });

                objResponseAppointmentWith = new ResponseAppointmentWith();
                objResponseAppointmentWith.responseCode = respCode;
                objResponseAppointmentWith.responseMessage = respMessage;
                objResponseAppointmentWith.responseObject = objAppointmentWithDetails;
                // RecordCount equals the number of rows in the first table, e.g. 2 entries give 2.
                objResponseAppointmentWith.RecordCount = Ds.Tables[0].Rows.Count;

            }
            catch (Exception ex)
            {
                // Failures return a new response with code "0", the exception text and no
                // responseObject; RecordCount is not set on this path.
                objResponseAppointmentWith = new ResponseAppointmentWith();
                objResponseAppointmentWith.responseCode = "0";
                objResponseAppointmentWith.responseMessage = ex.Message;
                objResponseAppointmentWith.responseObject = null;
                return objResponseAppointmentWith;
            }
            finally
            {

            }
            return objResponseAppointmentWith;
        }
    }
}
