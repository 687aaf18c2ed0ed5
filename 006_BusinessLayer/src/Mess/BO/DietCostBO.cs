/*
 * Carries a mess diet-cost request (branch, mess and a date range held as strings) and its result
 * as three lists: item consumption, headcount totals and per-person cost.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
   /// <summary>
   /// Action, BranchId, MessId, FromDate and ToDate form the request; the three lists hold results
   /// and are null until assigned.
   /// </summary>
   public class DietCostBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int MessId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<MessFoodConsumeList> messFoodConsumeLists { get; set; }
        public List<TotalCountList> totalCountLists { get; set; }
        public List<UserCostList> userCostLists { get; set; }


    }
    /// <summary>
    /// Response wrapper: a list of DietCostBO with a string code, a message and a record count.
    /// </summary>
    public class ResponseDietCostBO
    {
        public List<DietCostBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Headcounts by user type with day count and PerHeadCost; this type does no calculation.
    /// </summary>
    public class TotalCountList
    {
        public int TotalStudent { get; set; }
        public int TotalStaff { get; set; }
        public int TotalGuest { get; set; }
        public int TotalDays { get; set; }
        public decimal PerHeadCost { get; set; }
    }
    /// <summary>
    /// One person's meal count and cost, tagged by UserType.
    /// </summary>
    public class UserCostList
    {
        public string UserType { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public string FatherName { get; set; }
        public int MealCount { get; set; }
        public decimal MealCost { get; set; }

    }
    /// <summary>
    /// One consumed item with quantity, price and a stored Total.
    /// </summary>
    public class MessFoodConsumeList
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
    }
}
