/*
 * Builds a diet cost report for one branch and mess over a date range. The request's
 * day-month-year dates are reformatted and the Mess.GetDietCost procedure is run. Its three result
 * sets, read by position, become lists of consumed items, head-count totals and per-user meal
 * costs. Those lists are wrapped in a single DietCostBO inside the reply. They are also stored on
 * the shared instance's public properties, so the properties hold whatever the latest call
 * produced. Any exception, from date parsing, the settings lookup, the database or a column
 * conversion, is caught and returned as reply code "0" with the exception's message.
 */
using BusinessLayer.Mess.BO;
using BusinessLayer.CommonClass;
using System;
using System.Data;
using System.Web;
using dal;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class DietCost
    {
        /// <summary>
        /// Created on the first read of _getInstance and returned on every later read, so all
        /// callers share one instance and its list properties.
        /// </summary>
        private static DietCost dietCost;
        public static DietCost _getInstance
        {
            get
            {
                if (dietCost == null)
                {
                    dietCost = new DietCost();
                }
                return dietCost;
            }
        }

        /// <summary>
        /// This list and the three below are replaced by each call that reaches the result
        /// handling. They are filled from result sets 0, 1 and 2 only when set 2 has rows;
        /// otherwise they stay empty.
        /// </summary>
        public List<DietCostBO> objDietCostBOList
        {
            get; set;
        }

        public List<MessFoodConsumeList> objMessFoodConsumeList
        {
            get; set;
        }
        public List<TotalCountList> objTotalCountList
        {
            get; set;
        }
        public List<UserCostList> objUserCostList
        {
            get; set;
        }
        /// <summary>
        /// Get consumed items, head counts and meal cost per user for a date range
        /// </summary>
        /// <param name="objDietCostBO"></param>
        /// <returns>ResponseDietCostBO</returns>
        public ResponseDietCostBO AddUpdateGetMessDietCost(DietCostBO objDietCostBO)
        {
            ResponseDietCostBO objResponseDietCostBO = new ResponseDietCostBO();
            try
            {
                // The connection string comes from the "Setting" hashtable in application state,
                // so this needs a current HttpContext; without one the lookup throws and the catch
                // answers code "0".
                CommandExecutor cmdManger = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet _data = new DataSet();
                // Labels for the three expected result sets; the code below reads them by index 0,
                // 1 and 2, so the procedure must return them in that order.
                string[] _tables = { "Consume List", "Total List", "User List" };
                SpParameters _pramaters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                _pramaters.Add("@Action", DbType.String, objDietCostBO.Action, ParameterDirection.Input);
                // Only a "get" action, in any letter case, adds branch, mess and the date range;
                // any other action sends just @Action and the two output parameters. A null Action
                // throws here and lands in the catch.
                if (objDietCostBO.Action.ToLower() == "get")
                {
                    _pramaters.Add("@BranchId", DbType.Int32, objDietCostBO.BranchId, ParameterDirection.Input);
                    _pramaters.Add("@MessId", DbType.Int32, objDietCostBO.MessId, ParameterDirection.Input);

                    // ParseExact accepts only the dd-MM-yyyy layout in the invariant culture; a
                    // null, a slash-separated date or an impossible day such as 31-02 throws into
                    // the catch.
                    DateTime from = DateTime.ParseExact(objDietCostBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime to = DateTime.ParseExact(objDietCostBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The same day, month and year are resent as yyyy-MM-dd text, so day 09 of
                    // month 12 goes out ending in 12-09 after the year.
                    var FD = from.ToString("yyyy-MM-dd");
                    var ToD = to.ToString("yyyy-MM-dd");
                    _pramaters.Add("@FromDate", DbType.String, FD, ParameterDirection.Input);
                    _pramaters.Add("@ToDate", DbType.String, ToD, ParameterDirection.Input);
                }

                // Output parameters filled by the procedure and read only after ExecuteDataSet
                // returns; Convert.ToString turns a null or DBNull value into an empty string.
                _pramaters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pramaters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "[Mess]." + "[GetDietCost]", _data, _tables, _pramaters);

                var responseCode = Convert.ToString(_pramaters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_pramaters.GetOutputParamValue("@Rmessage"));

                var objDietCostBOList = new List<DietCostBO>();
                var objMessFoodConsumeList = new List<MessFoodConsumeList>();
                var objTotalCountList = new List<TotalCountList>();
                var objUserCostList = new List<UserCostList>();
                // The new lists are published before they are filled, so the properties end up
                // empty when the user result set has no rows.
                this.objDietCostBOList = objDietCostBOList;
                this.objMessFoodConsumeList = objMessFoodConsumeList;
                this.objTotalCountList = objTotalCountList;
                this.objUserCostList = objUserCostList;
                if (_data != null)
                {
                    // The per-user result set decides the outcome: with no user rows the reply is
                    // "Record not exist in database" even if the item and total sets have rows. If
                    // the procedure returns fewer than three sets, this index throws and the catch
                    // answers code "0".
                    if (_data.Tables[2].Rows.Count > 0)
                    {
                        if (_data.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in _data.Tables[0].Rows)
                            {
                                // A DBNull in a numeric column makes Convert.ToInt32 or
                                // Convert.ToDecimal throw, which discards the whole report in
                                // favour of the catch reply.
                                objMessFoodConsumeList.Add(new MessFoodConsumeList()
                                {
                                    ItemId = Convert.ToInt32(dr["Id"]),
                                    ItemName = Convert.ToString(dr["ItemName"]),
                                    UnitName = Convert.ToString(dr["Unit"]),
                                    Quantity = Convert.ToDecimal(dr["StockOut"]),
                                    Price = Convert.ToDecimal(dr["PurchasePrice"]),
                                    Total = Convert.ToDecimal(dr["Cost"]),
                                });
                            }
                        }
                        if (_data.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in _data.Tables[1].Rows)
                            {
                                objTotalCountList.Add(new TotalCountList()
                                {
                                    TotalStudent = Convert.ToInt32(dr["Student"]),
                                    TotalStaff = Convert.ToInt32(dr["Staff"]),
                                    TotalGuest = Convert.ToInt32(dr["Guest"]),
                                    TotalDays = Convert.ToInt32(dr["TotalDays"]),
                                    PerHeadCost = Convert.ToDecimal(dr["Cost"])
                                });
                            }
                        }
                        if(_data.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in _data.Tables[2].Rows)
                            {
                                // One entry per user row; MealCount is taken from the Slot column
                                // and MealCost from Cost.
                                objUserCostList.Add(new UserCostList()
                                {
                                    UserType = Convert.ToString(dr["UserType"]),
                                    UserId = Convert.ToInt32(dr["Id"]),
                                    Name = Convert.ToString(dr["UserName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MealCount = Convert.ToInt32(dr["Slot"]),
                                    MealCost = Convert.ToDecimal(dr["Cost"])
                                });
                            }
                        }

                        // All three lists go into one DietCostBO, so responseObject holds a
                        // single-element list in this branch.
                        objDietCostBOList.Add(new DietCostBO()
                        {
                            messFoodConsumeLists = objMessFoodConsumeList,
                            totalCountLists = objTotalCountList,
                            userCostLists = objUserCostList
                        }) ;
                        objResponseDietCostBO.responseObject = objDietCostBOList;
                        objResponseDietCostBO.responseCode = responseCode;
                        // RecordCount is the number of result tables, not rows: three sets give 3
                        // whatever their row counts.
                        objResponseDietCostBO.RecordCount = _data.Tables.Count;
                        objResponseDietCostBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponseDietCostBO.responseObject = null;
                        objResponseDietCostBO.responseMessage = "Record not exist in database";
                        objResponseDietCostBO.RecordCount = 0;
                        objResponseDietCostBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseDietCostBO.responseMessage = "Record not exist in database";
                    objResponseDietCostBO.RecordCount = 0;
                    objResponseDietCostBO.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                // The exception message replaces any procedure message, and responseObject keeps
                // whatever the response object was constructed with.
                objResponseDietCostBO.responseCode = "0";
                objResponseDietCostBO.responseMessage = Ex.Message;
                objResponseDietCostBO.RecordCount = 0;
            }
            return objResponseDietCostBO;
        }
    }
}
