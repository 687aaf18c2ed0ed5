/*
 * Manages subject batches and the assignment of students to those batches through two stored
 * procedures. Each public method picks a parameter set from the caller's Action, runs its
 * procedure, and maps the first returned table into business objects. The response carries the
 * mapped rows, the count, and the procedure's output code and message. Both methods overwrite the
 * same list property on a single shared instance, so that property reflects whichever call ran
 * last. Any exception is caught and reported as code "0" with "Data Not Available".
 */
using BusinessLayer.EnquiryBot.BO;
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class SubjectbatchMaster
    {
        private static SubjectbatchMaster subjectbatchMaster;
        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards. Every
        /// caller therefore shares the list property below.
        /// </summary>
        public static SubjectbatchMaster _getInstance
        {
            get
            {
                if (subjectbatchMaster == null)
                {
                    subjectbatchMaster = new SubjectbatchMaster();
                }
                return subjectbatchMaster;
            }
        }

        /// <summary>
        /// Set by both methods, each time to a new list, before rows are read. Its content belongs
        /// to the last call made through the shared instance. A mapping failure leaves it holding
        /// only the rows added before the error.
        /// </summary>
        public List<SubjectbatchMasterBO> objSubjectbatchMasterBOList { get; set; }
        /// <summary>
        /// Handles batch save, update and delete, along with two filtered listings and one
        /// branch-wide listing, all through a single procedure. The mode is chosen by Action.
        /// </summary>
        public ResponseSubjectbatchMasterBO AddUpdateGetSubjectbatchMaster(SubjectbatchMasterBO objSubjectbatchMasterBO)
        {
            ResponseSubjectbatchMasterBO objresponse = new ResponseSubjectbatchMasterBO();
            try
            {
                System.Collections.Hashtable hashTable = new System.Collections.Hashtable();
                // The connection string is read from the "Setting" hashtable in application state.
                // Without a current HttpContext this throws and the catch block answers.
                dal.CommandExecutor oCommandExecutor = new dal.CommandExecutor((String)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                String[] tablename = new string[] { "Subject Batch Master" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", System.Data.DbType.String, objSubjectbatchMasterBO.Action, System.Data.ParameterDirection.Input);
                // Actions match case-insensitively because of ToLower. A null Action throws at
                // this point and is caught. Every branch below adds the same nine parameter names,
                // so the procedure always receives a full set, with unused ones sent as database
                // nulls.
                if (objSubjectbatchMasterBO.Action.ToLower() == "save" || objSubjectbatchMasterBO.Action.ToLower() == "update")
                {
                    if (objSubjectbatchMasterBO.Action.ToLower() == "save")
                    {
                        // A new batch has no id yet, so BatchId is sent as null. IsActive is taken
                        // from the caller only on save.
                        parms.Add("@BatchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                        parms.Add("@IsActive", System.Data.DbType.String, objSubjectbatchMasterBO.IsActive, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        // Update identifies the batch by its id and sends IsActive as null, so an
                        // update never passes an active flag.
                        parms.Add("@BatchId", System.Data.DbType.Int32, objSubjectbatchMasterBO.BatchId, System.Data.ParameterDirection.Input);
                        parms.Add("@IsActive", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    }
                    // Save and update share these fields. CreatedOn is always sent as null, so any
                    // timestamp must come from the procedure.
                    parms.Add("@BatchName", System.Data.DbType.String, objSubjectbatchMasterBO.BatchName, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.String, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, objSubjectbatchMasterBO.ClassId, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, objSubjectbatchMasterBO.SectionId, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, objSubjectbatchMasterBO.SubjectId, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, objSubjectbatchMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);

                }
                else if (objSubjectbatchMasterBO.Action.ToLower() == "delete")
                {
                    // Delete needs only the batch id, branch and the user performing it. The
                    // descriptive fields are sent as nulls.
                    parms.Add("@BatchId", System.Data.DbType.Int32, objSubjectbatchMasterBO.BatchId, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.String, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@IsActive", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, objSubjectbatchMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objSubjectbatchMasterBO.Action.ToLower() == "classwisebatch")
                {
                    // Lists the batches for one class and section within a branch. Subject is left
                    // null so it does not narrow the result.
                    parms.Add("@BatchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.String, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, objSubjectbatchMasterBO.ClassId, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, objSubjectbatchMasterBO.SectionId, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@IsActive", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objSubjectbatchMasterBO.Action.ToLower() == "subjectwisebatch")
                {
                    // Same as the class listing, but also narrowed by subject.
                    parms.Add("@BatchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.String, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, objSubjectbatchMasterBO.ClassId, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, objSubjectbatchMasterBO.SectionId, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, objSubjectbatchMasterBO.SubjectId, System.Data.ParameterDirection.Input);
                    parms.Add("@IsActive", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Any unrecognised Action, including an empty one, falls here. It sends only
                    // the branch and leaves every other filter null.
                    parms.Add("@BatchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.String, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@IsActive", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }                
                // The IP address and the two output parameters are added after the branch-specific
                // set, so they are present for every Action.
                parms.Add("@IpAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                parms.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                parms.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // The output code and message are read back only after this call completes.
                oCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[SubjectBatchMaster]", ds, tablename, parms);
                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmssg = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<SubjectbatchMasterBO> objSubjectbatchMasterBOList = new List<SubjectbatchMasterBO>();
                // The local list has the same name as the property. Writing "this." is what stores
                // it in the property; without it the local would be assigned to itself.
                this.objSubjectbatchMasterBOList = objSubjectbatchMasterBOList;

                if (ds != null)
                {

                    // If the procedure produced no result set, Tables[0] throws and the catch
                    // block answers with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every integer column, such as BatchId, BranchId or IsActive, goes
                            // through Convert.ToInt32 with no null check. One NULL in any row
                            // throws and discards the whole result. Text columns that are NULL
                            // become empty strings.
                            objSubjectbatchMasterBOList.Add(new SubjectbatchMasterBO
                            {
                                BatchId = Convert.ToInt32(dr["BatchId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BatchName = Convert.ToString(dr["BatchName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });

                        }

                        // The same list object is both returned here and kept on the property, so
                        // a change made through one shows in the other.
                        objresponse.responseObject = objSubjectbatchMasterBOList;
                        objresponse.responseCode = Rcode;
                        // Matches the list length, because each row yields one item or else the
                        // call fails.
                        objresponse.RecordCount = ds.Tables[0].Rows.Count;
                        objresponse.responseMessage = Rmssg;

                    }
                    else
                    {
                        // With no rows returned, the procedure's code is still passed back, but
                        // its message is replaced and no list is attached.
                        objresponse.responseMessage = "Data Not Available";
                        objresponse.RecordCount = 0;
                        objresponse.responseCode = Rcode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from configuration, the database or mapping all end here with the same
                // code and message.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = "Data Not Available";
            }
            return objresponse;
        }

        /// <summary>
        /// Assigns several students to a batch at once, or lists assignments for a branch. It uses
        /// a second procedure and the same response type and shared list as the batch method.
        /// </summary>
        public ResponseSubjectbatchMasterBO StduentBatchAssign(SubjectbatchMasterBO objSubjectbatchMasterBO)
        {
            ResponseSubjectbatchMasterBO objresponse = new ResponseSubjectbatchMasterBO();
            try
            {
                System.Collections.Hashtable hashTable = new System.Collections.Hashtable();
                dal.CommandExecutor oCommandExecutor = new dal.CommandExecutor((String)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // The name for the single table being filled; the rows are read back by position
                // as Tables[0].
                String[] tablename = new string[] { "Student Batch Relation" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", System.Data.DbType.String, objSubjectbatchMasterBO.Action, System.Data.ParameterDirection.Input);
                // "assign" matches case-insensitively. Any other Action, including an empty
                // string, falls to the listing branch below, and a null Action throws and is
                // caught. Both branches add the same six parameter names.
                if (objSubjectbatchMasterBO.Action.ToLower() == "assign")
                {
                    parms.Add("@StudentId", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // All students are passed together in one string, while the single StudentId
                    // parameter stays null. How the string is split is left to the procedure.
                    parms.Add("@StudentIds", System.Data.DbType.String, objSubjectbatchMasterBO.StudentIds, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchId", System.Data.DbType.Int32, objSubjectbatchMasterBO.BatchId, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.Int32, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    // The creator is passed as Int32 in this method, while the batch method passes
                    // it as String.
                    parms.Add("@CreatedBy", System.Data.DbType.Int32, objSubjectbatchMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);

                }
                else
                {
                    // The listing mode filters by branch only and sends every other input as null.
                    parms.Add("@StudentId", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@StudentIds", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@BranchId", System.Data.DbType.Int32, objSubjectbatchMasterBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@CreatedOn", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                parms.Add("@IpAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                parms.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                parms.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Output code and message are read only after execution returns.
                oCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[StudentSubjectBatchRelation]", ds, tablename, parms);
                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmssg = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<SubjectbatchMasterBO> objSubjectbatchMasterBOList = new List<SubjectbatchMasterBO>();
                // Overwrites the same shared property that the batch method uses, so reading it
                // after this call gives assignment rows instead.
                this.objSubjectbatchMasterBOList = objSubjectbatchMasterBOList;

                if (ds != null)
                {

                    // A missing result set makes Tables[0] throw, and the catch block returns code
                    // "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId and RollNo are read as strings, while AssignId, BranchId,
                            // ClassId, SectionId, BatchId and IsActive are converted to integers.
                            // A NULL in any of those integer columns throws and discards all rows.
                            objSubjectbatchMasterBOList.Add(new SubjectbatchMasterBO
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                BatchId = Convert.ToInt32(dr["BatchId"]),
                                BatchName = Convert.ToString(dr["BatchName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])
                            });

                        }

                        objresponse.responseObject = objSubjectbatchMasterBOList;
                        objresponse.responseCode = Rcode;
                        // Equal to the number of mapped items, because each row adds one.
                        objresponse.RecordCount = ds.Tables[0].Rows.Count;
                        objresponse.responseMessage = Rmssg;

                    }
                    else
                    {
                        // Unlike the batch method, this empty-result branch does not copy Rcode.
                        // The response code is left at whatever value a new response object starts
                        // with.
                        objresponse.responseMessage = "Data Not Available";
                        objresponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // All failures end in the same code "0" and "Data Not Available", with no rows
                // attached.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = "Data Not Available";
            }
            return objresponse;
        }
    }
}
