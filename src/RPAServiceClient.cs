/*
 * Both request methods use GetClient to build the client, then add an Accept: application/json
 * header and block on the task. No state is kept between calls.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;

namespace RpaRobotSimulator
{
   /// <summary>
   /// Creates a new HttpClient per call, disposed once the response is read, with the default
   /// proxy, a 30 second timeout and optional basic auth; calls block on the result.
   /// </summary>
   public static class RpaServiceClient
   {
      public static HttpResponseMessage HttpPost(string url, string content, NetworkCredential creds)
      {
         using (HttpClient client = GetClient(creds))
         {
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            // StringContent goes out with its default text/plain UTF-8 content type, whatever the
            // body holds.
            return client.PostAsync(url, new StringContent(content)).Result;
         }
      }

      public static HttpResponseMessage HttpGet(string url, NetworkCredential creds)
      {
         using (HttpClient client = GetClient(creds))
         {
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            return client.GetAsync(url).Result;
         }
      }

      private static HttpClient GetClient(NetworkCredential creds)
      {
         var handler = new HttpClientHandler() { Proxy = WebRequest.DefaultWebProxy };
         var client = new HttpClient(handler);
         SetClientBasic(client, creds);
         // Timeout has to be set before the first request, since HttpClient rejects changes once a
         // request has been sent.
         client.Timeout = new TimeSpan(0, 0, 30);

         return client;
      }

      private static void SetClientBasic(HttpClient client, NetworkCredential creds)
      {
         // Null credentials leave the request with no Authorization header.
         if (null == creds)
            return;

         // For user "user" and password "pw" the header value is the Base64 of "user:pw", giving
         // "dXNlcjpwdw==".
         byte[] credentialBuffer = Encoding.UTF8.GetBytes(creds.Username + ":" + creds.Password);
         client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
             "Basic", Convert.ToBase64String(credentialBuffer));
      }
   }
}
