/*
 * Pairs an Action string with a list of fee priority rows.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class PriorityNumberBO
    {
        public string Action { get; set; }
        public List<PriorityNumberList> priorityNumberList { get; set; }
    }
}
