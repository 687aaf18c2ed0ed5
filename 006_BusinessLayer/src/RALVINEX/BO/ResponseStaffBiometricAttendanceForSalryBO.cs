using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Response envelope for staff biometric attendance used for salary, following the same code,
    /// message and count shape.
    /// </summary>
    public class ResponseStaffBiometricAttendanceForSalryBO
    {
        public List<StaffBiometricAttendanceForSalryBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
