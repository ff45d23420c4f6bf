/*
 * Each call builds a new client from the current Settings proxy and credential values, sends one
 * blocking HTTP request and hands back the raw response, whatever its status code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;

namespace RpaRobotSimulator
{
    public static class RobotClient
    {
        private static HttpClient GetClient(string username, string password)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.UseProxy = Settings.Proxy.UseProxy;
            // When off, the handler uses no proxy at all; when on, a port that is not a number
            // makes Convert throw here.
            if (clientHandler.UseProxy)
                clientHandler.Proxy = new WebProxy(Settings.Proxy.ProxyServer, Convert.ToInt32(Settings.Proxy.Port));

            HttpClient client;

            // Kerberos sends the signed-in Windows credentials and ignores the password; any other
            // mode falls through to Basic.
            if (Settings.AuthenticationMode == ServerAuthMode.Kerberos) 
            {
                clientHandler.UseDefaultCredentials = true;
                client = new HttpClient(clientHandler);
                if (!String.IsNullOrWhiteSpace(username))
                {
                    string operatorIdBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(username));
                    client.DefaultRequestHeaders.Add("OperatorID", operatorIdBase64);
                }
            }
            else // Basic
            {
                client = new HttpClient(clientHandler);
                // Username and password are joined as "user:pass" and Base64-encoded; ASCII
                // encoding turns any non-ASCII character into '?'.
                String credential = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(String.Format("{0}:{1}", username, password)));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credential);
            }


            return client;
        }

        public static HttpResponseMessage HttpPost(string url, string content, string username, string password)
        {
            // The response body is read in full before the client and its handler are disposed.
            using (HttpClient client = GetClient(username, password))
            {
                StringContent stringContent = new StringContent(content, Encoding.UTF8);
                // .Result blocks the calling thread until the reply arrives, and a failure
                // surfaces as an AggregateException.
                return client.PostAsync(url, stringContent).Result;
            }
        }

        public static HttpResponseMessage HttpGet(string url, string username, string password)
        {
            using (HttpClient client = GetClient(username, password))
            {
                // Only GET asks for JSON; POST content goes out as UTF-8 text/plain.
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return client.GetAsync(url).Result;
            }
        }
    }
}
