/*
 * Runs one stored procedure for company labs and turns its first result set into a typed response.
 * AddUpdateGetCompanyLabs reads the connection string from the application-level "Setting"
 * hashtable and sends the lab fields plus the caller's IP as parameters. It executes the procedure
 * into a DataSet, then maps each row of the first table to a CompanyLab. The procedure's @Rcode
 * and @Rmessage output values are copied into the response as strings. Any exception is caught and
 * turned into a response with code "0", the exception message and no list.
 */
using BusinessLayer.BO_Layer;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace BusinessLayer.API_Layer
{
    public class AllApi
    {
        #region -------- Singelton Pattern ------

        private static AllApi allapi;

        public static AllApi _getInstance
        {
            get
            {
                // Created lazily on first access with no locking, so simultaneous first calls can
                // each construct an instance.
                if (allapi == null)
                {
                    allapi = new AllApi();
                }

                return allapi;
            }
        }

        #endregion -------- Singelton Pattern ------

        public ResponseClass<BO_Layer.CompanyLab> AddUpdateGetCompanyLabs(BO_Layer.CompanyLab obj)
        {
            ResponseClass<CompanyLab> objResponse = new ResponseClass<CompanyLab>();

            try
            {
                // Throws if Application["Setting"] or its ConnectionString entry is missing, and
                // the catch below reports that as code "0".
                CommandExecutor objCE = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();
                string[] tablename = { "LabDetail" };

                SpParameters objspparam = new SpParameters(RdbmsType.SqlServer);
                // A null or blank Action is sent as "GET", so a default CompanyLab object performs
                // a read.
                objspparam.Add("@Action", DbType.String, string.IsNullOrWhiteSpace(obj.Action) ? "GET" : obj.Action, ParameterDirection.Input);
                objspparam.Add("@LabId", DbType.Int32, obj.LabId != 0 ? obj.LabId : 0, ParameterDirection.Input);
                // Blank text fields go to the procedure as DBNull rather than as empty strings.
                objspparam.Add("@LabName", DbType.String, string.IsNullOrWhiteSpace(obj.LabName) ? DBNull.Value : (object)obj.LabName, ParameterDirection.Input);
                objspparam.Add("@LabType", DbType.String, string.IsNullOrWhiteSpace(obj.LabType) ? DBNull.Value : (object)obj.LabType, ParameterDirection.Input);
                objspparam.Add("@OrganisationId", DbType.Int32, obj.OrganisationId != 0 ? obj.OrganisationId : 0, ParameterDirection.Input);
                objspparam.Add("@IsActive", DbType.Int32, obj.IsActive != 0 ? obj.IsActive : 0, ParameterDirection.Input);
                objspparam.Add("@CreatedBy", DbType.Int32, string.IsNullOrWhiteSpace(obj.CreatedBy) ? DBNull.Value : (object)obj.CreatedBy, ParameterDirection.Input);
                objspparam.Add("@IPAddress", DbType.String, (HttpContext.Current?.Request?.UserHostAddress ?? "0.0.0.0"), ParameterDirection.Input);
                objspparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objspparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateGetCompanyLab]", ds, tablename, objspparam);

                // Output values are read after execution, and Convert.ToString turns a null output
                // into an empty string.
                string Rcode = Convert.ToString(objspparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objspparam.GetOutputParamValue("@Rmessage"));




                List<CompanyLab> AllLabList = new List<CompanyLab>();


                // Only the first table is mapped. The result columns OrgMasterId and OrgName feed
                // OrganisationId and OrganisationName, and each DBNull becomes 0 or an empty
                // string.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    AllLabList = ds.Tables[0].AsEnumerable().Select(dr => new BO_Layer.CompanyLab
                    {
                        LabId = dr["LabId"] != DBNull.Value ? Convert.ToInt32(dr["LabId"]) : 0,
                        LabName = dr["LabName"] != DBNull.Value ? Convert.ToString(dr["LabName"]) : string.Empty,
                        LabType = dr["LabType"] != DBNull.Value ? Convert.ToString(dr["LabType"]) : string.Empty,
                        OrganisationId = dr["OrgMasterId"] != DBNull.Value ? Convert.ToInt32(dr["OrgMasterId"]) : 0,
                        OrganisationName = dr["OrgName"] != DBNull.Value ? Convert.ToString(dr["OrgName"]) : string.Empty,
                        CreatedBy = dr["CreatedBy"] != DBNull.Value ? Convert.ToString(dr["CreatedBy"]) : string.Empty,
                        CreatedOn = dr["CreatedOn"] != DBNull.Value ? Convert.ToString(dr["CreatedOn"]) : string.Empty,
                        IsActive = dr["IsActive"] != DBNull.Value ? Convert.ToInt32(dr["IsActive"]) : 0
                    }).ToList();
                }

                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                // With no rows the list stays empty, so recordCount is 0 and responseObject is an
                // empty list, not null.
                objResponse.recordCount = AllLabList.Count;
                objResponse.responseObject = AllLabList;
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.recordCount = 0;
                objResponse.responseObject = null;
            }

            return objResponse;

        }


    }
}
