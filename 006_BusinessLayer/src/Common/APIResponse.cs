using Newtonsoft.Json;

namespace BusinessLayer.Common
{
     /// <summary>
     /// This is the envelope for service replies: a status, an optional description and an optional
     /// payload.
     /// </summary>
     public class APIResponse<T>
     {
         /// <summary>
         /// status
         /// </summary>
         public APIResultCode status { get; set; }
         /// <summary>
         /// When statusDesc or data is null, the property is left out of the JSON entirely instead
         /// of being written as null.
         /// </summary>
         [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
         public string statusDesc { get; set; }
         /// <summary>
         /// Response
         /// </summary>
         [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
         public T data { get; set; }
         /// <summary>
         /// Constructor
         /// </summary>
         /// <param name="statusCode">Status Code</param>
         /// <param name="message">custom Message</param>
         public APIResponse(APIResultCode statusCode, string message)
         {
             status = statusCode;
             statusDesc = message;
         }
         /// <summary>
         /// Constructor
         /// </summary>
         /// <param name="result">Output Response</param>
         public APIResponse(T result)
         {
             data = result;
         }
         public APIResponse()
         {
         }
     }
}
