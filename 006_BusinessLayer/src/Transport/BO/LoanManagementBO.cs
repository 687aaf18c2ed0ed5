using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    /// <summary>
    /// Carries an action name, creator id and branch id with a list of vehicle loan rows.
    /// </summary>
    public class LoanManagementBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public List<LoanManagementList> loanManagementList { get; set; }
    }
} 
