/*
 * Groups string constants by purpose into structs that have only static fields: cache key names,
 * user role names, failure texts for a device search, and four-letter application event codes. The
 * fields are static readonly rather than const, so they are read at run time and cannot be used as
 * switch case labels or attribute arguments.
 */
using System;

namespace BusinessLayer
{
    /// <summary>
    /// Each cache key string equals its field name, so a key seen in the cache can be traced back
    /// to its field by name.
    /// </summary>
    public struct CacheConstant
    {
        //constant for caching
        public static  readonly String RedisCacheConstant = "RedisCacheConstant";
        public static readonly String PhoneModelTac = "PhoneModelTac";
        public static readonly String PhoneModelDetails = "PhoneModelDetails";
        public static readonly String GradingDetails = "GradingDetails";
        public static readonly String PricingDetails = "PricingDetails";
        public static readonly String McheckPhoneGradingDetails = "McheckPhoneGradingDetails";
        public static readonly String EnterprisePartnerModelConstant = "EnterprisePartnerModelConstant";
        public static readonly String McheckDefaultPricingConstant = "McheckDefaultPricingConstant";
        public static readonly String MasterPhoneModelList = "MasterPhoneModelList";
    }

        /// <summary> Business layer constants</summary>
         public struct BusinessLayerConstants
        {
        //Constant for user role
        public static readonly String UserRoleAssociate = "associate";
        /// <summary>
        /// Both role values are lowercase; whether a user's role is compared with or without case
        /// is up to the caller.
        /// </summary>
        public static readonly String UserRoleAdmin = "admin";
         }
    public struct FailedSearchConstant
    {
        public static readonly string piceasoftFailed = "M-Number validation failed";
        public static readonly string LostStolenFailed = "Lost & Stolen failed";
        public static readonly string CatalogFailed = "Device not available in catalog";
        public static readonly string AlreadyTradeFailed = "Phone already trade-in";
        public static readonly string ReciperoFailed = "Recipero failed - Invalid IMEI";
    }
    /// <summary>
    /// Seven codes, each made of four uppercase letters.
    /// </summary>
    public struct ApplicationEventCode
    {
        public static readonly string Search = "SRCH";
        public static readonly string ColorCapacity = "COCA";
        public static readonly string Inspection = "INSP";
        public static readonly string OfferedPrice = "PRIC";
        public static readonly string Customer = "CUST";
        public static readonly string TermsCondition = "TNCD";
        public static readonly string CompleteTrade = "CTRD";
    }
}
