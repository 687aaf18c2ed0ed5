using System;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Push messages and SMS reach the stand-in stubs/Notify, which the settings name in the gateways' place.</summary>
    public class NotificationTests
    {
        static readonly string Notify = Environment.GetEnvironmentVariable("QUAMERIO_NOTIFY") ?? "http://127.0.0.1:8190";
        readonly int branch = new Random().Next(100000, 2000000000);
        readonly string run = Guid.NewGuid().ToString("N");

        // The staff app's push credentials: a service account made for this run, whose token_uri is the stand-in's.
        static NotificationTests()
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
            {
                RSAParameters k = rsa.ExportParameters(true);
                byte[] rsaKey = Der(0x30, Int(new byte[] { 0 }), Int(k.Modulus), Int(k.Exponent), Int(k.D), Int(k.P), Int(k.Q), Int(k.DP), Int(k.DQ), Int(k.InverseQ));
                byte[] pkcs8 = Der(0x30, Int(new byte[] { 0 }), Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 1, 1, 1 }), new byte[] { 5, 0 }), Der(0x04, rsaKey));
                string account = JsonConvert.SerializeObject(new { type = "service_account", project_id = "quamerio-run", private_key_id = "run", client_id = "1",
                    private_key = "-----BEGIN PRIVATE KEY-----\n" + Convert.ToBase64String(pkcs8) + "\n-----END PRIVATE KEY-----\n",
                    client_email = "notify@quamerio-run.iam.gserviceaccount.com", token_uri = Notify + "/token" });
                Api.Sql("INSERT INTO RALVINEX.AppSetting (AppName, AppSenderId, FCMAuthToken) VALUES ('schoolappproandroid', 'run', @p0)", account);
            }
        }

        static byte[] Int(byte[] value) => Der(0x02, value[0] >= 0x80 ? new byte[] { 0 }.Concat(value).ToArray() : value);

        static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] body = parts.SelectMany(p => p).ToArray();
            byte[] length = body.Length < 128 ? new[] { (byte)body.Length } : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
            return new[] { tag }.Concat(length).Concat(body).ToArray();
        }

        static JToken Kept(string kind) => JObject.Parse(new HttpClient().GetStringAsync(Notify + "/messages").Result)[kind];

        /// <summary>A staff member with the staff app on a device whose push token is answered; appAccessId is that login's id.</summary>
        string StaffWithDevice(string name, out object staffId, out object appAccessId)
        {
            staffId = Api.Sql("INSERT INTO StaffMaster (BranchId, StaffName) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", branch, name);
            appAccessId = Api.Sql("INSERT INTO AppAccess (StaffId, BranchId, NotificationKey, DeviceType) VALUES (@p0, @p1, @p2, 'androidschoolapppro'); SELECT LAST_INSERT_ID()",
                staffId, branch, name + run);
            return name + run;
        }

        [Fact]
        public void StaffNotificationReachesEachStaffMembersDevice()
        {
            string meena = StaffWithDevice("Meena", out _, out object meenaLogin), kiran = StaffWithDevice("Kiran", out _, out object kiranLogin);
            Api.Ok("SendStaffNotification", "{\"objNotificationMessageBO\":{\"BranchId\":" + branch + ",\"PageUrl\":\"Doubts\",\"StudentNotificationDetails\":["
                + "{\"StudentId\":" + meenaLogin + ",\"Title\":\"Doubts\",\"Message\":\"Reply " + run + "\"},{\"StudentId\":" + kiranLogin + ",\"Title\":\"Leave\",\"Message\":\"Granted " + run + "\"}]}}");

            Assert.Equal(new[] { meena + " Doubts Reply " + run, kiran + " Leave Granted " + run },
                Kept("Push").Where(m => ((string)m["Body"] ?? "").EndsWith(run)).Select(m => m["Token"] + " " + m["Title"] + " " + m["Body"]));
        }

        [Fact]
        public void StaffBiometricAttendanceNotificationIsPushedAndItsHistorySaved()
        {
            string device = StaffWithDevice("Asha", out object staffId, out _);
            Api.Sql("INSERT INTO RALVINEX.StaffBiometricAttendance (BranchId, StaffId, AttendanceDate, InTime) VALUES (@p0, @p1, CURDATE(), '08:05')", branch, staffId);

            Api.Ok("SendAttendanceNotificationForStaffBioMateric", "{\"objectAttendanceBo\":{\"BranchId\":" + branch + "}}");

            JToken push = Kept("Push").Single(m => (string)m["Token"] == device);
            Assert.Equal("Staff Attendance: Dear Asha, your attendance is marked on " + DateTime.Today.ToString("dd-MM-yyyy") + " at 08:05 AM.", push["Title"] + ": " + push["Body"]);
            Assert.Equal("1", Api.Sql("SELECT SentNotification FROM RALVINEX.AttendanceNotificationHistory WHERE StaffId = @p0", staffId));
        }

        [Fact]
        public void SmsThroughThePrimaryGatewayReachesItAndAnInvalidNumberIsAnswered()
        {
            string answer = new dal.SendSMS().sendMessage2("key", "client", "SCHOOL", "9876543210", "Fee due " + run, "Primary", 0);

            Assert.Contains("Success", answer);
            Assert.Equal("9876543210 SCHOOL", Kept("Sms").Where(m => (string)m["Text"] == "Fee due " + run).Select(m => m["Number"] + " " + m["Sender"]).Single());
            Assert.StartsWith("Invalid Phone Number... ", new dal.SendSMS().sendMessage2("key", "client", "SCHOOL", "98765", "Fee due", "Primary", 0));
        }
    }
}
