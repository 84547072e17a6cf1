/*
 * Sends HTTP requests to the configured server and turns JSON replies into typed objects with
 * Newtonsoft.Json. Every public method goes through envia, which builds the address, adds the
 * SessionId header and any JSON body, and returns the reply text that le reads. An HTTP error
 * reply becomes an Exception whose message is the reply text.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace WebserviceClients.Rest
{
    /// <summary>
    /// Calls the server over HTTP with JSON bodies. The address comes from the setting
    /// UrlDoServidor; the session id goes with each call. A refusal from the server comes back as
    /// an exception carrying the server's message.
    /// </summary>
    public static class RestClient
    {
        /// <summary>
        /// Read from AppSettings when the class is first used; setting it later sends every
        /// following call to the new address.
        /// </summary>
        public static string Url { get; set; } = ConfigurationManager.AppSettings["UrlDoServidor"];
        public static string SessionId { get; set; }

        public static T Get<T>(string rota) => JsonConvert.DeserializeObject<T>(envia("GET", rota, null));

        public static T Get<T>(string rota, int id) => Get<T>($"{rota}?id={id}");

        public static void Post(string rota, object corpo) => envia("POST", rota, corpo);

        public static T Post<T>(string rota, object corpo) => JsonConvert.DeserializeObject<T>(envia("POST", rota, corpo));

        private static string envia(string metodo, string rota, object corpo)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url.TrimEnd('/') + "/" + rota.TrimStart('/'));
            request.Method = metodo;
            // Before a session exists the header is still sent, with an empty value.
            request.Headers["SessionId"] = SessionId ?? string.Empty;
            // GET calls pass null, so they send no body and no content type.
            if (corpo != null)
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(corpo));
                request.ContentType = "application/json; charset=utf-8";
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            try
            {
                using (var response = request.GetResponse())
                    return le(response);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An HTTP error status raises WebException with the reply attached; its text
                // becomes the new exception's message and the reply is disposed. A failure with no
                // reply, such as an unreachable host, propagates unchanged.
                using (ex.Response)
                    throw new Exception(le(ex.Response));
            }
        }

        private static string le(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
