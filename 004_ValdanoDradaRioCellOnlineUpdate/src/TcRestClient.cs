/*
 * Performs one authenticated GET against EndPoint and returns the body as text. Errors are not
 * thrown: they come back as false, with the exception message in place of the body.
 */
using System;
using System.IO;
using System.Net;

namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    internal class TcRestClient : TiRestClient
    {
        public TcRestClient()
        {
            EndPoint = string.Empty;
        }

        public string EndPoint { get; set; }

        public bool MakeRequest(string userName, string password, out string strResponseValue)
        {
            strResponseValue = string.Empty;

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(EndPoint);
                request.Method = TeHttpVerb.GET.ToString();

                // The Basic credential is registered for the exact endpoint URI. With
                // PreAuthenticate off, it is sent only after the server answers with an
                // authentication challenge.
                var myCache = new CredentialCache
                {
                    { new Uri(EndPoint), "Basic", new NetworkCredential(userName, password) }
                };

                request.PreAuthenticate = false;
                request.Credentials = myCache;

                // GetResponse throws for error statuses, so a 404 or 401 reaches the catch, and
                // its message, which carries the status code, becomes the response text.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new ApplicationException($"error code: {response}");
                    }

                    using (var responseStream = response.GetResponseStream())
                    {
                        // A null stream leaves the body empty but still returns true.
                        if (responseStream != null)
                        {
                            using (var reader = new StreamReader(responseStream))
                            {
                                strResponseValue = reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strResponseValue = ex.Message;
                return false;
            }

            return true;
        }
    }
}
