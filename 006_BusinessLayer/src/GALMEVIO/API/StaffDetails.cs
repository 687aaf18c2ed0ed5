/*
 * Saves, reads or updates per-school messages, each carrying a name, designation, message text and
 * two photo fields, through one stored procedure. Callers go through the lazily created shared
 * instance from _getInstance and call SaveGetStaffDetails. That method sends Action plus
 * branch-specific inputs and runs the procedure into a result table named MessageBySchool. It then
 * maps each row into a StaffDetailsList item. The mapped list is kept on objStaffDetailsList and
 * returned inside a one-element list in the response. Every exception is caught and reported as
 * code "0" with its message.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.GALMEVIO.API
{
    public class StaffDetails
    {
        private static StaffDetails objectSaveGetStaffDetails;
        public static StaffDetails _getInstance
        {
            get
            {
                // The instance is created on the first read only; later reads return it unchanged,
                // so objStaffDetailsList is shared state.
                if (objectSaveGetStaffDetails == null)
                {
                    objectSaveGetStaffDetails = new StaffDetails();
                }
                return objectSaveGetStaffDetails;
            }
        }

        /// <summary>
        /// Each call that reaches the mapping step replaces this with its own list, so it reflects
        /// the most recent such call.
        /// </summary>
        public List<BO.StaffDetailsList> objStaffDetailsList { get; set; }
        public BO.ResponseSaveGetStaffDetailsBO SaveGetStaffDetails(BO.SaveGetStaffDetailsBO objSaveGetStaffDetailsBO)
        {
            BO.ResponseSaveGetStaffDetailsBO obResponseSaveGetStaffDetailsBO = new BO.ResponseSaveGetStaffDetailsBO();
            try
            {
                DataSet ObjDst = new DataSet();
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor ObjCE = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] TableNames = { "MessageBySchool" };

                dal.SpParameters parmList = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parmList.Add("@Action", DbType.String, objSaveGetStaffDetailsBO.Action, ParameterDirection.Input);
                if(objSaveGetStaffDetailsBO.Action.ToLower() == "save")
                {
                    // Save sends Id as DBNull, while update passes the request's Id.
                    parmList.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@CompanyCode", DbType.String, objSaveGetStaffDetailsBO.CompanyCode, ParameterDirection.Input);
                    parmList.Add("@SchoolId", DbType.Int32, objSaveGetStaffDetailsBO.SchoolId, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, objSaveGetStaffDetailsBO.Designation, ParameterDirection.Input);
                    parmList.Add("@Message", DbType.String, objSaveGetStaffDetailsBO.Message, ParameterDirection.Input);
                    parmList.Add("@Name", DbType.String, objSaveGetStaffDetailsBO.Name, ParameterDirection.Input);
                    parmList.Add("@DesignationPhoto", DbType.String, objSaveGetStaffDetailsBO.DesignationPhoto, ParameterDirection.Input);
                    parmList.Add("@MessagePhoto", DbType.String, objSaveGetStaffDetailsBO.MessagePhoto, ParameterDirection.Input);


                }
                else if(objSaveGetStaffDetailsBO.Action.ToLower() == "get")
                {
                    // Get passes only SchoolId from the request; every other input goes out as
                    // DBNull, so SchoolId and Action are the only values that vary.
                    parmList.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@CompanyCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@SchoolId", DbType.Int32, objSaveGetStaffDetailsBO.SchoolId, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@DesignationPhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@MessagePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if(objSaveGetStaffDetailsBO.Action.ToLower() == "update")
                {
                    // Update sends the same eight inputs as save, with the request's Id in place
                    // of DBNull.
                    parmList.Add("@Id", DbType.String, objSaveGetStaffDetailsBO.Id, ParameterDirection.Input);
                    parmList.Add("@CompanyCode", DbType.String, objSaveGetStaffDetailsBO.CompanyCode, ParameterDirection.Input);
                    parmList.Add("@SchoolId", DbType.Int32, objSaveGetStaffDetailsBO.SchoolId, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, objSaveGetStaffDetailsBO.Designation, ParameterDirection.Input);
                    parmList.Add("@Message", DbType.String, objSaveGetStaffDetailsBO.Message, ParameterDirection.Input);
                    parmList.Add("@Name", DbType.String, objSaveGetStaffDetailsBO.Name, ParameterDirection.Input);
                    parmList.Add("@DesignationPhoto", DbType.String, objSaveGetStaffDetailsBO.DesignationPhoto, ParameterDirection.Input);
                    parmList.Add("@MessagePhoto", DbType.String, objSaveGetStaffDetailsBO.MessagePhoto, ParameterDirection.Input);

                }

                // The procedure fills these two outputs; they become responseCode and
                // responseMessage after execution.
                parmList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parmList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The procedure runs into ObjDst; its first table is named MessageBySchool and is
                // the only table read below.
                ObjCE.ExecuteDataSet(CommandType.StoredProcedure, "examptc.SaveGetMessageBySchool", ObjDst, TableNames, parmList);
                string strStatusCode = Convert.ToString(parmList.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parmList.GetOutputParamValue("@Rmessage"));
                obResponseSaveGetStaffDetailsBO.responseCode = strStatusCode;
                // If that table is empty, the else branch replaces the code and message with "0"
                // and "Record not exist in database", whatever the procedure reported.
                obResponseSaveGetStaffDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                obResponseSaveGetStaffDetailsBO.responseMessage = strStatusMessage;
                List<BO.StaffDetailsList> staffRows = new List<BO.StaffDetailsList>();
                // The property and the local list are the same object, so rows added below appear
                // on the property as well.
                objStaffDetailsList = staffRows;
                if (ObjDst != null)
                {
                    if (ObjDst.Tables[0].Rows.Count > 0)
                    {
                        // Columns are read by name. A missing column, or a DBNull in Id or
                        // SchoolId, makes the lookup or conversion throw, and the whole response
                        // becomes a failure from the catch.
                        foreach (DataRow item in ObjDst.Tables[0].Rows)
                        {
                            staffRows.Add(new BO.StaffDetailsList
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                SchoolId = Convert.ToInt32(item["SchoolId"]),
                                Designation = Convert.ToString(item["Designation"]),
                                Message = Convert.ToString(item["Message"]),
                                Name = Convert.ToString(item["Name"]),
                                DesignationPhoto = Convert.ToString(item["DesignationPhoto"]),
                                MessagePhoto = Convert.ToString(item["MessagePhoto"]),

                            });
                        }
                        // The rows go inside one SaveGetStaffDetailsBO wrapper, so four rows give
                        // responseObject[0].StaffDetailsList with four items and RecordCount 4.
                        List<BO.SaveGetStaffDetailsBO> obResponseObject1 = new List<BO.SaveGetStaffDetailsBO>();

                        obResponseObject1.Add(new BO.SaveGetStaffDetailsBO
                        {
                            StaffDetailsList = staffRows
                        });
                        obResponseSaveGetStaffDetailsBO.responseCode = strStatusCode;
                        obResponseSaveGetStaffDetailsBO.responseMessage = strStatusMessage;
                        obResponseSaveGetStaffDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                        obResponseSaveGetStaffDetailsBO.responseObject = obResponseObject1;
                    }
                    else
                    {
                        // Reached when the procedure returns no rows.
                        obResponseSaveGetStaffDetailsBO.responseMessage = "Record not exist in database";
                        obResponseSaveGetStaffDetailsBO.RecordCount = 0;
                        obResponseSaveGetStaffDetailsBO.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // On any exception the response is code "0", count 0 and the exception text, and
                // no responseObject is assigned.
                obResponseSaveGetStaffDetailsBO.responseCode = "0";
                obResponseSaveGetStaffDetailsBO.RecordCount = 0;
                obResponseSaveGetStaffDetailsBO.responseMessage = ex.Message;
            }
            return obResponseSaveGetStaffDetailsBO;
        }
	}
}
