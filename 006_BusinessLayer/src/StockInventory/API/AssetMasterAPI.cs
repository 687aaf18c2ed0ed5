/*
 * Runs the asset stock-inventory stored procedures on SQL Server and turns each call into a
 * ResponseAssetMaster that carries the procedure's @Rcode and @Rmessage output values. Every
 * public method takes the same path: read the connection string from the web application's
 * "Setting" table, bind fields of an AssetMasterBO as input parameters, execute one procedure,
 * then map any result rows into business objects. The lookups form a chain in which each list is
 * filtered by its parent id: categories, types by CategoryId, sub-types by AssetTypeId, names by
 * AssetSubTypeId, and stock by AssetNameId. Every method catches any exception and returns code
 * "0" with the exception message, so failures reach callers as data.
 */
using BusinessLayer.StockInventory.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// Holds one shared instance, reached through _getInstance. The methods build everything they
    /// use (executor, parameters, DataSet, lists) as locals from the AssetMasterBO passed in, so
    /// nothing from one call carries over into the next through this instance.
    /// </summary>
    public class AssetMasterAPI
    {
        /// <summary>
        /// Backing field for the shared instance. It stays null until _getInstance is first read,
        /// and after that it is never reassigned in this class.
        /// </summary>
        private static AssetMasterAPI assetMaster;
        /// <summary>
        /// Lazily created accessor. The first read builds the instance; every later read returns
        /// that same object, because the null check below only passes once.
        /// </summary>
        public static AssetMasterAPI _getInstance
        {
            get
            {
                // The instance is created on first use rather than at type load, so no
                // AssetMasterAPI object exists until some caller reads this property.
                if (assetMaster == null)
                {
                    assetMaster = new AssetMasterAPI();
                }
                return assetMaster;
            }
        }
        /// <summary>
        /// Instance-level holder for the category and asset-type lists. GetAssetCategory and
        /// GetAssetType each fill a local list of the same name instead, so no call returns rows
        /// from another call.
        /// </summary>
        private List<AssetMasterBO> objAssetMasterList { get; set; }
        public ResponseAssetMaster GetAssetCategory(AssetMasterBO objAssetMaster)
        {
            try
            {
                Hashtable hst = new Hashtable();
                // The connection string is read on each call from the Hashtable stored under
                // Application["Setting"], key "ConnectionString". Outside a web request
                // HttpContext.Current is null, and if the entry is not a Hashtable the cast fails;
                // either way the exception is caught below and returned as code "0".
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Names the result table passed to ExecuteDataSet. The mapping below reads the
                // first table by position, Tables[0], not by this name.
                string[] table = { "AssetMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // The school filter comes straight from the caller's object. An unset int property
                // arrives at the procedure as 0.
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Output parameters are seeded with 0 and an empty string; the procedure writes
                // the real status code and message into them during execution. @Rcode is declared
                // Int16, so the procedure's code must fit in the range -32768 to 32767.
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills ds with the procedure's result set. The parameter names, including the @
                // prefix, must match the procedure's declared parameters exactly for the binding
                // to work.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetCategory", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                // The output values are read only after the call, since the procedure sets them
                // while it runs. Convert.ToString turns a returned short such as 1 into the text
                // "1", which is what responseCode carries.
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetMasterBO> objAssetMasterList = new List<AssetMasterBO>();

                if (ds != null)
                {
                    // Rows are mapped only when exactly one table came back. With zero tables or
                    // with two or more, the list stays empty, but the response below is still
                    // built with the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row must have CategoryId and CategoryName columns; a missing
                            // column makes the indexer throw. A NULL CategoryId fails too, because
                            // Convert.ToInt32 cannot convert DBNull, while a NULL name becomes an
                            // empty string.
                            objAssetMasterList.Add(new AssetMasterBO
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"])
                            });
                        }
                    }
                }
                // The category list goes into responseObject as is, so a school with no categories
                // yields an empty list, not null.
                ResponseAssetMaster response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objAssetMasterList;

                return response;
            }
            catch (Exception ex)
            {
                // On any failure, whether in the connection lookup, parameter binding, execution
                // or row mapping, the partly built list is discarded and a fresh response is
                // returned instead.
                StackTrace trace = new StackTrace();
                ResponseAssetMaster response = new ResponseAssetMaster();
                // The "0" here is set by the catch block, not read from the database, and
                // responseObject is null. A caller tells this case apart only through the
                // exception text in responseMessage.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public ResponseAssetMaster SaveUpdateAssetType(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed to the procedure unchanged. This method does no branching on
                // it, so the procedure alone decides what each action value means.
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeName", DbType.String, objAssetMaster.AssetTypeName, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                // The address comes from CommonMethods.GetIPAddress at the moment of the call, not
                // from any field of the caller's object.
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without reading a result set. Only the output
                // parameters come back, and they are read on the next lines.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateAssetType", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // Save calls return no rows. A caller that needs the saved type must reload it,
                // for example through GetAssetTypeDetail or GetAssetType.
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any exception replaces the response with code "0" and the exception message. The
                // early return skips the final return below.
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Holder for the detail rows of every Get...Detail style method. Each of those methods
        /// fills a local list of the same name instead of this one.
        /// </summary>
        private List<AssetTypeDetail> objAssetTypeDetail { get; set; }
        /// <summary>
        /// Reads the full detail of asset types for a school, optionally narrowed by category,
        /// through GetAssetTypeDetail. The result has a different shape from the plain list
        /// readers: all rows go into one AssetMasterBO's AssetTypeDetail list, and responseObject
        /// holds just that single wrapper. Callers read responseObject[0].AssetTypeDetail to get
        /// the rows.
        /// </summary>
        public ResponseAssetMaster GetAssetTypeDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                // Both the school and category ids are sent as given. How a value such as 0 is
                // treated (as "all" or as no match) is decided inside the procedure, not here.
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetTypeDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    // Unlike the category and type list readers, this one indexes Tables[0]
                    // directly. If the procedure returns no result set at all, the indexer throws
                    // and the catch returns code "0". With a table of zero rows, mapping is
                    // skipped and the list stays empty.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row needs all seven columns. Id and IsActive columns go through
                            // Convert.ToInt32, so a NULL in any of them throws and fails the whole
                            // call; text columns map NULL to an empty string. If IsActive comes
                            // back as a boolean, true becomes 1 and false becomes 0.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ModifiedBy = Convert.ToString(dr["ModifiedBy"])
                            });
                        }
                    }
                    // Wraps the detail rows in a single AssetMasterBO. With zero rows the list is
                    // empty, but the one-element wrapper and the response are still built, so
                    // responseObject[0] exists on every non-exception return.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                // Returns the response built above together with the procedure's code and message.
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public ResponseAssetMaster GetAssetType(AssetMasterBO objAssetMaster)
        {
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // The category comes first, then the school. The procedure binds parameters by
                // name, so this order does not affect the result.
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetType", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetMasterBO> objAssetMasterList = new List<AssetMasterBO>();

                if (ds != null)
                {
                    // Same rule as in GetAssetCategory: rows are mapped only if exactly one table
                    // came back; otherwise an empty list is returned along with the procedure's
                    // code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAssetMasterList.Add(new AssetMasterBO
                            {
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"])
                            });
                        }
                    }
                }
                ResponseAssetMaster response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objAssetMasterList;

                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                ResponseAssetMaster response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public ResponseAssetMaster SaveUpdateAssetSubType(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                // @AssetSubTypeId identifies the row the procedure works on. Its meaning for each
                // @Action value is set by the procedure.
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeName", DbType.String, objAssetMaster.AssetSubTypeName, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure writes its result only into @Rcode and @Rmessage; no result set is
                // read.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateAssetSubType", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseAssetMaster GetAssetSubTypeDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the type id is bound here. School and category filtering, if any, must come
                // from the procedure's own joins.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetSubTypeDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Needs nine columns per row. Besides the type and category fields,
                            // AssetSubTypeId and AssetSubTypeName identify the sub-type. A NULL in
                            // any of the four id columns or in IsActive throws
                            // InvalidCastException and ends in code "0".
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ModifiedBy = Convert.ToString(dr["ModifiedBy"])
                            });
                        }
                    }
                    // Wraps the rows in one AssetMasterBO. An empty result still yields one
                    // wrapper holding an empty list.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public ResponseAssetMaster GetAssetSubType(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetSubType", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every other AssetTypeDetail field is left at its default, so ints
                            // read 0 and strings null.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"])
                            });
                        }
                    }
                    // Callers find the sub-types at responseObject[0].AssetTypeDetail, even when
                    // that list is empty.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Inserts or updates an asset name, the level that carries price, brand, size, weight and
        /// colour, under a sub-type by running SaveUpdateAssetName. Only the status code and
        /// message come back.
        /// </summary>
        public ResponseAssetMaster SaveUpdateAssetName(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                spParams.Add("@AssetNameId", DbType.Int32, objAssetMaster.AssetNameId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);
                spParams.Add("@AssetName", DbType.String, objAssetMaster.AssetName, ParameterDirection.Input);
                // Price is sent as a Double, while GetAssetNameDetail reads it back as text
                // through Convert.ToString. The shown text therefore follows the current culture's
                // number format; 12.5, for example, appears as "12,5" under a culture that uses a
                // comma as its decimal separator.
                spParams.Add("@Price", DbType.Double, objAssetMaster.Price, ParameterDirection.Input);
                spParams.Add("@Brand", DbType.String, objAssetMaster.Brand, ParameterDirection.Input);
                spParams.Add("@Size", DbType.String, objAssetMaster.Size, ParameterDirection.Input);
                spParams.Add("@Weight", DbType.String, objAssetMaster.Weight, ParameterDirection.Input);
                spParams.Add("@Color", DbType.String, objAssetMaster.Color, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's write result is reported only through the output parameters read
                // next.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateAssetName", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Reads asset-name details through GetAssetNameDetail, filtered by school, category, type
        /// and sub-type, and returns them in the single-wrapper shape. Each row carries the full
        /// chain from category down to the name, together with the name's descriptive attributes.
        /// </summary>
        public ResponseAssetMaster GetAssetNameDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                // All four filter ids are sent as supplied. Which of them the procedure treats as
                // optional is not decided here.
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetNameDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Price, Brand, Size, Color and Weight are all read as strings, so a
                            // NULL in any of them becomes an empty string rather than failing. The
                            // six id columns and IsActive still throw on NULL.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"]),
                                Price = Convert.ToString(dr["Price"]),
                                Brand = Convert.ToString(dr["Brand"]),
                                Size = Convert.ToString(dr["Size"]),
                                Color = Convert.ToString(dr["Color"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                            });
                        }
                    }
                    // The name rows go into the single wrapper. An empty result gives a wrapper
                    // holding an empty list.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Lists asset names for one sub-type through GetAssetName, mapping only AssetNameId and
        /// AssetName into the single-wrapper shape. The AssetNameId values returned here are what
        /// SaveUpdateAsset, AssignUnAssignAssetToStaff and GetCurrentAssetStock take as input.
        /// </summary>
        public ResponseAssetMaster GetAssetName(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetName", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only the id and name are filled in. Price and the other attributes
                            // stay null on these objects; GetAssetNameDetail is the reader that
                            // returns them.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"])
                            });
                        }
                    }
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Inserts or updates a stock entry for an asset name by running SaveUpdateAsset, with
        /// quantity, bill text, unit amount, GST, total and description. The added date is the one
        /// value this class converts before sending: it arrives as day-month-year text and is sent
        /// as year-month-day text. Only the status code and message are returned.
        /// </summary>
        public ResponseAssetMaster SaveUpdateAsset(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                spParams.Add("@AssetId", DbType.Int32, objAssetMaster.AssetId, ParameterDirection.Input);
                spParams.Add("@AssetBill", DbType.String, objAssetMaster.AssetBill, ParameterDirection.Input);
                spParams.Add("@AssetNameId", DbType.Int32, objAssetMaster.AssetNameId, ParameterDirection.Input);
                // The quantity is passed as an Int32 exactly as supplied. No range or sign check
                // happens here; any such rule lives in the procedure.
                spParams.Add("@AssetQuantity", DbType.Int32, objAssetMaster.AssetQuantity, ParameterDirection.Input);

                // A null or empty date sends DBNull, so the procedure sees SQL NULL, while any
                // other value must parse in the exact format below.
                if (!string.IsNullOrEmpty(objAssetMaster.AssetAddedDate))
                {
                    // ParseExact with "dd-MM-yyyy" needs two-digit day and month separated by
                    // hyphens. A one-digit day without a leading zero, slashes, or a year-first
                    // string all throw FormatException, which ends in code "0" before the
                    // procedure is run.
                    System.DateTime ddd = System.DateTime.ParseExact(objAssetMaster.AssetAddedDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed date is re-written as year-month-day text and passed as a string
                    // parameter. The fields are reordered, so a value shaped DD-MM-YYYY becomes
                    // YYYY-MM-DD.
                    spParams.Add("@AssetAddedDate", DbType.String, ddd.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // DBNull.Value is passed instead of an empty string so the procedure receives
                    // NULL rather than text that cannot be read as a date.
                    spParams.Add("@AssetAddedDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The unit amount, GST and total are each sent as supplied. No arithmetic here
                // derives TotalAmount from AssetAmountUnit and GST, so the caller's values go to
                // the procedure unchanged.
                spParams.Add("@AssetAmountUnit", DbType.Double, objAssetMaster.AssetAmountUnit, ParameterDirection.Input);
                spParams.Add("@GST", DbType.Double, objAssetMaster.GST, ParameterDirection.Input);
                spParams.Add("@TotalAmount", DbType.Double, objAssetMaster.TotalAmount, ParameterDirection.Input);
                spParams.Add("@Description", DbType.String, objAssetMaster.Description, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the save without reading a result set; the outcome is read from the output
                // parameters.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateAsset", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        /// <summary>
        /// A variant of SaveUpdateAsset that also sends manufacture and expiry dates and runs
        /// SaveUpdateAssetWithExpiry. Unlike SaveUpdateAsset, it converts none of its dates: the
        /// added, manufacture and expiry dates all go to the procedure as the caller's raw strings,
        /// and they are read back by GetAssetDetailNew.
        /// </summary>
        public ResponseAssetMaster SaveUpdateAssetWithExpiry(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                spParams.Add("@AssetId", DbType.Int32, objAssetMaster.AssetId, ParameterDirection.Input);
                spParams.Add("@AssetBill", DbType.String, objAssetMaster.AssetBill, ParameterDirection.Input);
                spParams.Add("@AssetNameId", DbType.Int32, objAssetMaster.AssetNameId, ParameterDirection.Input);
                spParams.Add("@AssetQuantity", DbType.Int32, objAssetMaster.AssetQuantity, ParameterDirection.Input);

                // These three dates skip the ParseExact step used in SaveUpdateAsset and are
                // passed as the caller's text. Their format therefore has to be one the procedure
                // itself accepts, and an empty date is not swapped for DBNull here.
                spParams.Add("@AssetAddedDate", DbType.String, objAssetMaster.AssetAddedDate, ParameterDirection.Input);
                spParams.Add("@MfgDate", DbType.String, objAssetMaster.MfgDate, ParameterDirection.Input);
                spParams.Add("@ExpiryDate", DbType.String, objAssetMaster.ExpiryDate, ParameterDirection.Input);

                spParams.Add("@AssetAmountUnit", DbType.Double, objAssetMaster.AssetAmountUnit, ParameterDirection.Input);
                spParams.Add("@GST", DbType.Double, objAssetMaster.GST, ParameterDirection.Input);
                spParams.Add("@TotalAmount", DbType.Double, objAssetMaster.TotalAmount, ParameterDirection.Input);
                spParams.Add("@Description", DbType.String, objAssetMaster.Description, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only @Rcode and @Rmessage come back; responseObject stays null on success.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateAssetWithExpiry", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseAssetMaster GetAssetDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);
                // @Action is also sent to this read procedure. What each value selects is decided
                // inside the procedure; this method maps whatever rows come back in the same way.
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetId = Convert.ToInt32(dr["AssetId"]),
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"]),
                                AssetQuantity = Convert.ToInt32(dr["AssetQuantity"]),
                                AssetAmountUnit = Convert.ToDouble(dr["AssetAmountUnit"]),
                                GST = Convert.ToDouble(dr["GST"]),
                                TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                Description = Convert.ToString(dr["Description"]),
                                AssetBill = Convert.ToString(dr["AssetBill"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Edit_AssetAddedDate = Convert.ToString(dr["Edit_AssetAddedDate"]),
                                View_AssetAddedDate = Convert.ToString(dr["View_AssetAddedDate"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                UpDatedBy = Convert.ToString(dr["UpDatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                LastUpdatedOn = Convert.ToString(dr["LastUpdatedOn"])
                            });
                        }
                    }
                    // All stock rows go into the one wrapper. Callers read them from
                    // responseObject[0].AssetTypeDetail.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Same inputs and wrapper shape as GetAssetDetail but runs GetAssetDetailNew, and each row
        /// also carries MfgDate and ExpiryDate. It is the reader that returns the dates
        /// SaveUpdateAssetWithExpiry writes.
        /// </summary>
        public ResponseAssetMaster GetAssetDetailNew(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name differs from GetAssetDetail. The parameter list is
                // identical, so both procedures must accept the same five inputs.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssetDetailNew", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The two date columns beyond GetAssetDetail's set are read as text.
                            // The procedure must return both MfgDate and ExpiryDate columns, even
                            // when they hold NULL, because a missing column throws here.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetId = Convert.ToInt32(dr["AssetId"]),
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"]),
                                AssetQuantity = Convert.ToInt32(dr["AssetQuantity"]),
                                AssetAmountUnit = Convert.ToDouble(dr["AssetAmountUnit"]),
                                GST = Convert.ToDouble(dr["GST"]),
                                TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                Description = Convert.ToString(dr["Description"]),
                                AssetBill = Convert.ToString(dr["AssetBill"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Edit_AssetAddedDate = Convert.ToString(dr["Edit_AssetAddedDate"]),
                                View_AssetAddedDate = Convert.ToString(dr["View_AssetAddedDate"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                UpDatedBy = Convert.ToString(dr["UpDatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                LastUpdatedOn = Convert.ToString(dr["LastUpdatedOn"]),
                                MfgDate = Convert.ToString(dr["MfgDate"]),
                                ExpiryDate = Convert.ToString(dr["ExpiryDate"]),
                            });
                        }
                    }
                    // The rows, with their manufacture and expiry dates, are wrapped in a single
                    // AssetMasterBO as in the other detail readers.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        public ResponseAssetMaster AssignUnAssignAssetToStaff(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // The assignment id and the staff, name and quantity fields are all sent on every
                // call. The procedure picks which ones it uses for a given @Action.
                spParams.Add("@AssignAssetId", DbType.Int32, objAssetMaster.AssignAssetId, ParameterDirection.Input);
                spParams.Add("@Action", DbType.String, objAssetMaster.Action, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objAssetMaster.CreatedBy, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objAssetMaster.StaffId, ParameterDirection.Input);
                spParams.Add("@AssetNameId", DbType.Int32, objAssetMaster.AssetNameId, ParameterDirection.Input);
                spParams.Add("@AssetQuantity", DbType.Int32, objAssetMaster.AssetQuantity, ParameterDirection.Input);
                spParams.Add("@Description", DbType.String, objAssetMaster.Description, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Any check of the quantity against the stock on hand happens inside the
                // procedure, since this method sends the request without reading stock first.
                // GetCurrentAssetStock reads the current figure.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "AssignUnAssignAssetToStaff", spParams);
                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                response = new ResponseAssetMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Reads the current stock for one asset name. Each returned row yields one AssetTypeDetail
        /// that holds only CurrentAssetStock, inside the usual single wrapper, so callers read
        /// responseObject[0].AssetTypeDetail[0].CurrentAssetStock when a row exists.
        /// </summary>
        public ResponseAssetMaster GetCurrentAssetStock(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@AssetNameId", DbType.Int32, objAssetMaster.AssetNameId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure here is named AssetCurrentStock, not GetCurrentAssetStock like the
                // method, so a search by the method's name will not find it.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "AssetCurrentStock", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A NULL stock value throws on Convert.ToInt32 and ends in code "0".
                            // With no rows the list is empty and index 0 does not exist.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                CurrentAssetStock = Convert.ToInt32(dr["CurrentAssetStock"])
                            });
                        }
                    }
                    // The stock rows are wrapped in the single AssetMasterBO like every other
                    // detail reader.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Reads staff assignments through GetAssignAssetDetail, filtered by school, category,
        /// type, sub-type and staff member. Each row carries the asset chain, the staff member's
        /// name, type and mobile number, and the assign and unassign details, returned in the
        /// single-wrapper shape.
        /// </summary>
        public ResponseAssetMaster GetAssignAssetDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);
                // @StaffId joins the four asset filters here. It is sent as supplied, and the
                // procedure decides whether 0 narrows the result or is ignored.
                spParams.Add("@StaffId", DbType.Int32, objAssetMaster.StaffId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAssignAssetDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Needs nineteen columns per row. AssetStatus and the assign and
                            // unassign dates and names are read as text, so an assignment not yet
                            // undone can return NULL there and still map, as an empty string.
                            // AssignAssetId, the type ids, the name id and AssetQuantity throw on
                            // NULL.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssignAssetId = Convert.ToInt32(dr["AssignAssetId"]),
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AssetQuantity = Convert.ToInt32(dr["AssetQuantity"]),
                                Description = Convert.ToString(dr["Description"]),
                                AssetStatus = Convert.ToString(dr["AssetStatus"]),
                                AssignOn = Convert.ToString(dr["AssignOn"]),
                                AssignBy = Convert.ToString(dr["AssignBy"]),
                                UnAssignOn = Convert.ToString(dr["UnAssignOn"]),
                                UnAssignBy = Convert.ToString(dr["UnAssignBy"]),
                            });
                        }
                    }
                    // The assignment rows are wrapped in one AssetMasterBO; an empty result still
                    // yields the one wrapper.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        public ResponseAssetMaster GetAllAssetDetail(AssetMasterBO objAssetMaster)
        {
            ResponseAssetMaster response = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] table = { "AssetTypeDetail" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objAssetMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objAssetMaster.CategoryId, ParameterDirection.Input);
                spParams.Add("@AssetTypeId", DbType.Int32, objAssetMaster.AssetTypeId, ParameterDirection.Input);
                spParams.Add("@AssetSubTypeId", DbType.Int32, objAssetMaster.AssetSubTypeId, ParameterDirection.Input);

                //Output Parameters
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure takes no @Action, so it must not declare one without a default,
                // or execution fails and the catch returns "0".
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAllAssetDetail", ds, table, spParams);

                //Output Parameters
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<AssetTypeDetail> objAssetTypeDetail = new List<AssetTypeDetail>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Identical column list to GetAssetDetail. A change to either
                            // procedure's output columns must be matched in this mapping as well,
                            // since a missing column throws and a NULL in a numeric column fails
                            // the call.
                            objAssetTypeDetail.Add(new AssetTypeDetail
                            {
                                AssetId = Convert.ToInt32(dr["AssetId"]),
                                AssetTypeId = Convert.ToInt32(dr["AssetTypeId"]),
                                AssetTypeName = Convert.ToString(dr["AssetTypeName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                AssetSubTypeId = Convert.ToInt32(dr["AssetSubTypeId"]),
                                AssetSubTypeName = Convert.ToString(dr["AssetSubTypeName"]),
                                AssetNameId = Convert.ToInt32(dr["AssetNameId"]),
                                AssetName = Convert.ToString(dr["AssetName"]),
                                AssetQuantity = Convert.ToInt32(dr["AssetQuantity"]),
                                AssetAmountUnit = Convert.ToDouble(dr["AssetAmountUnit"]),
                                GST = Convert.ToDouble(dr["GST"]),
                                TotalAmount = Convert.ToDouble(dr["TotalAmount"]),
                                Description = Convert.ToString(dr["Description"]),
                                AssetBill = Convert.ToString(dr["AssetBill"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Edit_AssetAddedDate = Convert.ToString(dr["Edit_AssetAddedDate"]),
                                View_AssetAddedDate = Convert.ToString(dr["View_AssetAddedDate"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                UpDatedBy = Convert.ToString(dr["UpDatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                LastUpdatedOn = Convert.ToString(dr["LastUpdatedOn"])
                            });
                        }
                    }
                    // Wraps every row in the single AssetMasterBO, as the other detail readers do.
                    List<AssetMasterBO> objList = new List<AssetMasterBO>();
                    objList.Add(new AssetMasterBO
                    {
                        AssetTypeDetail = objAssetTypeDetail
                    });
                    response = new ResponseAssetMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = objList;
                }
                // Returns the response built above, carrying the procedure's code, message and the
                // one-element wrapper list.
                return response;
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                response = new ResponseAssetMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }


    }
}
