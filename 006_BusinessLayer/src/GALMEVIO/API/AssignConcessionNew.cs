/*
 * Adds two methods to AssignConcession that call fee procedures and return the first result table
 * as one JSON string in dtasstring, not as mapped objects. Both read the connection string from
 * application state, add @Rmessage and @Rcode outputs, run the procedure through CommandExecutor,
 * and copy the outputs and row count into the response. Each call also sets the shared
 * objAssignConcessionList property on the instance to an empty list.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using global::dal;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class AssignConcession
    {
        /// <summary>
        /// Sends every item of assignConcessionList, with its Remarks, to
        /// Fee.AddUpdateGetDeleteAssignConcession. The same parameters go out whatever the Action
        /// value, since there is no get/save branching here. The list must therefore be non-null
        /// for every action, or the foreach throws into the catch.
        /// </summary>
        public ResponseAssignConcessionBO AddUpdateGetAssignConcessionNew(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                string JSONString = string.Empty;
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];

                // Five string-typed columns in positional order, with Remarks last to match the
                // Rows.Add call below.
                DataTable dtAssignConcessionlist = new DataTable();
                dtAssignConcessionlist.Columns.Add("BranchId");
                dtAssignConcessionlist.Columns.Add("Cid");
                dtAssignConcessionlist.Columns.Add("StudentId");
                dtAssignConcessionlist.Columns.Add("IsActive");
                dtAssignConcessionlist.Columns.Add("Remarks");

                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAssignConcessionBO.Action, ParameterDirection.Input);

                foreach (var item in objAssignConcessionBO.assignConcessionList)
                {
                    dtAssignConcessionlist.Rows.Add(item.BranchId, item.Cid, item.StudentId, item.IsActive, item.Remarks);
                }
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                // The procedure's parameter is @ClassId, filled from CurrentClassId.
                objSpParameters.Add("@ClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                objSpParameters.Add("@FeeGroupId", DbType.Int32, objAssignConcessionBO.FeeGroupId, ParameterDirection.Input);
                objSpParameters.AddSQL("@AssignConcessionDetails", SqlDbType.Structured, dtAssignConcessionlist, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objAssignConcessionBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetDeleteAssignConcession", dsSQL, tables, objSpParameters);

                // No local of this name is declared here, so this line sets the shared property on
                // the instance to a new empty list, which nothing below adds to.
                objAssignConcessionList = new List<AssignConcessionList>();
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        // An empty first table leaves JSONString as an empty string, not "[]".
                        JSONString = JsonConvert.SerializeObject(dsSQL.Tables[0]);

                    }
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                         dtasstring  = JSONString
                    });
                    response.responseCode = Rcode;
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

        /// <summary>
        /// Report through Fee.SP_GetAssignConcession, filtered by branch, class, section,
        /// concession and fee group, and by a month-order range from FromMonthOrder to
        /// ToMonthOrder. The result table comes back as JSON, and RecordCount holds its row count.
        /// </summary>
        public ResponseAssignConcessionBO AssignConcessionReportNew(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                string JSONString = string.Empty;
                DataSet dsSQL = new DataSet();


                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];
                
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAssignConcessionBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                objSpParameters.Add("@FeeGroupId", DbType.Int32, objAssignConcessionBO.FeeGroupId, ParameterDirection.Input);
                objSpParameters.Add("@ToMonthOrder", DbType.Int32, objAssignConcessionBO.ToMonthOrder, ParameterDirection.Input);
                objSpParameters.Add("@FromMonthOrder", DbType.Int32, objAssignConcessionBO.FromMonthOrder, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SP_GetAssignConcession", dsSQL, tables, objSpParameters);

                // Also sets the shared instance property to an empty list, as the save method
                // does.
                objAssignConcessionList = new List<AssignConcessionList>();
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(dsSQL.Tables[0]);
                    }
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        dtasstring = JSONString
                    });
                    response.responseCode = Rcode;
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", zero records and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

    }
}
