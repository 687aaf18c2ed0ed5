/*
 * Holds authentication inputs such as company code, key, token and caller details, all kept as
 * strings; no code shown reads or fills it.
 */
namespace CommonClass.BO
{
    public class AuthenticateParam
    {
        public string CompanyCode { get; set; }
        public string CompanyID { get; set; }
        public string Key { get; set; }
        public string InsertedUserID { get; set; }
        public string IPAddress { get; set; }
        public string TokenID { get; set; }
        public string TokenTime { get; set; }
        public string ApplicationType { get; set; }
        public string BMCAuth { get; set; }
        public string BMCAuthRead { get; set; }
        public string MachineInfo { get; set; }
    }
}
