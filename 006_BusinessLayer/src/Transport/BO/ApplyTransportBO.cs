/*
 * Carries an action name with a list of transport application rows.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class ApplyTransportBO
    {
        public string Action { get; set; }
        public List<ApplyTransportList> applyTransportList { get; set; }
    }
}
