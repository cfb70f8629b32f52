/*
 * Sends the app's HTTP calls with HttpWebRequest, each carrying a Bearer token, the boot disk
 * serial as X-SOURCE-DEVICE-TOKEN and the build string as X-SOURCE-BUILD. GetToken posts the login
 * JSON, and GetAuthData fetches the same DataTokenUser with an existing token; both set ServerTime
 * from a response header when the call succeeds. EnviarDatosJson and GetData move raw strings and
 * turn a missing response or a non-JSON error body into the "CuotaResponse" marker. The disk
 * lookup runs once per instance, in the constructor, before any request.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Source
{
    class HttpConnect
    {
        private string Token { get; set; }
        private string User { get; set; }
        private string Pwd { get; set; }
        private Hardware hdInfo { get; set; }

        // web api host /auth/login
        private const string host = "https://api.ticket-service.example/";
        /// <summary>
        /// Field initializers run before the constructor body, so this object already exists when
        /// the constructor calls getHardDiskInfo on it.
        /// </summary>
        Hardware hardWare = new Hardware();

        /// <summary>
        /// The WMI query runs on each construction, so a failure there, such as a missing
        /// "Harddisk" marker, surfaces as an exception from new HttpConnect. The token given here
        /// is used only by GetToken; the other methods take their own token argument.
        /// </summary>
        public HttpConnect(string token = "", string user = "", string pwd = "")
        {
            this.Token = token;
            this.User = user;
            this.Pwd = pwd;
            this.hdInfo = hardWare.getHardDiskInfo();
        }

        public DataTokenUser GetToken(string username, string password, int groupId, string macaddress = null, string appVersion = "")
        {
            var request = (HttpWebRequest)WebRequest.Create(Url.UrlLogin);
            request.ContentType = "application/json";
            request.Method = "POST";
            request.Headers.Add("Authorization", "Bearer " + this.Token);
            request.Headers.Add("X-SOURCE-DEVICE-TOKEN", this.hdInfo.HardDiskSerialNo);
            request.Headers.Add("X-SOURCE-BUILD", appVersion);
            DataTokenUser tokenUser = new DataTokenUser();

            try
            {
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // JsonConvert.ToString returns each string quoted and escaped, and turns a
                    // null macaddress into the literal null. groupId is written inside quotes, so
                    // for example 3 reaches the server as "3".
                    String json = "{\"username\":" + JsonConvert.ToString(username) + ",\"password\":" + JsonConvert.ToString(password) + ",\"grupo_id\":\"" + groupId + "\",\"macaddress\":" + JsonConvert.ToString(macaddress) + ",\"version\":" + JsonConvert.ToString(appVersion) + "}";

                    if (macaddress != null)
                    {
                        // Removing the closing } and appending one more key and a new } keeps the
                        // object well formed. This step runs only when a MAC address was passed.
                        json = json.TrimEnd(new char[] { '}' }) + ",\"macadress\":" + JsonConvert.ToString(macaddress) + "}";
                    }
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            catch (Exception)
            {
                // A null result means the request body could not be sent. It differs from the
                // empty DataTokenUser returned below for other failures.
                return null;
            }

            try
            {
                HttpWebResponse httpResponse = ((HttpWebResponse)(request.GetResponse()));
                // GetValues returns null when the header is absent, so First throws. The catch-all
                // below then leaves the empty DataTokenUser, whose success is false.
                string dateString = httpResponse.Headers.GetValues("X-SOURCE-DATETIME").First();
                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
                {
                    tokenUser = JsonConvert.DeserializeObject<DataTokenUser>(sr.ReadToEnd());
                    // If the body deserializes to null, this assignment throws and the method ends
                    // up returning null.
                    tokenUser.ServerTime = DateTime.Parse(dateString);
                }

            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An HTTP error status still carries a body, which is parsed into the same type so
                // callers can read success and code. ServerTime is not set on this path. An
                // exception while parsing this body is not caught by the next clause and reaches
                // the caller.
                tokenUser = JsonConvert.DeserializeObject<DataTokenUser>(new StreamReader(ex.Response.GetResponseStream()).ReadToEnd());
            }
            catch (Exception)
            {

            }
            return tokenUser;
        }

        /// <summary>
        /// Response handling matches the second half of GetToken, but with a GET and the token
        /// argument instead of the constructor's. There is no null-return branch, because nothing
        /// is written before the response is read.
        /// </summary>
        public DataTokenUser GetAuthData(string Token, string appVersion = "")
        {
            var request = (HttpWebRequest)WebRequest.Create(Url.UrlAuthData);
            request.ContentType = "application/json";
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + Token);
            request.Headers.Add("X-SOURCE-DEVICE-TOKEN", this.hdInfo.HardDiskSerialNo);
            request.Headers.Add("X-SOURCE-BUILD", appVersion);
            DataTokenUser tokenUser = new DataTokenUser();

            try
            {
                HttpWebResponse httpResponse = ((HttpWebResponse)(request.GetResponse()));
                string dateString = httpResponse.Headers.GetValues("X-SOURCE-DATETIME").First();
                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream()))
                {
                    tokenUser = JsonConvert.DeserializeObject<DataTokenUser>(sr.ReadToEnd());
                    tokenUser.ServerTime = DateTime.Parse(dateString);
                }

            }
            catch (WebException ex) when (ex.Response != null)
            {
                tokenUser = JsonConvert.DeserializeObject<DataTokenUser>(new StreamReader(ex.Response.GetResponseStream()).ReadToEnd());
            }
            catch (Exception) { }

            return tokenUser;
        }

        public string EnviarDatosJson(string data, string Token, bool force = false, string action = "", string appVersion = "")
        {
            string result = "";
            var request = (HttpWebRequest)WebRequest.Create(action);
            request.ContentType = "application/json";
            request.Method = "POST";
            request.Headers.Add("Authorization", "Bearer " + Token);
            request.Headers.Add("X-SOURCE-DEVICE-TOKEN", this.hdInfo.HardDiskSerialNo);
            request.Headers.Add("X-SOURCE-BUILD", appVersion);

            if (force)
            {
                request.Headers.Add("X-SOURCE-FORCE", "1");
            }
            // With an empty string no body is written at all. The request stream is opened outside
            // the try, so a connection failure at this point reaches the caller instead of
            // becoming "CuotaResponse".
            if (data != "")
            {
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(data);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }

            try
            {
                var response = (HttpWebResponse)request.GetResponse();

                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    // No response at all, such as after a timeout or when the host is unreachable,
                    // returns the marker.
                    return "CuotaResponse";
                }
                var errorReader = new StreamReader(ex.Response.GetResponseStream());
                string str = errorReader.ReadToEnd();
                try
                {

                    // The error body is returned only if it is a JSON string literal, for example
                    // "\"abc\"" gives abc. Any other body, or none, returns the "CuotaResponse"
                    // marker, which callers must compare against.
                    return JsonConvert.DeserializeObject<String>(str);

                }
                catch
                {
                    return "CuotaResponse";
                }
            }

            return result;
        }

        public string GetData(string url, string Token, string appVersion = "")
        {
            string result = "";
            // Error handling mirrors EnviarDatosJson, including the marker and the JSON string
            // literal rule. Because nothing is written, every WebException from the request
            // becomes a return value.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json";
            request.Method = "GET";
            request.Headers.Add("Authorization", "Bearer " + Token);
            request.Headers.Add("X-SOURCE-DEVICE-TOKEN", this.hdInfo.HardDiskSerialNo);
            request.Headers.Add("X-SOURCE-BUILD", appVersion);

            try
            {
                var response = (HttpWebResponse)request.GetResponse();

                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    return "CuotaResponse";
                }
                var errorReader = new StreamReader(ex.Response.GetResponseStream());
                string str = errorReader.ReadToEnd();
                try
                {

                    return JsonConvert.DeserializeObject<String>(str);

                }
                catch
                {
                    return "CuotaResponse";
                }
            }

            return result;
        }

        /// <summary>
        /// Metodo que localiza la dirección mac de la máquina donde corre la aplicación, sin 
        /// importar si se ejecuta en una maquina virtual o física.
        /// </summary>
        /// <returns>Dirección física localizada</returns>
        public String GetMacAddress()
        {
            String choice = String.Empty;

            // Interfaces are checked in the order the system lists them. The first one that is up
            // and is Ethernet or Wi-Fi returns at once, with no preference between those two
            // types. Any other interface that is up, such as loopback, only overwrites choice, so
            // the last such one wins when no Ethernet or Wi-Fi interface is up. The address is
            // uppercase hex without separators, and an empty string means no interface is up.
            NetworkInterface[] NetInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface NetInterface in NetInterfaces)
            {
                if (NetInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                    NetInterface.OperationalStatus == OperationalStatus.Up)
                {
                    return NetInterface.GetPhysicalAddress().ToString();
                }
                else if (NetInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 &&
                         NetInterface.OperationalStatus == OperationalStatus.Up)
                {
                    return NetInterface.GetPhysicalAddress().ToString();
                }
                else if (NetInterface.OperationalStatus == OperationalStatus.Up)
                {
                    choice = NetInterface.GetPhysicalAddress().ToString();
                }
            }
            return choice;
        }
    }

}
