/*
 * Pairs an action string with a list of app access type rows, whose class is declared with the
 * response wrapper.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class AppAccessTypeBO
    {
        public string Action { get; set; }      
        public List<AppAccessTypeList> appAccessTypeList { get; set; }
    }
}
