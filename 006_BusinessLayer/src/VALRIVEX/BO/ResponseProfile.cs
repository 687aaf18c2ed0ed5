using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Response wrapper for Profile results, with status code, message and record count.
    /// </summary>
    public class ResponseProfile
    {
        /// <summary>
        /// Object result. 
        /// </summary>        
        public List<Profile> responseObject { get; set; }

        /// <summary>
        /// Status code.
        /// </summary>  
        public string responseCode { get; set; }
        /// <summary>
        /// Status Message.
        /// </summary>  
        public string responseMessage { get; set; }

        /// <summary>
        /// Rowcount Result
        /// </summary>  
        public int RecordCount { get; set; }

    }
}
