// Stand-in for the Firebase Realtime Database's REST interface (no such server can be had here): an
// HTTP server on 127.0.0.1 that keeps one JSON tree in memory. GET /a/b.json answers the subtree at a/b
// (or null), PUT puts the JSON body there, DELETE removes it; the auth query is taken and ignored.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FirebaseServer
{
    public class DatabaseServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object treeLock = new object();
        private JObject root = new JObject();

        public DatabaseServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            new DatabaseServer(port).Start();
            Console.WriteLine("Database stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (path.EndsWith(".json"))
            {
                path = path.Substring(0, path.Length - ".json".Length);
            }
            string[] keys = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();

            int status = 200;
            JToken answer;
            try
            {
                lock (treeLock)
                {
                    switch (context.Request.HttpMethod)
                    {
                        case "GET":
                            answer = Find(keys);
                            break;
                        case "PUT":
                            string body;
                            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            {
                                body = reader.ReadToEnd();
                            }
                            answer = JToken.Parse(body);
                            // A null body is stored as a JSON null here, whereas the real database
                            // deletes the node; arrays stay arrays, so their items can't be
                            // reached by index.
                            Put(keys, answer.DeepClone());
                            break;
                        case "DELETE":
                            Remove(keys);
                            answer = null;
                            break;
                        default:
                            status = 405;
                            answer = new JObject { ["error"] = "Method not allowed." };
                            break;
                    }
                }
            }
            catch (JsonException)
            {
                status = 400;
                answer = new JObject { ["error"] = "Invalid data; couldn't parse JSON object." };
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "null" : Sorted(answer).ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JToken Find(string[] keys)
        {
            JToken node = root;
            foreach (string key in keys)
            {
                node = (node as JObject)?[key];
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        private void Put(string[] keys, JToken value)
        {
            if (keys.Length == 0)
            {
                // A PUT of a non-object at the root empties the tree in this stub, whereas the
                // real database stores that value there.
                root = value as JObject ?? new JObject();
                return;
            }
            JObject parent = root;
            foreach (string key in keys.Take(keys.Length - 1))
            {
                if (!(parent[key] is JObject))
                {
                    parent[key] = new JObject();
                }
                parent = (JObject)parent[key];
            }
            parent[keys.Last()] = value;
        }

        // Removes the node, then every parent that it leaves with no children, as the real database does.
        private void Remove(string[] keys)
        {
            for (int depth = keys.Length; depth > 0; depth--)
            {
                var parent = Find(keys.Take(depth - 1).ToArray()) as JObject;
                if (parent == null)
                {
                    return;
                }
                parent.Remove(keys[depth - 1]);
                if (parent.HasValues)
                {
                    return;
                }
            }
            if (keys.Length == 0)
            {
                root = new JObject();
            }
        }

        // An object's children are answered in key order, as the real database gives them.
        private static JToken Sorted(JToken node)
        {
            var obj = node as JObject;
            if (obj == null)
            {
                return node;
            }
            return new JObject(obj.Properties().OrderBy(p => p.Name, StringComparer.Ordinal).Select(p => new JProperty(p.Name, Sorted(p.Value))));
        }
    }
}
