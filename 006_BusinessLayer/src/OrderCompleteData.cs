/*
 * Sends quote orders to the gateway and, once a quote is confirmed, runs a shipment workflow that
 * alternates between the logistic mock API and the gateway. OrderCompleteTransactions merges
 * duplicate order lines before posting. QuoteConfirmComplete confirms a quote and then chains six
 * logistic calls keyed by the first returned order detail. QuoteOrderTransacted posts a
 * confirmation model to a separate transact endpoint. Every call uses a new RequestManager and
 * forwards the caller's headers; exceptions are rethrown without logging.
 */
using BusinessLayer.Utility;
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;

namespace BusinessLayer
{
   public class OrderCompleteData
    {
        /// <summary>
        /// Lines that match on user, store, partner, SKU, pricing ID, quoted price, customer and
        /// location are merged into one line, and their DeviceQuantity values are summed before
        /// posting.
        /// </summary>
        public List<OrderSuccess> OrderCompleteTransactions(List<OrderComplete> lstobj, HttpRequestHeaders _request)
        {
            List<OrderSuccess> _result = null;
            try
            {
                // Example: two lines identical in all eight key fields, with DeviceQuantity 1 and
                // 2, become one line with DeviceQuantity 3. A line that differs only in
                // QuotedPrice stays separate. Fields of OrderComplete outside the key and
                // DeviceQuantity are not sent.
                var input = lstobj.GroupBy(x => new
                { x.UserID, x.StoreID, x.EnterprisePartnerID, x.SKUID, x.CatalogPartnerPricingID, x.QuotedPrice, x.CustomerID, x.LocationID })
                      .Select(g => new
                      {
                          UserID = g.Key.UserID,
                          StoreID = g.Key.StoreID,
                          EnterprisePartnerID = g.Key.EnterprisePartnerID,
                          SKUID = g.Key.SKUID,
                          CatalogPartnerPricingID = g.Key.CatalogPartnerPricingID,
                          QuotedPrice = g.Key.QuotedPrice,
                          CustomerID = g.Key.CustomerID,
                          DeviceQuantity = g.Sum(x => x.DeviceQuantity),
                          LocationID=g.Key.LocationID
                      });
                // ToList runs the deferred grouping, so the anonymous objects are built only here
                // and serialized as a JSON array.
                string postData = JsonConvert.SerializeObject(input.ToList());
                var _requestManager = new RequestManager();
                 _result = JsonConvert.DeserializeObject<List<OrderSuccess>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, postData, "gateway/QuoteOrderCompleteTransaction", _request));
            }                      
            catch (Exception ex)
            {

                throw ex;
            }
            return _result;
        }

        /// <summary>
        /// Confirms the quote, then, when it returns an order, runs six logistic steps in order,
        /// each posting the previous response; only the confirmation result is returned.
        /// </summary>
        public List<OrderSuccess> QuoteConfirmComplete(QuoteOrderConfirm obj, HttpRequestHeaders _request)
        {
            List<OrderSuccess> _result = null;
            // Created up front so only OrderID has to be set before the first logistic call; the
            // same variable then carries each step's response into the next step.
            LogisticMock _shipmentBookingResponse = new LogisticMock();
            try
            {
                string postData = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                _result = JsonConvert.DeserializeObject<List<OrderSuccess>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, postData, "gateway/QuoteOrderConfirmComplete", _request));
                // With an empty or null confirmation result, the booking chain is skipped and the
                // confirmation result is returned as is.
                if(_result!=null&& _result.Count>0)
                {
                    // Only the first confirmation item's OrderDetailID drives the shipment.
                    // Convert.ToInt32 throws on a value it cannot turn into an Int32, and the
                    // catch rethrows that.
                    _shipmentBookingResponse.OrderID = Convert.ToInt32(_result[0].OrderDetailID);
                }
                else
                {
                    return _result;
                }
               
                string shipmentBooking= JsonConvert.SerializeObject(_shipmentBookingResponse);
                var _requestManager1 = new RequestManager();
                // Booking goes to the logistic mock API, not the gateway. Its response replaces
                // the request object entirely, so any field the mock leaves out has its default
                // value in later steps.
                _shipmentBookingResponse=JsonConvert.DeserializeObject<LogisticMock>(_requestManager1.Post(Config.SelsaNor_LogisticMockAPIUrl, shipmentBooking, "api/ShipmentBooking", _request));

                string logisticTrackingNumber = JsonConvert.SerializeObject(_shipmentBookingResponse);
                var _requestManager2 = new RequestManager();
                // The booking response is posted to the gateway, and the gateway's reply becomes
                // the pickup request.
                _shipmentBookingResponse = JsonConvert.DeserializeObject<LogisticMock>(_requestManager2.Post(Config.SelsaNor_SelsaNorGetwayUrl, logisticTrackingNumber, "gateway/LogisticTrackingNumber", _request));

                string shipmentPickup = JsonConvert.SerializeObject(_shipmentBookingResponse);
                var _requestManager3 = new RequestManager();
                _shipmentBookingResponse = JsonConvert.DeserializeObject<LogisticMock>(_requestManager3.Post(Config.SelsaNor_LogisticMockAPIUrl, shipmentPickup, "api/ShipmentPickup", _request));

                string logisticShipmentPickup = JsonConvert.SerializeObject(_shipmentBookingResponse);
                var _requestManager4 = new RequestManager();
                _shipmentBookingResponse = JsonConvert.DeserializeObject<LogisticMock>(_requestManager4.Post(Config.SelsaNor_SelsaNorGetwayUrl, logisticShipmentPickup, "gateway/LogisticShipmentPickup", _request));

                string shipmentTracking = JsonConvert.SerializeObject(_shipmentBookingResponse);
                var _requestManager5 = new RequestManager();
                // The tracking reply is parsed as a list of LogisticTrackingResponse and
                // serialized again, so the gateway receives that model's JSON shape rather than
                // the raw mock text.
                string ShipmentTrackingDetails = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<List<LogisticTrackingResponse>>(_requestManager5.Post(Config.SelsaNor_LogisticMockAPIUrl, shipmentTracking, "api/ShipmentTracking", _request)));

                var _requestManager6 = new RequestManager();
                // Last step. An exception anywhere in this chain propagates, even though the order
                // was already confirmed at the gateway above.
                _shipmentBookingResponse= JsonConvert.DeserializeObject<LogisticMock>(_requestManager6.Post(Config.SelsaNor_SelsaNorGetwayUrl, ShipmentTrackingDetails, "gateway/LogisticShipmentTracking", _request));
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Takes the same QuoteOrderConfirm model as QuoteConfirmComplete, but posts to
        /// gateway/QuoteOrderTransact and starts no logistic steps.
        /// </summary>
        public List<OrderSuccess> QuoteOrderTransacted(QuoteOrderConfirm obj, HttpRequestHeaders _request)
        {
            List<OrderSuccess> _result = null;
            try
            {
                string postData = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                _result = JsonConvert.DeserializeObject<List<OrderSuccess>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, postData, "gateway/QuoteOrderTransact", _request));
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return _result;
        }
    }
}
