// Stand-in for the FireSharp client library (not served by any registry here): only the members that
// src/ calls, doing the real work against a Firebase Realtime Database's REST interface over HTTP.
using System.IO;
using System.Net;
using System.Text;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;

namespace FireSharp.Interfaces
{
    public interface IFirebaseConfig
    {
        string AuthSecret { get; set; }
        string BasePath { get; set; }
    }

    public interface IFirebaseClient
    {
        FirebaseResponse Get(string path);
        SetResponse Set(string path, object data);
        FirebaseResponse Delete(string path);
    }
}

namespace FireSharp.Config
{
    public class FirebaseConfig : IFirebaseConfig
    {
        public string AuthSecret { get; set; }
        public string BasePath { get; set; }
    }
}

namespace FireSharp.Response
{
    public class FirebaseResponse
    {
        public FirebaseResponse(string body, HttpStatusCode statusCode)
        {
            Body = body;
            StatusCode = statusCode;
        }

        public string Body { get; private set; }
        public HttpStatusCode StatusCode { get; private set; }

        public T ResultAs<T>()
        {
            return JsonConvert.DeserializeObject<T>(Body);
        }
    }

    public class SetResponse : FirebaseResponse
    {
        public SetResponse(string body, HttpStatusCode statusCode) : base(body, statusCode) { }
    }
}

namespace FireSharp
{
    public class FirebaseClient : IFirebaseClient
    {
        private readonly IFirebaseConfig config;

        public FirebaseClient(IFirebaseConfig config)
        {
            this.config = config;
        }

        public FirebaseResponse Get(string path)
        {
            return Send("GET", path, null);
        }

        public SetResponse Set(string path, object data)
        {
            FirebaseResponse response = Send("PUT", path, JsonConvert.SerializeObject(data));
            return new SetResponse(response.Body, response.StatusCode);
        }

        public FirebaseResponse Delete(string path)
        {
            return Send("DELETE", path, null);
        }

        private FirebaseResponse Send(string method, string path, string json)
        {
            var request = (HttpWebRequest)WebRequest.Create(config.BasePath + path + ".json?auth=" + config.AuthSecret);
            request.Method = method;
            if (json != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                request.ContentType = "application/json";
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            HttpWebResponse response;
            // Error statuses come back here as a response carrying the server's body, whereas
            // FireSharp itself throws a FirebaseException for them.
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new FirebaseResponse(reader.ReadToEnd(), response.StatusCode);
            }
        }
    }
}
