/*
 * Runs event-category operations against SQL Server stored procedures and wraps each outcome in a
 * ResponseEventCategoryBO. Each method reads the connection string from the application-wide
 * "Setting" hashtable, builds parameters, and runs a procedure through CommandExecutor. The two
 * save methods pass through the procedure's @Rcode and @Rmessage output values. The listing method
 * ignores those outputs, maps the first result table into EventCategoryList rows and sets its own
 * code and message. Any exception is caught and returned as code "0" with the exception text, so
 * callers get a response rather than an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Web;
using System.Web.UI.WebControls;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;

namespace BusinessLayer.RALVINEX.API
{
    public class EventCategory
    {
        #region
        /// <summary>
        /// Backing field for the single instance returned by _getInstance; it lives for the whole
        /// application domain, so state stored on it is seen by every request.
        /// </summary>
        private static EventCategory objectEventCategory;
        public static EventCategory _getInstance
        {
            get
            {
                // The instance is built on first access and reused by every later call.
                if (objectEventCategory == null)
                {
                    objectEventCategory = new EventCategory();
                }
                return objectEventCategory;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Saves one category from Id, BranchId, CreatedBy and CategoryName, plus the caller's IP
        /// address from CommonMethods. The response code and message are whatever the
        /// SaveEventCategory procedure writes to its output parameters, converted to strings, and
        /// responseObject is always null.
        /// </summary>
        public ResponseEventCategoryBO SaveEventCategory(EventCategoryBO objEventCategoryBO)
        {
            ResponseEventCategoryBO objResponse = null;
            try
            {
                // HttpContext.Current is null outside an HTTP request, and a missing "Setting"
                // entry also fails here; both cases surface as NullReferenceException and end in
                // the catch block with code "0".
                Hashtable setting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor ocms_executor = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);// getting connection string from hashtable

                DataSet ocms_Dataset = new DataSet();

                SpParameters ocms_SpParameters = new SpParameters(RdbmsType.SqlServer);
                ocms_SpParameters.Add("@BranchId", DbType.Int32, objEventCategoryBO.BranchId, ParameterDirection.Input);
                ocms_SpParameters.Add("@Id", DbType.Int32, objEventCategoryBO.Id, ParameterDirection.Input);
                ocms_SpParameters.Add("@CreatedBy", DbType.Int32, objEventCategoryBO.CreatedBy, ParameterDirection.Input);
                ocms_SpParameters.Add("@CategoryName", DbType.String, objEventCategoryBO.CategoryName, ParameterDirection.Input);
                ocms_SpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input); // requires from common class
                // The values given for the two output parameters are placeholders; the real values
                // are read back with GetOutputParamValue after the procedure has run.
                ocms_SpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ocms_SpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ocms_executor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveEventCategory", ocms_SpParameters);

                string ocms_rcode = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rcode"));
                string ocms_rmessage = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseEventCategoryBO();

                objResponse.responseCode = ocms_rcode;
                objResponse.responseMessage = ocms_rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseEventCategoryBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
        #endregion

        #region
        /// <summary>
        /// Holds the list built by the most recent GetEventCategory call on the shared instance; it
        /// stays null until that method first reaches the mapping step.
        /// </summary>
        public List<EventCategoryList> objEventCategoryList { get; set; }
        /// <summary>
        /// Lists the categories for one branch. For example, three rows give code "1", "Show
        /// Record" and RecordCount 3. No rows give code "0", "Record not found" and RecordCount 0,
        /// yet responseObject still holds a one-element list whose EventCategoryList is empty.
        /// </summary>
        public ResponseEventCategoryBO GetEventCategory(EventCategoryBO objEventCategoryBO)
        {
            ResponseEventCategoryBO objResponse = null;
            try
            {
                Hashtable setting = ((Hashtable)HttpContext.Current.Application["Setting"]);               
                CommandExecutor ocms_executor = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);// getting connection string from hashtable

                DataSet ocms_Dataset = new DataSet();

                // Names the first result set "CategoryList" when the dataset is filled; the code
                // below still reaches it by index as Tables[0].
                string[] ocms_tables = new string[] { "CategoryList" };

                SpParameters ocms_SpParameters = new SpParameters(RdbmsType.SqlServer);
                ocms_SpParameters.Add("@BranchId", DbType.Int32, objEventCategoryBO.BranchId, ParameterDirection.Input);
                ocms_SpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ocms_SpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ocms_executor.ExecuteDataSet(CommandType.StoredProcedure, "GetEventCategory", ocms_Dataset, ocms_tables, ocms_SpParameters);

                string ocms_rcode = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rcode"));
                string ocms_rmessage = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rmessage"));
                // This list is built per call and then also stored on the shared instance. Concurrent
                // requests write to the same property, so read the list from the returned response
                // rather than from this property.
                List<EventCategoryList> categoryList = new List<EventCategoryList>();
                if (ocms_Dataset != null)
                {
                    // If the procedure returns no result set, Tables[0] throws, and the catch
                    // block turns that into code "0" with the exception message.
                    if (ocms_Dataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ocms_Dataset.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull Id or BranchId, which fails the
                            // whole call with code "0". Convert.ToString turns a null name or date
                            // into an empty string, and it formats a date value with the server's
                            // current culture.
                            categoryList.Add(new EventCategoryList
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                CategoryName = Convert.ToString(item["CategoryName"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                            });
                        }

                    }
                    objEventCategoryList = categoryList;
                    List<EventCategoryBO> Catlist = new List<EventCategoryBO>();
                    // responseObject is typed as a list of EventCategoryBO, so the rows travel
                    // inside a single wrapper object's EventCategoryList rather than as the list
                    // itself.
                    Catlist.Add(new EventCategoryBO
                    {
                        EventCategoryList = categoryList
                    });

                    objResponse = new ResponseEventCategoryBO();

                    objResponse.responseObject = Catlist;
                    if (ocms_Dataset.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = ocms_Dataset.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseEventCategoryBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseEventCategoryBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
        #endregion
        #region
        /// <summary>
        /// Records results for one event, together with the staff ids it covers, by calling the
        /// SaveEventResults procedure. If StaffIdListEvent is null, the foreach throws and the call
        /// returns code "0". An empty list sends a table with no rows.
        /// </summary>
        public ResponseEventCategoryBO SaveEventResult(EventCategoryBO objEventCategoryBO)
        {
            ResponseEventCategoryBO objResponse = null;
            try
            {
                Hashtable setting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor ocms_executor = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);// getting connection string from hashtable
                DataSet ocms_Dataset = new DataSet();

                DataTable dtstaffIdListEvent = new DataTable();
                // The column is added without a type, so it defaults to string and the server
                // converts each value. SqlClient matches table-valued parameter columns by
                // position, so this single column must line up with the first column of the
                // procedure's table type.
                dtstaffIdListEvent.Columns.Add("StaffId");

                foreach (var item in objEventCategoryBO.StaffIdListEvent)
                {
                    dtstaffIdListEvent.Rows.Add(item.StaffId);
                }

                SpParameters ocms_SpParameters = new SpParameters(RdbmsType.SqlServer);
                ocms_SpParameters.Add("@EventId", DbType.Int32, objEventCategoryBO.EventId, ParameterDirection.Input);
                ocms_SpParameters.Add("@Results", DbType.String, objEventCategoryBO.Results, ParameterDirection.Input);
                ocms_SpParameters.Add("@OverAllResult", DbType.String, objEventCategoryBO.OverAllResult, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is needed here because DbType has no
                // table-valued member, so the generic Add used for the other parameters cannot
                // pass a DataTable.
                ocms_SpParameters.AddSQL("@StaffIdListEvent", SqlDbType.Structured, dtstaffIdListEvent, ParameterDirection.Input);
                ocms_SpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ocms_SpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ocms_executor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveEventResults", ocms_SpParameters);

                string ocms_rcode = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rcode"));
                string ocms_rmessage = Convert.ToString(ocms_SpParameters.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseEventCategoryBO();

                // As in SaveEventCategory, the procedure's own code and message are returned
                // unchanged, and no data object is attached.
                objResponse.responseCode = ocms_rcode;
                objResponse.responseMessage = ocms_rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseEventCategoryBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
        #endregion
    }

}
