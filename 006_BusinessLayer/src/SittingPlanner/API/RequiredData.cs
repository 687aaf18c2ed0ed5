/*
 * Looks up seating-planner data by calling SQL Server stored procedures in the SittingPlanner
 * schema and returning their result tables as JSON text. Each method reads the connection string
 * from the application-level "Setting" hashtable and adds its inputs plus the @Rcode and @Rmessage
 * outputs. It runs the procedure through CommandExecutor into a new DataSet, then copies the two
 * output values into the response. Tables are serialized with Json.NET, and RecordCount is taken
 * from the first table's rows. Any exception is caught, and the response then carries code "0" and
 * the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SittingPlanner.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SittingPlanner.API
{
    public class RequiredData
    {
        /// <summary>
        /// Holds the single shared instance handed out by _getInstance; stays null until the first
        /// read.
        /// </summary>
        private static RequiredData requiredData;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read;
        /// the class has no other fields, so each method depends only on its argument and the
        /// application settings.
        /// </summary>
        public static RequiredData _getInstance
        {
            get
            {
                if (requiredData == null)
                {
                    requiredData = new RequiredData();
                }
                return requiredData;
            }
        }
        /// <summary>
        /// Sends the caller's class/section pairs to the procedure as one structured table and
        /// returns the first result table as JSON. An empty ClassandSectionList sends an empty
        /// table; a null list makes the foreach throw, which ends in the catch with code "0".
        /// </summary>
        public ResponseRequiredDataBO GetStudentRecordClassandSectionwise(RequiredDataBO objRequiredData)
        {
            string requiredJsonData = string.Empty;
            ResponseRequiredDataBO responseRequiredDataBO = new ResponseRequiredDataBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                // Needs an active ASP.NET request whose application state holds a "Setting"
                // hashtable; if HttpContext.Current is null or the key is missing, the next
                // dereference throws and the catch path returns code "0" with the exception text.
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                int count = 0;
                // Columns are added without a data type, so each holds strings; ClassId,
                // SectionId, RowNo is also the column order in which the rows are sent.
                DataTable DTClassandSection = new DataTable();
                DTClassandSection.Columns.Add("ClassId");
                DTClassandSection.Columns.Add("SectionId");
                DTClassandSection.Columns.Add("RowNo");
                foreach (var item in objRequiredData.ClassandSectionList)
                {
                    // RowNo numbers the pairs from 1 in list order, e.g. pairs (3,1) and (3,2)
                    // become rows (3,1,1) and (3,2,2).
                    count++;
                    DTClassandSection.Rows.Add(item.ClassId, item.SectionId, count);
                }

                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Buildings" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@Action", DbType.String, objRequiredData.Action, ParameterDirection.Input);
                // The structured parameter carries the whole table in a single procedure call.
                spsGetMenu.AddSQL("@source_key_list", SqlDbType.Structured, DTClassandSection, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[GetStudentRecordClassandSectionwise]", dataset, tableName, spsGetMenu);
                // Output values are read only after ExecuteDataSet returns; Convert.ToString turns
                // a null or DBNull value into an empty string, so responseCode is "" if the
                // procedure leaves @Rcode unset.
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));

                if (dataset != null)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name; two rows give "[{...},{...}]" and RecordCount 2, while
                        // with no tables the JSON stays an empty string.
                        var json = JsonConvert.SerializeObject(dataset.Tables[0]);
                        requiredJsonData = json;

                    }
                    // With zero tables the record count is 0.
                    responseRequiredDataBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRequiredDataBO.RecordCount = 0;
                }

                // The response always wraps exactly one RequiredDataBO holding the JSON text, even
                // when that text is empty.
                List<RequiredDataBO> requiredDataresponse = new List<RequiredDataBO>();
                requiredDataresponse.Add(new RequiredDataBO { RequiredJSONData = requiredJsonData });

                responseRequiredDataBO.responseCode = responsecode;
                responseRequiredDataBO.responseMessage = responsemessage;
                responseRequiredDataBO.responseObject = requiredDataresponse;
                return responseRequiredDataBO;
            }
            catch (Exception ex)
            {
                // On any exception the response carries code "0", zero records and the exception
                // message; responseObject is not assigned on this path.
                responseRequiredDataBO.responseCode = "0";
                responseRequiredDataBO.RecordCount = 0;
                responseRequiredDataBO.responseMessage = ex.Message;
            }
            return responseRequiredDataBO;
        }

        /// <summary>
        /// Fetches class/section data for a branch, date and shift and returns three result tables
        /// as three JSON strings in one RequiredDataBO: table 0 as RequiredJSONData, table 1 as
        /// StudentJSONData and table 2 as RollNoJSONData.
        /// </summary>
        public ResponseRequiredDataBO GetClassandSection(RequiredDataBO objRequiredData)
        {
            string requiredJsonClassandSectionData = string.Empty;
            string StudentJsonData = string.Empty;
            string RollNoJSONData = string.Empty;
            ResponseRequiredDataBO responseRequiredDataBO = new ResponseRequiredDataBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];                
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Buildings", "Students", "abc" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@Branch", DbType.String, objRequiredData.BranchId, ParameterDirection.Input);
                // Date travels as a string exactly as the caller supplied it; nothing here parses
                // or checks its format.
                spsGetMenu.Add("@Date", DbType.String, objRequiredData.Date, ParameterDirection.Input);
                spsGetMenu.Add("@Shift", DbType.Int32, objRequiredData.Shift, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[GetClassandSection]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));

                if (dataset != null)
                {
                    // Once any table comes back, at least three are expected; with only one or
                    // two, Tables[1] or Tables[2] throws and the catch path returns code "0".
                    if (dataset.Tables.Count > 0)
                    {
                        var json = JsonConvert.SerializeObject(dataset.Tables[0]);
                        requiredJsonClassandSectionData = json;
                        var json1 = JsonConvert.SerializeObject(dataset.Tables[1]);
                        StudentJsonData = json1;
                        var json2 = JsonConvert.SerializeObject(dataset.Tables[2]);
                        RollNoJSONData = json2;
                    }
                    // RecordCount counts only the first table's rows; the student and roll-number
                    // tables do not add to it.
                    responseRequiredDataBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRequiredDataBO.RecordCount = 0;
                }

                List<RequiredDataBO> requiredDataresponse = new List<RequiredDataBO>();
                requiredDataresponse.Add(new RequiredDataBO { RequiredJSONData = requiredJsonClassandSectionData, StudentJSONData = StudentJsonData, RollNoJSONData = RollNoJSONData });

                responseRequiredDataBO.responseCode = responsecode;
                responseRequiredDataBO.responseMessage = responsemessage;
                responseRequiredDataBO.responseObject = requiredDataresponse;
                return responseRequiredDataBO;
            }
            catch (Exception ex)
            {
                responseRequiredDataBO.responseCode = "0";
                responseRequiredDataBO.RecordCount = 0;
                responseRequiredDataBO.responseMessage = ex.Message;
            }
            return responseRequiredDataBO;
        }

        /// <summary>
        /// Follows the same steps as GetStudentRecordClassandSectionwise, but with branch,
        /// building, date and shift as scalar inputs; only the first result table is serialized.
        /// </summary>
        public ResponseRequiredDataBO StudentPlanRecord(RequiredDataBO objRequiredData)
        {
            string requiredJsonClassandSectionData = string.Empty;
            ResponseRequiredDataBO responseRequiredDataBO = new ResponseRequiredDataBO();
            try
            {
                DataSet dataset = new DataSet();
                System.Collections.Hashtable hastabe1 = new System.Collections.Hashtable();
                hastabe1 = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string constring = (string)hastabe1["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(constring, true);
                string[] tableName = { "Buildings" };
                SpParameters spsGetMenu = new SpParameters(RdbmsType.SqlServer);
                spsGetMenu.Add("@BranchId", DbType.String, objRequiredData.BranchId, ParameterDirection.Input);
                spsGetMenu.Add("@BuildingMasterId", DbType.Int32, objRequiredData.BuildingMasterId, ParameterDirection.Input);
                spsGetMenu.Add("@Date", DbType.String, objRequiredData.Date, ParameterDirection.Input);
                spsGetMenu.Add("@Shift", DbType.Int32, objRequiredData.Shift, ParameterDirection.Input);
                spsGetMenu.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spsGetMenu.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[SittingPlanner].[StudentPlanRecord]", dataset, tableName, spsGetMenu);
                string responsecode = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rcode"));
                string responsemessage = Convert.ToString(spsGetMenu.GetOutputParamValue("@Rmessage"));

                if (dataset != null)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        var json = JsonConvert.SerializeObject(dataset.Tables[0]);
                        requiredJsonClassandSectionData = json;

                    }
                    responseRequiredDataBO.RecordCount = dataset.Tables.Count > 0 ? dataset.Tables[0].Rows.Count : 0;
                }
                else
                {
                    responseRequiredDataBO.RecordCount = 0;
                }

                List<RequiredDataBO> requiredDataresponse = new List<RequiredDataBO>();
                requiredDataresponse.Add(new RequiredDataBO { RequiredJSONData = requiredJsonClassandSectionData });

                responseRequiredDataBO.responseCode = responsecode;
                responseRequiredDataBO.responseMessage = responsemessage;
                responseRequiredDataBO.responseObject = requiredDataresponse;
                return responseRequiredDataBO;
            }
            catch (Exception ex)
            {
                responseRequiredDataBO.responseCode = "0";
                responseRequiredDataBO.RecordCount = 0;
                responseRequiredDataBO.responseMessage = ex.Message;
            }
            return responseRequiredDataBO;
        }

    }
}
