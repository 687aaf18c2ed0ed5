/*
 * Provides a generic response wrapper: any payload type, with the same code, message and count
 * fields as the typed response classes.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class ResponseData<T>
    {   
        public T responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
