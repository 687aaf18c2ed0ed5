/*
 * Wraps six gateway lookups for quotes, order status and inspections. Each method serializes its
 * model, sends it with the caller's headers through a new RequestManager, and deserializes the
 * reply into a list. GetOrderStatus calls RequestManager.Get; the other five call Post with the
 * same arguments. Each method writes a debug log entry at the start, and logs and rethrows any
 * exception.
 */
using BusinessLayer.Utility;
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class QuoteBL
    {
        /// <summary>
        /// Returns a list even though a single quote model is sent; the gateway decides how many
        /// entries come back.
        /// </summary>
        public List<QuoteModel> GetQuoteValue(QuoteModel obj, HttpRequestHeaders _request)
        {
            List<QuoteModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetQuoteValue", "Debug", "");               
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                // A JSON null reply leaves _result null, and it is returned as is; the list is not
                // filtered or checked here.
                _result = JsonConvert.DeserializeObject<List<QuoteModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetQuoteValue", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetQuoteValue, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// The serialized filter goes to RequestManager.Get in the same argument position that Post
        /// uses for the body; RequestManager decides how Get places it in the request.
        /// </summary>
        public List<OrderStatusDetail> GetOrderStatus(OrderStatusDetail obj, HttpRequestHeaders _request)
        {
            List<OrderStatusDetail> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetOrderStatus", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<OrderStatusDetail>>(_requestManager.Get(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetOrderStatus", _request));

            }
            catch (Exception ex)
            {
                // The log text here names GetQuoteValue, so failures of this method appear under
                // that label in the log.
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetQuoteValue, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Posts a QuoteHistoryModel as the filter and returns the matching history entries; the
        /// debug and error logs here also use the GetQuoteValue label.
        /// </summary>
        public List<QuoteHistoryModel> GetQuotedHistory(QuoteHistoryModel obj, HttpRequestHeaders _request)
        {
            List<QuoteHistoryModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetQuoteValue", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<QuoteHistoryModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetQuoteHistory", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetQuoteValue, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Posts to gateway/GetInspectionDetails, with a plural name, unlike the method name.
        /// </summary>
        public List<InspectionDetailModel> GetInspectionDetail(InspectionDetailModel obj, HttpRequestHeaders _request)
        {
            List<InspectionDetailModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetInspectionDetail", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<InspectionDetailModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetInspectionDetails", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetInspectionDetail, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Its logs use the GetInspectionDetail label, so both inspection lookups appear under one
        /// name in the log.
        /// </summary>
        public List<InspectionHistoryModel> GetInspectionHistory(InspectionHistoryModel obj, HttpRequestHeaders _request)
        {
            List<InspectionHistoryModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetInspectionDetail", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<InspectionHistoryModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetInspectionHistory", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetInspectionDetail, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Sends an InspectionResultModel to gateway/InspectionResultDetails and returns a list of
        /// the same type; its logging also uses the GetInspectionDetail label.
        /// </summary>
        public List<InspectionResultModel> GetInspectionResultDetails(InspectionResultModel obj, HttpRequestHeaders _request)
        {
            List<InspectionResultModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : QuoteBL, Method: GetInspectionDetail", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<InspectionResultModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/InspectionResultDetails", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : QuoteBL, Method: GetInspectionDetail, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }

    }
}
