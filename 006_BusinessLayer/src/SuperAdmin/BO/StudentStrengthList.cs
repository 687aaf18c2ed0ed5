/*
 * One student strength row per class and section. The figures for app use, SMS, RALVINEX,
 * transport SMS and fee SMS receiving, and the total, are all strings.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class StudentStrengthList
    {
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string AppUsedStrength { get; set; }
        public string SMSReceivingStrength { get; set; }
        public string RALVINEXReceivingStrength { get; set; }
        public string TransportSMSReceivingStrength { get; set; }
        public string FeeSMSReceivingStrength { get; set; }
        public string TotalStudent { get; set; }
    }
}
