/*
 * Sends SMS text through HTTP GET gateways and push notifications through the Firebase Cloud
 * Messaging v1 send endpoint. The SMS methods build a query URL from a gateway base read from
 * AppSettings, fetch it with WebPageRead, and turn the gateway's plain-text reply into a status
 * string by substring checks. The DataTable methods walk recipient rows, pick per-device
 * credentials from a second table, send one notification per row and write the outcome back into
 * that row, so the caller gets the same table back with results filled in. Every FCM sender first
 * turns a service-account JSON string into a bearer token through GenerateToken, and reads
 * project_id from the same JSON to build the endpoint. Two instance fields keep their values
 * between calls, so overlapping calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Newtonsoft.Json;

namespace dal
{
    /// <summary>
    /// Holds no configuration of its own: gateway bases and the FCM address come from AppSettings
    /// at call time, and credentials are passed in by the caller.
    /// </summary>
    public class SendSMS
    {
        /// <summary>
        /// Count of quiz sends whose HTTP status was a success.
        /// ReturnAutoQuizNotificationSentRecordNew sets it to zero, and
        /// FireBaseToOnDeviceTryAsyncWithoutResponseNewForQuiz adds to it.
        /// </summary>
        private int QuizDeleiveredNotification;
        /// <summary>
        /// Last SMS URL built by sendMessage or sendMessage2. Both reset it first, so an SSP value
        /// that matches no branch leaves it empty rather than reusing an earlier gateway URL.
        /// </summary>
        string MessageStringURL = string.Empty;
        /// <summary>
        /// SSP picks the gateway without regard to case, so "Primary" and "PRIMARY" both select the
        /// first branch. A null SSP throws NullReferenceException at the first ToLower. An
        /// unmatched SSP leaves the URL empty, WebPageRead returns "" without a request, and "" is
        /// returned. Network errors from WebPageRead reach the caller.
        /// </summary>
        public string sendMessage(string Uname, string Pwd, string mobileNo, string senderName, string Message, string SSP)
        {
            // Starts as an empty string, so the checks below never run on null.
            string response = "";
            // Cleared so that, when SSP matches no branch, the URL from an earlier call on this
            // instance is not sent again.
            MessageStringURL = string.Empty;
            if (SSP.ToLower() == "primary")
            {
                // Uri.EscapeDataString is applied to every caller value, so a message such as "Hi
                // & bye" goes out as "Hi%20%26%20bye" and cannot break the query into extra
                // parameters. The fixed fl and gwid values are appended unescaped.
                MessageStringURL = ConfigurationManager.AppSettings["SmsPrimaryGateway"] + "/vendorsms/pushsms.aspx?user=" + Uri.EscapeDataString(Uname) + "&password=" + Uri.EscapeDataString(Pwd) + "&msisdn=" + Uri.EscapeDataString(mobileNo) + "&sid=" + Uri.EscapeDataString(senderName) + "&msg=" + Uri.EscapeDataString(Message) + "&fl=0&gwid=2";
            }
            else if (SSP.ToLower() == "secondary")
            {
                // Takes the same inputs as the primary branch but uses different parameter names
                // (pwd, senderid, mobileno, msgtext), and the base comes from its own AppSettings
                // key.
                MessageStringURL = ConfigurationManager.AppSettings["SmsSecondaryGateway"] + "/sendurl.aspx?user=" + Uri.EscapeDataString(Uname) + "&pwd=" + Uri.EscapeDataString(Pwd) + "&senderid=" + Uri.EscapeDataString(senderName) + "&mobileno=" + Uri.EscapeDataString(mobileNo) + "&msgtext=" + Uri.EscapeDataString(Message) + "&smstype=13&priority=High";
            }
            else if (SSP.ToLower() == "tertiary")
            {
                // The number is sent as the literal "91" followed by the escaped mobileNo. For
                // example, mobileNo "9876543210" becomes GSM=919876543210, so a number that
                // already carries those leading digits would get them twice.
                MessageStringURL = ConfigurationManager.AppSettings["SmsTertiaryGateway"] + "/api/v3/sendsms/plain?user=" + Uri.EscapeDataString(Uname) + "&password=" + Uri.EscapeDataString(Pwd) + "&sender=" + Uri.EscapeDataString(senderName) + "&SMSText=" + Uri.EscapeDataString(Message) + "&GSM=91" + Uri.EscapeDataString(mobileNo) + "&type=longSMS";
            }

            // Trim removes stray whitespace around the joined URL, for example from a padded
            // config value. An empty URL makes WebPageRead return "" without sending anything.
            response = WebPageRead(MessageStringURL.Trim());

            // The checks run in order and the first match wins. For a reply such as
            // "ERR,Template_Not_Matched", LastIndexOf(',') is 3 and Substring keeps the comma, so
            // the result is "error!!! ,Template_Not_Matched". A reply with no comma is kept whole.
            // The " credits" test needs the leading space.
            if (response.ToLower().Contains("template_not_matched") || response.ToLower().Contains("message not match") || response.ToLower().Contains(" credits"))
            {
                response = "error!!! " + (response.LastIndexOf(',') >= 0 ? response.Substring(response.LastIndexOf(',')) : response);
            }
            else if (response.ToLower().Contains("-13"))
            {
                // This test comes before the "-5" and "invalid" tests, so a reply containing both
                // "-13" and "invalid" gets the phone-number text. Contains also matches longer
                // codes that begin with these digits, such as "-130".
                response = "Invalid Phone Number... " + response;
            }
            else if (response.ToLower().Contains("-5"))
            {
                // No separator is added, so a reply of "-5" becomes "Invalid User Name or
                // Password-5". Contains("-5") also matches "-50" or "-51".
                response = "Invalid User Name or Password" + response;
            }
            else if (response.ToLower().Contains("invalid"))
            {
                // Catches any remaining reply that contains "invalid" in any case, after the
                // numeric codes have been checked.
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("expired"))
            {
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("success"))
            {
            }
            else if (response.ToLower().Contains("<status>0</status>"))
            {
            }
            // Replies containing "success" or "<status>0</status>", and replies that match no
            // check at all, come back exactly as the gateway sent them. Callers cannot tell an
            // unrecognised failure from a success by the prefix alone.
            return response;
        }

        /// <summary>
        /// Only "primary" builds a URL. Any other SSP leaves MessageStringURL empty, so no request
        /// is sent and "" is returned. The reply goes through the same classification as in
        /// sendMessage.
        /// </summary>
        public string sendMessage2(string apiKey, string clientId, string senderId, string mobileNo, string Message, string SSP, int BranchId)
        {
            string response = "";
            MessageStringURL = string.Empty;
            if (SSP.ToLower() == "primary")
            {
                // These three BranchId values get an extra DataCoding=8 parameter in front of
                // Message. Every other branch gets the same URL without it.
                if( BranchId == 1617 || BranchId == 1618 || BranchId == 1741)
                {
                    // Values are escaped as in sendMessage. The base URL comes from the
                    // SmsApiKeyGateway setting, not from the three gateway keys used by
                    // sendMessage.
                    MessageStringURL = ConfigurationManager.AppSettings["SmsApiKeyGateway"] + "/api/v2/SendSMS?ApiKey=" + Uri.EscapeDataString(apiKey) + "&ClientId=" + Uri.EscapeDataString(clientId) + "&SenderId=" + Uri.EscapeDataString(senderId) + "&DataCoding=8&Message=" + Uri.EscapeDataString(Message) + "&MobileNumbers=" + Uri.EscapeDataString(mobileNo);

                }
                else
                {
                    MessageStringURL = ConfigurationManager.AppSettings["SmsApiKeyGateway"] + "/api/v2/SendSMS?ApiKey=" + Uri.EscapeDataString(apiKey) + "&ClientId=" + Uri.EscapeDataString(clientId) + "&SenderId=" + Uri.EscapeDataString(senderId) + "&Message=" + Uri.EscapeDataString(Message) + "&MobileNumbers=" + Uri.EscapeDataString(mobileNo);
                }
            }

            // An exception from the request leaves this method unhandled, and MessageStringURL
            // keeps the URL just built.
            response = WebPageRead(MessageStringURL.Trim());

            // This is a copy of the reply classification in sendMessage and sendMessage3. The
            // three copies are kept in step only by hand, so a change to one should be made to all
            // three.
            if (response.ToLower().Contains("template_not_matched") || response.ToLower().Contains("message not match") || response.ToLower().Contains(" credits"))
            {
                response = "error!!! " + (response.LastIndexOf(',') >= 0 ? response.Substring(response.LastIndexOf(',')) : response);
            }
            else if (response.ToLower().Contains("-13"))
            {
                response = "Invalid Phone Number... " + response;
            }
            else if (response.ToLower().Contains("-5"))
            {
                response = "Invalid User Name or Password" + response;
            }
            else if (response.ToLower().Contains("invalid"))
            {
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("expired"))
            {
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("success"))
            {
            }
            else if (response.ToLower().Contains("<status>0</status>"))
            {
            }
            return response;
        }

        /// <summary>
        /// Sends a URL the caller has already built, so the caller must escape every query value
        /// itself. The parameter hides the MessageStringURL field, which this method does not
        /// touch. A null URL throws at Trim.
        /// </summary>
        public string sendMessage3(string MessageStringURL)
        {
            string response = "";
            // Trim runs before the call, so an all-whitespace URL becomes "" and WebPageRead
            // returns "" without a request.
            response = WebPageRead(MessageStringURL.Trim());

            // The same ordered substring checks as in sendMessage. For example, "ERR,No credits"
            // becomes "error!!! ,No credits".
            if (response.ToLower().Contains("template_not_matched") || response.ToLower().Contains("message not match") || response.ToLower().Contains(" credits"))
            {
                response = "error!!! " + (response.LastIndexOf(',') >= 0 ? response.Substring(response.LastIndexOf(',')) : response);
            }
            else if (response.ToLower().Contains("-13"))
            {
                response = "Invalid Phone Number... " + response;
            }
            else if (response.ToLower().Contains("-5"))
            {
                response = "Invalid User Name or Password" + response;
            }
            else if (response.ToLower().Contains("invalid"))
            {
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("expired"))
            {
                response = "error!!! " + response;
            }
            else if (response.ToLower().Contains("success"))
            {
            }
            else if (response.ToLower().Contains("<status>0</status>"))
            {
            }
            // Unrecognised replies and "" come back unchanged.
            return response;
        }

        /// <summary>
        /// Static helper used by all three SMS methods. It returns "" for a null or empty URL, and
        /// also when WebRequest.Create gives a request that is not an HttpWebRequest. Otherwise it
        /// returns the whole response body decoded as UTF-8, whatever charset the server declares.
        /// </summary>
        public static string WebPageRead(string url)
        {
            String result = string.Empty;

            // Guards against the empty URL left by an unmatched SSP, so no request is attempted in
            // that case.
            if (String.IsNullOrEmpty(url) == false)
            {
                // The `as` cast gives null, rather than an exception, for a request type other
                // than HTTP. In that case the method skips the request and returns "".
                HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;

                if (httpWebRequest != null)
                {
                    // Each call is a single plain GET. KeepAlive off and HTTP/1.0 mean the
                    // connection is not reused between calls.
                    httpWebRequest.Method = "GET";
                    httpWebRequest.KeepAlive = false;
                    httpWebRequest.ProtocolVersion = HttpVersion.Version10;

                    try
                    {
                        // GetResponse throws WebException when the server returns an error status.
                        // That exception goes through the catch below to the caller, so those
                        // replies never reach the substring checks.
                        using (WebResponse httpWebResponse = httpWebRequest.GetResponse())
                        {
                            using (Stream stream = httpWebResponse.GetResponseStream())
                            {
                                // The nested using blocks dispose the reader, the stream and the
                                // response in reverse order, even when ReadToEnd throws.
                                using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                                {
                                    result = streamReader.ReadToEnd();
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Every failure leaves this method through this rethrow, so WebPageRead
                        // never turns an error into a return value.
                        throw exception;
                    }
                }
            }

            return result;


        }

        /// <summary>
        /// Needs studentDt columns NotificationKey, DeviceType, title, SentMessageTemplate,
        /// Response and sentNotification, and Appkey columns AppName, AppSenderId, AppSenderAuthKey
        /// and FCMAuthToken. Rows are changed in place, and the same table instance is returned.
        /// </summary>
        public DataTable ReturnNotificationSentRecord(DataTable studentDt, string Pagename, string PageURL, DataTable Appkey)
        {
            // Rows are handled one by one, and each is wrapped in its own try. A failure on one
            // recipient marks only that row and the loop goes on.
            foreach (DataRow dr in studentDt.Rows)
            {
                try
                {
                    string title = "";
                    string body = "";
                    String NotificationKey = "";
                    string DeviceType = "";
                    String AppName = "";
                    // A DBNull cell turns into "" through ToString, so a missing key counts as
                    // empty and goes to the else branch below.
                    if (dr["NotificationKey"].ToString() != "")
                    {
                        string apkey = "";
                        string authkey = "";
                        string FCMAuthToken = "";
                        DeviceType = dr["DeviceType"].ToString();

                        NotificationKey = dr["NotificationKey"].ToString();
                        title = dr["title"].ToString();
                        body = dr["SentMessageTemplate"].ToString();
                        DeviceType = dr["DeviceType"].ToString();
                        // Every Appkey row is scanned with no break. When several rows match the
                        // device type, the last one wins. When none match, apkey, authkey and
                        // FCMAuthToken stay "", and the token step in the sender then fails. That
                        // exception is caught for this row below.
                        foreach (DataRow dr2 in Appkey.Rows)
                        {
                            AppName = dr2["AppName"].ToString();
                            // DeviceType and AppName are both lowercased first, so "Android" and
                            // "Parent App" match. Each device type pairs with exactly one AppName.
                            if (DeviceType.ToLower() == "android" && AppName.ToLower() == "parent app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                // The `as string` cast gives null, not "", when the cell is DBNull
                                // or holds a value that is not a string. That null then goes to
                                // GenerateToken.
                                FCMAuthToken = dr2["FCMAuthToken"] as string;
                            }
                            else if (DeviceType.ToLower() == "ios" && AppName.ToLower() == "parent apple app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "iospro" && AppName.ToLower() == "parentappproapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "androidpro" && AppName.ToLower() == "parentappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "androidschoolapppro" && AppName.ToLower() == "schoolappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "mygreetingsandroid" && AppName.ToLower() == "mygreetingsandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "mygreetingsios" && AppName.ToLower() == "mygreetingsios")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "studentappandroid" && AppName.ToLower() == "studentappandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "studentappios" && AppName.ToLower() == "studentappapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }

                            else if (DeviceType.ToLower() == "calmeliauniversityandroid" && AppName.ToLower() == "calmeliauniversityandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "calmeliauniversityios" && AppName.ToLower() == "calmeliauniversityios")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }

                        }


                        // This call blocks until the reply arrives. Token creation and the
                        // project_id lookup happen before the sender's own try, so their failures
                        // arrive as exceptions here, while send failures come back as a string
                        // starting with "error :".
                        string FireBaseToOnDeviceString = FireBaseToOnDeviceTryAsync(apkey, authkey, FCMAuthToken, title, body, NotificationKey, Pagename, PageURL, DeviceType);
                        dr["Response"] = FireBaseToOnDeviceString;
                        // The raw reply is parsed as a JSON object. A successful FCM v1 send
                        // returns an object with a name field. The text "error :..." is not JSON,
                        // so parsing throws and the catch below records that exception's message.
                        var result = JsonConvert.DeserializeObject<Dictionary<string, object>>(FireBaseToOnDeviceString);
                        if (result["name"] != null)
                        {
                            // Replaces the raw JSON reply stored above with just the message name,
                            // and marks the row as sent.
                            dr["Response"] = (result["name"] ?? "").ToString();
                            dr["sentNotification"] = "1";
                        }
                        else
                        {
                            dr["Response"] = (result["error"] ?? "").ToString();
                            dr["sentNotification"] = "0";
                        }


                    }
                    else
                    {
                        // Rows with no device key are marked unsent without any request.
                        dr["Response"] = "Notification key empty";
                        dr["sentNotification"] = "0";
                    }
                }
                catch (Exception ex)
                {
                    // The exception text replaces whatever Response was set earlier in the try, so
                    // the column always ends up holding the latest outcome for the row.
                    dr["Response"] = ex.Message;
                    dr["sentNotification"] = "0";
                }
            }

            return studentDt;
        }

        /// <summary>
        /// This method works like ReturnNotificationSentRecord, with three differences. It reads
        /// the Title and Message columns. It writes the NotificationResponse and SentNotification
        /// columns. It also covers the school-app and calmelia app device types shown below.
        /// </summary>
        public DataTable ReturnNotificationSentRecordNew(DataTable studentDt, string Pagename, string PageURL, DataTable Appkey)
        {
            // Like the method above, every row gets its own try, so one failing recipient does not
            // stop the rest of the table.
            foreach (DataRow dr in studentDt.Rows)
            {
                try
                {
                    string title = "";
                    string body = "";
                    String NotificationKey = "";
                    string DeviceType = "";
                    String AppName = "";
                    // DBNull turns into "" here, so rows with no stored key skip the request.
                    if (dr["NotificationKey"].ToString() != "")
                    {
                        string apkey = "";
                        string authkey = "";
                        string FCMAuthToken = "";
                        DeviceType = dr["DeviceType"].ToString();

                        NotificationKey = dr["NotificationKey"].ToString();
                        title = dr["Title"].ToString();
                        body = dr["Message"].ToString();
                        DeviceType = dr["DeviceType"].ToString();
                        // The last matching Appkey row wins. With no match, the empty credentials
                        // make token creation throw, and the catch below records that for this
                        // row.
                        foreach (DataRow dr2 in Appkey.Rows)
                        {
                            AppName = dr2["AppName"].ToString();
                            if (DeviceType.ToLower() == "android" && AppName.ToLower() == "parent app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                // ToString turns a DBNull cell into "", while the `as string`
                                // branches further down give null for the same cell.
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();
                            }
                            else if (DeviceType.ToLower() == "ios" && AppName.ToLower() == "parent apple app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "iospro" && AppName.ToLower() == "parentappproapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "androidpro" && AppName.ToLower() == "parentappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "androidschoolapppro" && AppName.ToLower() == "schoolappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "mygreetingsandroid" && AppName.ToLower() == "mygreetingsandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "mygreetingsios" && AppName.ToLower() == "mygreetingsios")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "studentappandroid" && AppName.ToLower() == "studentappandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "studentappios" && AppName.ToLower() == "studentappapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "iosschoolapppro" && AppName.ToLower() == "schoolappproapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "calmeliaappandroid" && AppName.ToLower() == "calmeliaappandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "calmeliaappios" && AppName.ToLower() == "calmeliaappios")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }

                        }


                        // Failures in sending come back as "error :" followed by the message.
                        // Token or project_id failures are thrown and handled by the catch below.
                        string FireBaseToOnDeviceString = FireBaseToOnDeviceTryAsync(apkey, authkey, FCMAuthToken, title, body, NotificationKey, Pagename, PageURL, DeviceType);
                        dr["NotificationResponse"] = FireBaseToOnDeviceString;
                            // Success is judged only by the lowercase text "error" being absent
                            // from the reply, so "Error" in another case would count as sent. The
                            // raw reply is stored in either case.
                            if (!FireBaseToOnDeviceString.Contains("error"))
                        {
                            dr["SentNotification"] = "1";
                        }
                        else
                        {
                            dr["SentNotification"] = "0";
                        }


                    }
                    else
                    {
                        // Rows with an empty key are marked unsent and no request is made.
                        dr["NotificationResponse"] = "Notification key empty";
                        dr["SentNotification"] = "0";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from token creation, writes its message and
                    // marks the row unsent. The loop then goes on to the next row.
                    dr["NotificationResponse"] = ex.Message;
                    dr["SentNotification"] = "0";
                }
            }

            return studentDt;
        }

        /// <summary>
        /// Every recipient gets the same Title and Message from the parameters instead of per-row
        /// text. Only the device types listed in the loop below can find credentials. Other types
        /// end up with empty credentials and a row-level error.
        /// </summary>
        public DataTable ReturnQuizNotificationSentRecord(DataTable studentDt, string Pagename, string PageURL, DataTable Appkey, string Title, string Message)
        {
            foreach (DataRow dr in studentDt.Rows)
            {
                try
                {
                    string title = "";
                    string body = "";
                    String NotificationKey = "";
                    string DeviceType = "";
                    String AppName = "";
                    if (dr["NotificationKey"].ToString() != "")
                    {
                        string apkey = "";
                        string authkey = "";
                        string FCMAuthToken = "";
                        DeviceType = dr["DeviceType"].ToString();

                        NotificationKey = dr["NotificationKey"].ToString();
                        // These per-call values replace the per-row title and body used by the
                        // other table methods, so studentDt needs no Title or Message column.
                        title = Title;
                        body = Message;
                        DeviceType = dr["DeviceType"].ToString();
                        // As in the other table methods, the last matching Appkey row supplies the
                        // credentials.
                        foreach (DataRow dr2 in Appkey.Rows)
                        {
                            AppName = dr2["AppName"].ToString();
                            if (DeviceType.ToLower() == "android" && AppName.ToLower() == "parent app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();
                            }
                            else if (DeviceType.ToLower() == "ios" && AppName.ToLower() == "parent apple app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "iospro" && AppName.ToLower() == "parentappproapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "androidpro" && AppName.ToLower() == "parentappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "androidschoolapppro" && AppName.ToLower() == "schoolappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "mygreetingsandroid" && AppName.ToLower() == "mygreetingsandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "mygreetingsios" && AppName.ToLower() == "mygreetingsios")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "studentappandroid" && AppName.ToLower() == "studentappandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "studentappios" && AppName.ToLower() == "studentappapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                        }


                        // The same blocking send as in the other methods. Results go to
                        // NotificationResponse and SentNotification.
                        string FireBaseToOnDeviceString = FireBaseToOnDeviceTryAsync(apkey, authkey, FCMAuthToken, title, body, NotificationKey, Pagename, PageURL, DeviceType);
                        dr["NotificationResponse"] = FireBaseToOnDeviceString;
                        // The row counts as sent unless the reply contains lowercase "error". Send
                        // failures always do, because FireBaseToOnDeviceTryAsync prefixes them
                        // with "error :".
                        if (!FireBaseToOnDeviceString.Contains("error"))
                        {
                            dr["SentNotification"] = "1";
                        }
                        else
                        {
                            dr["SentNotification"] = "0";
                        }


                    }
                    else
                    {
                        dr["NotificationResponse"] = "Notification key empty";
                        dr["SentNotification"] = "0";
                    }
                }
                catch (Exception ex)
                {
                    // A thrown exception, for example from token creation with empty credentials,
                    // marks only this row unsent.
                    dr["NotificationResponse"] = ex.Message;
                    dr["SentNotification"] = "0";
                }
            }

            return studentDt;
        }

        /// <summary>
        /// Reads Title and Message from each row of recordDt and writes NotificationResponse and
        /// SentNotification. Credentials can be found only for the device types listed in its loop.
        /// </summary>
        public DataTable ReturnNotificationFinalRecord(DataTable recordDt, string Pagename, string PageURL, DataTable Appkey)
        {
            foreach (DataRow dr in recordDt.Rows)
            {
                try
                {
                    string title = "";
                    string body = "";
                    String NotificationKey = "";
                    string DeviceType = "";
                    String AppName = "";
                    // DBNull or empty keys skip the request and take the else branch below.
                    if (dr["NotificationKey"].ToString() != "")
                    {
                        string apkey = "";
                        string authkey = "";
                        string FCMAuthToken = "";
                        DeviceType = dr["DeviceType"].ToString();

                        NotificationKey = dr["NotificationKey"].ToString();
                        title = dr["Title"].ToString();
                        body = dr["Message"].ToString();
                        DeviceType = dr["DeviceType"].ToString();
                        // Each matching Appkey row overwrites the previous values, so the last
                        // match is the one used.
                        foreach (DataRow dr2 in Appkey.Rows)
                        {
                            AppName = dr2["AppName"].ToString();
                            if (DeviceType.ToLower() == "android" && AppName.ToLower() == "parent app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();
                            }
                            else if (DeviceType.ToLower() == "ios" && AppName.ToLower() == "parent apple app")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "iospro" && AppName.ToLower() == "parentappproapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "androidpro" && AppName.ToLower() == "parentappproandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"].ToString();

                            }
                            else if (DeviceType.ToLower() == "studentappandroid" && AppName.ToLower() == "studentappandroid")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                            else if (DeviceType.ToLower() == "studentappios" && AppName.ToLower() == "studentappapple")
                            {
                                apkey = dr2["AppSenderId"].ToString();
                                authkey = dr2["AppSenderAuthKey"].ToString();
                                FCMAuthToken = dr2["FCMAuthToken"] as string;

                            }
                        }


                        // A send failure returns "error :..." text, and a token or project_id
                        // failure throws into the catch below.
                        string FireBaseToOnDeviceString = FireBaseToOnDeviceTryAsync(apkey, authkey, FCMAuthToken, title, body, NotificationKey, Pagename, PageURL, DeviceType);
                        dr["NotificationResponse"] = FireBaseToOnDeviceString;
                        // Success means the reply contains no lowercase "error".
                        if (!FireBaseToOnDeviceString.Contains("error"))
                        {
                            dr["SentNotification"] = "1";
                        }
                        else
                        {
                            dr["SentNotification"] = "0";
                        }


                    }
                    else
                    {
                        dr["NotificationResponse"] = "Notification key empty";
                        dr["SentNotification"] = "0";
                    }
                }
                catch (Exception ex)
                {
                    dr["NotificationResponse"] = ex.Message;
                    dr["SentNotification"] = "0";
                }
            }

            // The same table passed in, with the two result columns filled for every row.
            return recordDt;
        }

        /// <summary>
        /// Sends one quiz notification to every row of studentDt, using credentials from only the
        /// first row of the credentials table, whatever each recipient's DeviceType. An empty
        /// credentials table throws IndexOutOfRangeException before any send. Per-recipient
        /// failures are caught inside the sender, so they only lower the count in the returned
        /// text.
        /// </summary>
        public async Task<string> ReturnAutoQuizNotificationSentRecordNew(DataTable studentDt, DataTable credentials, string Pagename, string PageURL, string Title, string Message)
        {
            // Resetting here makes the returned count cover only this call. A second call on the
            // same instance while this one runs would reset and share the same counter.
            QuizDeleiveredNotification = 0;
            try
            {
                // Each call to the async sender starts its work at once, so up to this many
                // requests are in flight before the loop waits. For 2,500 rows, two full batches
                // of 1,000 are awaited inside the loop and the last 500 after it.
                int batchSize = 1000; // Adjust batch size as needed
                var tasks = new List<Task>();

                // Read once and reused for every recipient, although each send still creates its
                // own token from fcmAuthToken.
                string appSenderId = credentials.Rows[0]["AppSenderId"].ToString();
                string fcmAuthToken = credentials.Rows[0]["FCMAuthToken"].ToString();

                foreach (DataRow dr in studentDt.Rows)
                {
                    string NotificationKey = dr["NotificationKey"].ToString();
                    string DeviceType = dr["DeviceType"].ToString();

                    // An empty string is passed for the authorization key. Nothing stops empty
                    // NotificationKey values from being sent, unlike in the table methods above.
                    tasks.Add(FireBaseToOnDeviceTryAsyncWithoutResponseNewForQuiz(appSenderId, "", fcmAuthToken, Title, Message, NotificationKey, Pagename, PageURL, DeviceType));

                    // If we've reached the batch size, wait for tasks to complete
                    if (tasks.Count >= batchSize)
                    {
                        // Waits for the whole batch before new sends start, which caps the number
                        // of sends running at the same time. Clear then empties the list so the
                        // next batch is counted from zero.
                        await Task.WhenAll(tasks);
                        tasks.Clear();
                    }
                }

                // Process any remaining tasks
                if (tasks.Count > 0)
                {
                    // Picks up the last partial batch. Without this wait, the count would be
                    // returned before those sends finished.
                    await Task.WhenAll(tasks);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Returns for example "Success - 987" when 987 of the sends got a success status, even
            // if others failed.
            return "Success - " + QuizDeleiveredNotification.ToString();
        }

        /// <summary>
        /// Each row carries its own AppSenderId and FCMAuthToken columns, and the sends run one
        /// after another. Send errors are only written to the console. Token or project_id errors
        /// are raised outside the sender's try, so they escape here and stop the loop at that row.
        /// </summary>
        public void ReturnAutoQuizNotificationSentRecord(DataTable studentDt, string Pagename, string PageURL, string Title, string Message)
        {
            try
            {
                foreach (DataRow dr in studentDt.Rows)
                {
                    FireBaseToOnDeviceTryAsyncWithoutResponse(dr["AppSenderId"].ToString(), "", dr["FCMAuthToken"].ToString(), Title, Message, dr["NotificationKey"].ToString(), Pagename, PageURL, dr["DeviceType"].ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads a service-account JSON string, scopes it to Firebase messaging and asks the
        /// underlying credential for an access token. A new credential is built on each call, so
        /// tokens are not shared between calls. Malformed or empty JSON makes
        /// GoogleCredential.FromJson throw.
        /// </summary>
        public async Task<string> GenerateToken(string jsonstring)
        {
            String[] scopes = { "https://www.googleapis.com/auth/firebase.messaging" };
            var googleCredential = GoogleCredential.FromJson(jsonstring).CreateScoped(scopes);
            // The scoped credential is cast to ITokenAccess so it can produce a bare access token
            // string for the Bearer header.
            var baseCredential = (ITokenAccess)googleCredential.UnderlyingCredential;
            var token = await baseCredential.GetAccessTokenForRequestAsync();
            return token;
        }

        /// <summary>
        /// Runs synchronously despite its name, blocking on the token task. FCMAuthToken must be
        /// the full service-account JSON: it supplies both the token and project_id. Errors in
        /// token creation or project_id lookup are thrown, while send errors come back as "error :"
        /// plus the message. The sender ID and authorization key parameters take no part in the
        /// request.
        /// </summary>
        public string FireBaseToOnDeviceTryAsync(string FinalAppSenderID, string FinalAuthorizationKey, string FCMAuthToken, string NotificationTitle, string NotificationText, string userDeviceTokenId, string PageName, string PageURL, string DeviceType)
        {
            String result = "";
            // GetAwaiter().GetResult() blocks the calling thread until the token arrives, and it
            // throws the original exception rather than wrapping it in an AggregateException.
            string hd = GenerateToken(FCMAuthToken).GetAwaiter().GetResult();
            var obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(FCMAuthToken);
            // A JSON without a project_id key makes the dictionary indexer throw
            // KeyNotFoundException before any request is made.
            string pid = obj["project_id"].ToString();
            WebRequest tRequest;
            // The endpoint is FcmAddress followed by /v1/projects/{project_id}/messages:send. If
            // FcmAddress is missing from config, the URL has no scheme or host.
            tRequest = WebRequest.Create(ConfigurationManager.AppSettings["FcmAddress"] + "/v1/projects/" + pid + "/messages:send");
            tRequest.Method = "post";
            // Adds the header as one "Name: value" string, which WebHeaderCollection.Add splits at
            // the colon.
            tRequest.Headers.Add(string.Format("Authorization: Bearer {0}", hd));
            tRequest.ContentType = "application/json";

            try
            {
                // The text is sent twice, as a visible notification and as data. The data part
                // also carries PageURL as icon. The token is the target device's registration key.
                string message = JsonConvert.SerializeObject(new
                {
                    message = new
                    {
                        token = userDeviceTokenId,
                        notification = new { body = NotificationText, title = NotificationTitle },
                        data = new { body = NotificationText, title = NotificationTitle, icon = PageURL }
                    }
                });
                string postData = message.ToString();
                Byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                // ContentLength counts UTF-8 bytes, not characters. A title such as "é" is one
                // character but two bytes, so using postData.Length would cut the body short.
                tRequest.ContentLength = byteArray.Length;
                using (Stream dataStream = tRequest.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);

                    // GetResponse throws WebException for an error status, so FCM's error body is
                    // not read. Only the exception message reaches the catch.
                    using (WebResponse tResponse = tRequest.GetResponse())
                    {
                        using (Stream dataStreamResponse = tResponse.GetResponseStream())
                        {
                            if (dataStreamResponse != null)
                            {
                                using (StreamReader tReader = new StreamReader(dataStreamResponse))
                                {
                                    String sResponseFromServer = tReader.ReadToEnd();
                                    result = sResponseFromServer;
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Callers test for this prefix: ReturnNotificationSentRecordNew and the others
                // look for "error". In ReturnNotificationSentRecord, this text is not JSON, so its
                // parse step throws.
                return "error :" + ex.Message;
            }
        }

        /// <summary>
        /// Sends the same request as FireBaseToOnDeviceTryAsync but throws the reply away. Send
        /// failures are only printed. Token creation, project_id lookup and request setup sit
        /// outside the try, so their exceptions still reach the caller.
        /// </summary>
        public void FireBaseToOnDeviceTryAsyncWithoutResponse(string FinalAppSenderID, string FinalAuthorizationKey, string FCMAuthToken, string NotificationTitle, string NotificationText, string userDeviceTokenId, string PageName, string PageURL, string DeviceType)
        {
            string hd = GenerateToken(FCMAuthToken).GetAwaiter().GetResult();
            var obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(FCMAuthToken);
            string pid = obj["project_id"].ToString();
            WebRequest tRequest;
            tRequest = WebRequest.Create(ConfigurationManager.AppSettings["FcmAddress"] + "/v1/projects/" + pid + "/messages:send");
            tRequest.Method = "post";
            tRequest.Headers.Add(string.Format("Authorization: Bearer {0}", hd));
            tRequest.ContentType = "application/json";


            try
            {
                string message = JsonConvert.SerializeObject(new
                {
                    message = new
                    {
                        token = userDeviceTokenId,
                        notification = new { body = NotificationText, title = NotificationTitle },
                        data = new { body = NotificationText, title = NotificationTitle, icon = PageURL }
                    }
                });
                string postData = message.ToString();
                Byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                tRequest.ContentLength = byteArray.Length;
                // The request body is written and its stream closed before GetResponse. That lets
                // the response arrive and be disposed without being read.
                using (Stream dataStream = tRequest.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }
                // The response is disposed at once so the connection is released. Its status and
                // body are ignored, apart from the exception that GetResponse throws for an error
                // status.
                using (WebResponse tResponse = tRequest.GetResponse())
                {
                }

                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The HttpClient version of the send, which does not block. The try wraps everything,
        /// including token creation, so no failure reaches the awaiting caller: problems are only
        /// written to the console.
        /// </summary>
        public async Task FireBaseToOnDeviceTryAsyncWithoutResponseNew(string FinalAppSenderID, string FinalAuthorizationKey, string FCMAuthToken, string NotificationTitle, string NotificationText, string userDeviceTokenId, string PageName, string PageURL, string DeviceType)
        {
            try
            {
                string hd = await GenerateToken(FCMAuthToken);
                var obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(FCMAuthToken);
                string pid = obj["project_id"].ToString();

                // A new client is created and disposed for each notification, and the Bearer token
                // is set as a default header on that client only.
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", hd);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var messagePayload = new
                    {
                        message = new
                        {
                            token = userDeviceTokenId,
                            notification = new
                            {
                                body = NotificationText,
                                title = NotificationTitle
                            },
                            data = new
                            {
                                body = NotificationText,
                                title = NotificationTitle,
                                icon = PageURL
                            }
                        }
                    };

                    var content = new StringContent(JsonConvert.SerializeObject(messagePayload), Encoding.UTF8, "application/json");

                    // PostAsync does not throw on an error status. A rejection from FCM shows up
                    // only through IsSuccessStatusCode below.
                    var response = await client.PostAsync(ConfigurationManager.AppSettings["FcmAddress"] + "/v1/projects/" + pid + "/messages:send", content);

                    if (!response.IsSuccessStatusCode)
                    {
                        // The error body is read only on failure, so the console line shows FCM's
                        // own reason next to the status code.
                        string errorResponse = await response.Content.ReadAsStringAsync();
                        Console.WriteLine($"Failed to send notification. Status Code: {response.StatusCode}, Error: {errorResponse}");
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in FireBaseToOnDeviceTryAsyncWithoutResponse: " + ex.Message);
            }
        }

        /// <summary>
        /// Matches FireBaseToOnDeviceTryAsyncWithoutResponseNew, except that a success status
        /// increments the shared quiz counter instead of printing.
        /// ReturnAutoQuizNotificationSentRecordNew runs many of these at once.
        /// </summary>
        public async Task FireBaseToOnDeviceTryAsyncWithoutResponseNewForQuiz(string FinalAppSenderID, string FinalAuthorizationKey, string FCMAuthToken, string NotificationTitle, string NotificationText, string userDeviceTokenId, string PageName, string PageURL, string DeviceType)
        {
            try
            {
                // A separate token is requested for every recipient, so a batch of 1,000 sends
                // makes 1,000 token requests.
                string hd = await GenerateToken(FCMAuthToken);
                var obj = JsonConvert.DeserializeObject<Dictionary<string, object>>(FCMAuthToken);
                string pid = obj["project_id"].ToString();

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", hd);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var messagePayload = new
                    {
                        message = new
                        {
                            token = userDeviceTokenId,
                            notification = new
                            {
                                body = NotificationText,
                                title = NotificationTitle
                            },
                            data = new
                            {
                                body = NotificationText,
                                title = NotificationTitle,
                                icon = PageURL
                            }
                        }
                    };

                    var content = new StringContent(JsonConvert.SerializeObject(messagePayload), Encoding.UTF8, "application/json");

                    var response = await client.PostAsync(ConfigurationManager.AppSettings["FcmAddress"] + "/v1/projects/" + pid + "/messages:send", content);

                    // A failed status is neither counted nor logged. Only exceptions reach the
                    // console through the catch below.
                    if (response.IsSuccessStatusCode)
                    {
                        // Interlocked.Increment is needed because up to a full batch of these
                        // tasks finish concurrently on pool threads, and a plain ++ could lose
                        // updates.
                        Interlocked.Increment(ref QuizDeleiveredNotification);
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from token creation, JSON parsing or the network are swallowed here,
                // so Task.WhenAll in the caller never sees them and the send simply goes
                // uncounted.
                Console.WriteLine("Error in FireBaseToOnDeviceTryAsyncWithoutResponse: " + ex.Message);
            }
        }


    }
}
