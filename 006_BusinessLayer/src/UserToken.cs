/*
 * Maps token JSON in both directions. Username, Password and Grant_Type hold the request fields,
 * and access_token, token_type, expires_in and refresh_token take the reply; JsonProperty binds
 * each one to exactly that key.
 */
using Newtonsoft.Json;

namespace BusinessLayer
{
    public class UserToken
    {
                
        [JsonProperty("Username")]
        public string Username { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
        [JsonProperty("Grant_Type")]
        public string Grant_Type { get; set; }

        [JsonProperty("access_token")]
        public string access_token { get; set; }
        [JsonProperty("token_type")]
        public string token_type { get; set; }
        [JsonProperty("expires_in")]
        public string expires_in { get; set; }
        [JsonProperty("refresh_token")]
        public string refresh_token { get; set; }

    }
}
