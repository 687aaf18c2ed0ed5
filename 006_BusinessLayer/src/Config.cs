/*
 * Exposes named configuration values as static read-only properties. Each getter passes its own
 * key to ConfigSection.GetSetting on every read, so this class stores no values and a changed
 * setting shows up on the next read. ConfSettingList returns the whole
 * ConfigSection.ConfigSettingsList hashtable instead of a single value.
 */
using System.Collections;

namespace BusinessLayer
{
    public class Config
    {

        public static System.Collections.Hashtable ConfSettingList
        {
            get { return ConfigSection.ConfigSettingsList; }
        }

        public static string EncryptionKeyForToken
        {
            get { return ConfigSection.GetSetting("EncryptionKeyForToken"); }
        }
        public static string ApiUserName
        {
            get { return ConfigSection.GetSetting("ApiUserName"); }
        }
        public static string ApiPassword
        {
            get { return ConfigSection.GetSetting("ApiPassword"); }
        }
        public static string WrapperApiURL
        {
            get { return ConfigSection.GetSetting("WrapperApiURL"); }
        }
        public static string MCheckApiURL
        {
            get { return ConfigSection.GetSetting("MCheckApiURL"); }
        }
        /// <summary>
        /// Base URL for the three api/ steps in OrderCompleteData.QuoteConfirmComplete:
        /// ShipmentBooking, ShipmentPickup and ShipmentTracking.
        /// </summary>
        public static string SelsaNor_LogisticMockAPIUrl
        {
            get { return ConfigSection.GetSetting("SelsaNor_LogisticMockAPIUrl"); }
        }
        /// <summary>
        /// Base URL for every gateway call in this layer; the logistic steps use
        /// SelsaNor_LogisticMockAPIUrl instead.
        /// </summary>
        public static string SelsaNor_SelsaNorGetwayUrl
        {
            get { return ConfigSection.GetSetting("SelsaNor_SelsaNorGetwayUrl"); }
        }
        public static string secretkey
        {
            get { return ConfigSection.GetSetting("secretkey"); }
        }
        public static string appid
        {
            get { return ConfigSection.GetSetting("appid"); }
        }
        /// <summary>
        /// PricingData.uploadPrice sends this value as the CacheManagerID request header.
        /// </summary>
        public static string CacheManagerID
        {
            get { return ConfigSection.GetSetting("CacheManagerID"); }
        }
    }
}
