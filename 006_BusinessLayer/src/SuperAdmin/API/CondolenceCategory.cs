/*
 * Saves, updates, deletes or lists condolence card records through one stored procedure, choosing
 * the parameter values by the request's Action. Callers use the lazily created shared instance.
 * AddCondolenceCategory builds the same set of named parameters in every branch, and only the
 * fields relevant to the action carry values while the rest are DBNull. It then adds the caller's
 * IP address and the output code and message, and runs the procedure. Rows from the first result
 * table are mapped into CondolenceCategoryBO objects, which are both returned and kept on
 * objCondolenceCategoryBOList. Any exception produces code "0", zero records and a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class CondolenceCategory
    {
        /// <summary>
        /// Holds the shared instance created on the first read of _getInstance.
        /// </summary>
        static CondolenceCategory condolenceCategory;

        /// <summary>
        /// Creates the instance on the first read and returns the same object on every later read.
        /// </summary>
        public static CondolenceCategory _getInstance
        {
            get
            {
                if (condolenceCategory == null)
                {
                    condolenceCategory = new CondolenceCategory();
                }
                return condolenceCategory;
            }
        }

        /// <summary>
        /// AddCondolenceCategory replaces this on every call with the list it builds.
        /// </summary>
        public List<CondolenceCategoryBO> objCondolenceCategoryBOList { get; set; }
        public List<CondolenceCategoryBO> objPopUpMasterImagesList { get; set; }
        /// <summary>
        /// Action is compared in lower case. "save" and "update" send the record's fields, "delete"
        /// sends only the id and CreatedBy, and any other action sends only CreatedBy. For example,
        /// "Update" becomes "update" and takes the first branch with the request's CondolenceId. A
        /// null Action makes ToLower throw, and the catch block reports code "0".
        /// </summary>
        public ResponseCondolenceCategoryBO AddCondolenceCategory(CondolenceCategoryBO objCondolenceCategoryBO)
        {
            ResponseCondolenceCategoryBO objResponseAccountMaster = new ResponseCondolenceCategoryBO();

            try
            {
                System.Collections.Hashtable AppConfig = new System.Collections.Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsCondolenceCategoryDetail = new DataSet();
                String[] tables = { "Condolence Category" };
                var p = new SpParameters(RdbmsType.SqlServer);
                // Action is forwarded in its original casing; only the branch choice below uses
                // the lower-cased form.
                p.Add("@Action", DbType.String, objCondolenceCategoryBO.Action, ParameterDirection.Input);
                // All three branches add the same parameter names, so the procedure always
                // receives a full list, and only the values differ by action.
                if (objCondolenceCategoryBO.Action.ToLower() == "save" || objCondolenceCategoryBO.Action.ToLower() == "update")
                {
                    if (objCondolenceCategoryBO.Action.ToLower() == "save")
                    {
                        // For save the id goes out as DBNull, while for update the request's
                        // CondolenceId names the record to change.
                        p.Add("@CondolenceId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        p.Add("@CondolenceId", DbType.Int32, objCondolenceCategoryBO.CondolenceId, ParameterDirection.Input);
                    }
                    p.Add("@CustomCardId", DbType.Int32, objCondolenceCategoryBO.CustomCardId, ParameterDirection.Input);
                    p.Add("@DesignId", DbType.Int32, objCondolenceCategoryBO.DesignId, ParameterDirection.Input);
                    p.Add("@PersonName", DbType.String, objCondolenceCategoryBO.PersonName, ParameterDirection.Input);
                    p.Add("@PersonImage", DbType.String, objCondolenceCategoryBO.PersonImage, ParameterDirection.Input);
                    // Dates and times are sent as strings rather than date types, so their format
                    // is exactly what the caller supplied.
                    p.Add("@DateOfBirth", DbType.String, objCondolenceCategoryBO.DateOfBirth, ParameterDirection.Input);
                    p.Add("@DateOfDeath", DbType.String, objCondolenceCategoryBO.DateOfDeath, ParameterDirection.Input);
                    p.Add("@CondolenceMessage", DbType.String, objCondolenceCategoryBO.CondolenceMessage, ParameterDirection.Input);
                    p.Add("@FormIndex", DbType.String, objCondolenceCategoryBO.FormIndex, ParameterDirection.Input);
                    p.Add("@DateOfCeremony", DbType.String, objCondolenceCategoryBO.DateOfCeremony, ParameterDirection.Input);
                    p.Add("@PrashadTime", DbType.String, objCondolenceCategoryBO.PrashadTime, ParameterDirection.Input);
                    p.Add("@PrayerTimeFrom", DbType.String, objCondolenceCategoryBO.PrayerTimeFrom, ParameterDirection.Input);
                    p.Add("@PrayerTimeTo", DbType.String, objCondolenceCategoryBO.PrayerTimeTo, ParameterDirection.Input);
                    p.Add("@Place", DbType.String, objCondolenceCategoryBO.Place, ParameterDirection.Input);
                    p.Add("@Member1", DbType.String, objCondolenceCategoryBO.Member1, ParameterDirection.Input);
                    p.Add("@Member2", DbType.String, objCondolenceCategoryBO.Member2, ParameterDirection.Input);
                    p.Add("@Member3", DbType.String, objCondolenceCategoryBO.Member3, ParameterDirection.Input);
                    p.Add("@Member4", DbType.String, objCondolenceCategoryBO.Member4, ParameterDirection.Input);
                    p.Add("@Family1", DbType.String, objCondolenceCategoryBO.Family1, ParameterDirection.Input);
                    p.Add("@Family2", DbType.String, objCondolenceCategoryBO.Family2, ParameterDirection.Input);
                    p.Add("@Family3", DbType.String, objCondolenceCategoryBO.Family3, ParameterDirection.Input);
                    p.Add("@Family4", DbType.String, objCondolenceCategoryBO.Family4, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, objCondolenceCategoryBO.Message, ParameterDirection.Input);
                    p.Add("@Relation", DbType.String, objCondolenceCategoryBO.Relation, ParameterDirection.Input);
                    // IsActive, CreatedOn and UpdatedOn are DBNull in every branch, so request
                    // values for them are never sent.
                    p.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Save and update forward both CreatedBy and UpdatedBy from the request.
                    p.Add("@CreatedBy", DbType.String, objCondolenceCategoryBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@UpdatedBy", DbType.String, objCondolenceCategoryBO.UpdatedBy, ParameterDirection.Input);
                }
                else if (objCondolenceCategoryBO.Action.ToLower() == "delete")
                {
                    // For delete only CondolenceId and CreatedBy carry request values; every other
                    // field is DBNull.
                    p.Add("@CondolenceId", DbType.Int32, objCondolenceCategoryBO.CondolenceId, ParameterDirection.Input);
                    p.Add("@CustomCardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DesignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PersonName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@FormIndex", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PersonImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfBirth", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfDeath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CondolenceMessage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfCeremony", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrashadTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrayerTimeFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrayerTimeTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Place", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member3", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member4", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family3", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family4", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Relation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Delete still forwards CreatedBy while UpdatedBy stays DBNull.
                    p.Add("@CreatedBy", DbType.String, objCondolenceCategoryBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any Action other than save, update or delete lands here, with no id and
                    // every field DBNull.
                    p.Add("@CondolenceId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CustomCardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DesignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@FormIndex", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PersonName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PersonImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfBirth", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfDeath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CondolenceMessage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@DateOfCeremony", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrashadTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrayerTimeFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@PrayerTimeTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Place", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member3", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Member4", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family3", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Family4", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Relation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // CreatedBy is forwarded in all three branches, so it is the only request
                    // field besides Action sent for the remaining actions.
                    p.Add("@CreatedBy", DbType.String, objCondolenceCategoryBO.CreatedBy, ParameterDirection.Input);
                    p.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The caller's IP address is added after the branch, so every action sends it.
                p.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The procedure fills these outputs during execution, and they are read only after
                // ExecuteDataSet returns.
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Every action reads its rows from this one procedure call, into the single table
                // named above.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[Sp_CondolenceFrameCategory]", dsCondolenceCategoryDetail, tables, p);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode and responseMessage are never null.
                string responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));

                // The local list shares the property's name, which is why the next line needs
                // "this." to reach the property.
                List<CondolenceCategoryBO> objCondolenceCategoryBOList = new List<CondolenceCategoryBO>();
                // The property is assigned before rows are added, so it refers to this same list
                // and sees every row mapped below, even a partly filled list if mapping fails.
                this.objCondolenceCategoryBOList = objCondolenceCategoryBOList;
                if (dsCondolenceCategoryDetail != null)
                {
                    // If the procedure returns no result set, Tables[0] throws, and the catch
                    // block reports code "0".
                    if (dsCondolenceCategoryDetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsCondolenceCategoryDetail.Tables[0].Rows)
                        {
                            // Each row must contain every named column, including
                            // BackgroundDesignImage, CardDesignLanguge, DesignImage and IpAddress,
                            // which are never sent as parameters. A missing column throws. So does
                            // a DBNull in CondolenceId, CustomCardId, DesignId or IsActive. Either
                            // failure discards all mapped rows through the catch block.
                            objCondolenceCategoryBOList.Add(new CondolenceCategoryBO
                            {
                                CondolenceId = Convert.ToInt32(dr["CondolenceId"]),
                                CustomCardId = Convert.ToInt32(dr["CustomCardId"]),
                                DesignId = Convert.ToInt32(dr["DesignId"]),
                                BackgroundDesignImage = Convert.ToString(dr["BackgroundDesignImage"]),
                                CardDesignLanguge = Convert.ToString(dr["CardDesignLanguge"]),
                                DesignImage = Convert.ToString(dr["DesignImage"]),
                                FormIndex = Convert.ToString(dr["FormIndex"]),
                                PersonName = Convert.ToString(dr["PersonName"]),
                                PersonImage = Convert.ToString(dr["PersonImage"]),
                                DateOfBirth = Convert.ToString(dr["DateOfBirth"]),
                                DateOfDeath = Convert.ToString(dr["DateOfDeath"]),
                                CondolenceMessage = Convert.ToString(dr["CondolenceMessage"]),
                                DateOfCeremony = Convert.ToString(dr["DateOfCeremony"]),
                                PrashadTime = Convert.ToString(dr["PrashadTime"]),
                                PrayerTimeFrom = Convert.ToString(dr["PrayerTimeFrom"]),
                                PrayerTimeTo = Convert.ToString(dr["PrayerTimeTo"]),
                                Place = Convert.ToString(dr["Place"]),
                                Member1 = Convert.ToString(dr["Member1"]),
                                Member2 = Convert.ToString(dr["Member2"]),
                                Member3 = Convert.ToString(dr["Member3"]),
                                Member4 = Convert.ToString(dr["Member4"]),
                                Family1 = Convert.ToString(dr["Family1"]),
                                Family2 = Convert.ToString(dr["Family2"]),
                                Family3 = Convert.ToString(dr["Family3"]),
                                Family4 = Convert.ToString(dr["Family4"]),
                                Message = Convert.ToString(dr["Message"]),
                                Relation = Convert.ToString(dr["Relation"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"])
                            });
                        }

                        // The list is returned directly as responseObject, and RecordCount equals
                        // the row count. For example, a save whose procedure returns one row gives
                        // RecordCount 1.
                        objResponseAccountMaster.responseObject = objCondolenceCategoryBOList;
                        objResponseAccountMaster.responseCode = responseCode;
                        objResponseAccountMaster.RecordCount = dsCondolenceCategoryDetail.Tables[0].Rows.Count;
                        objResponseAccountMaster.responseMessage = responseMessage;
                    }
                    else
                    {   
                        // With zero rows, the procedure's code and message are not copied, so
                        // callers see only the fixed message and a zero count whatever the action
                        // was.
                        objResponseAccountMaster.responseMessage = "Message Not Available";
                        objResponseAccountMaster.RecordCount = 0;
                    }

                }
            }
            catch (Exception Ex)
            {
                // Every failure, including a null Action, missing settings or a database error,
                // gives code "0" and the same fixed text, and the exception details are not
                // returned.
                objResponseAccountMaster.responseCode = "0";
                objResponseAccountMaster.RecordCount = 0;
                objResponseAccountMaster.responseMessage = "Message Not Available";
            }
            return objResponseAccountMaster;
        }

    }
}
