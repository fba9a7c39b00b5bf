// Stand-in for the SOA framework: the protocols through which clients reach the host's objects.
// A protocol serves HTTP on its configured address: POST /{object id}/{method} with the method's
// arguments as a JSON array in parameter order; the result comes back as JSON.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SOA.Config;
using SOA.Objects;

namespace SOA.Service
{
    /// <summary>Loads the protocols that the "soa" section declares.</summary>
    public static class ServiceRepository
    {
        public static Dictionary<string, Protocol> protocols = new Dictionary<string, Protocol>();

        public static void LoadServices(string baseDirectory)
        {
            ConfigHandler config = ConfigurationManager.GetSection("soa") as ConfigHandler;
            if (config == null)
            {
                return;
            }
            foreach (ProtocolElement element in config.Protocols)
            {
                protocols[element.Id] = new Protocol(element.Id, element.Address);
            }
        }
    }

    /// <summary>A protocol the host serves: HTTP on a local address, one request at a time.</summary>
    public class Protocol
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath;
        private Thread thread;

        public Protocol(string id, string address)
        {
            Id = id;
            Address = address.EndsWith("/") ? address : address + "/";
            basePath = new Uri(Address).AbsolutePath;
            listener.Prefixes.Add(Address);
        }

        public string Id { get; }
        public string Address { get; }

        /// <summary>Starts serving on a foreground thread, which keeps the process alive until it is stopped.</summary>
        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = false, Name = "soa-protocol-" + Id };
            thread.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception)
                {
                    // Whatever else fails (e.g. the client went away mid-answer) must not stop the server.
                }
                finally
                {
                    try { context.Response.Close(); } catch (Exception) { }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod != "POST")
            {
                Answer(context, 405, "Only POST /{object id}/{method} is served");
                return;
            }
            if (request.Headers["Content-Length"] == null && request.Headers["Transfer-Encoding"] == null)
            {
                // HttpListener has already answered 411 to a POST without a length; call nothing.
                return;
            }
            string path = request.Url.AbsolutePath;
            string[] parts = (path.StartsWith(basePath) ? path.Substring(basePath.Length) : path).Trim('/').Split('/');
            if (parts.Length != 2 || parts[0] == "" || parts[1] == "")
            {
                Answer(context, 404, "Expected POST /{object id}/{method}");
                return;
            }
            string objectId = Uri.UnescapeDataString(parts[0]);
            string methodName = Uri.UnescapeDataString(parts[1]);

            JArray args;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                args = string.IsNullOrWhiteSpace(body) ? new JArray() : JArray.Parse(body);
            }
            catch (JsonException e)
            {
                Answer(context, 400, "The body must be a JSON array of the arguments: " + e.Message);
                return;
            }

            ConfigHandler config = ConfigurationManager.GetSection("soa") as ConfigHandler;
            if (config?.Objects.Get(objectId) == null)
            {
                Answer(context, 404, "No object '" + objectId + "'");
                return;
            }
            object target;
            try
            {
                target = ObjectContainer.GetObject(objectId);
            }
            catch (Exception e)
            {
                Answer(context, 500, "Object '" + objectId + "' could not be created: " + e.Message);
                return;
            }
            try
            {
                Call(context, target, objectId, methodName, args);
            }
            finally
            {
                (target as IDisposable)?.Dispose();
            }
        }

        private static void Call(HttpListenerContext context, object target, string objectId, string methodName, JArray args)
        {

            MethodInfo[] candidates = target.GetType()
                .GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition && m.GetParameters().Length == args.Count)
                .ToArray();
            if (candidates.Length == 0)
            {
                Answer(context, 404, "Object '" + objectId + "' has no method '" + methodName + "' with " + args.Count + " parameter(s)");
                return;
            }

            MethodInfo method = null;
            object[] values = null;
            string conversionError = null;
            foreach (MethodInfo candidate in candidates)
            {
                try
                {
                    ParameterInfo[] parameters = candidate.GetParameters();
                    values = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        values[i] = args[i].ToObject(parameters[i].ParameterType);
                    }
                    method = candidate;
                    break;
                }
                catch (Exception e)
                {
                    conversionError = e.Message;
                }
            }
            if (method == null)
            {
                Answer(context, 400, "The arguments do not fit '" + methodName + "': " + conversionError);
                return;
            }

            object result;
            try
            {
                result = method.Invoke(method.IsStatic ? null : target, values);
            }
            catch (TargetInvocationException e)
            {
                Answer(context, 500, (e.InnerException ?? e).Message);
                return;
            }

            if (method.ReturnType == typeof(void))
            {
                context.Response.StatusCode = 200;
                context.Response.ContentLength64 = 0;
                return;
            }
            string json;
            try
            {
                json = JsonConvert.SerializeObject(result);
            }
            catch (Exception e)
            {
                Answer(context, 500, "The result could not be written as JSON: " + e.Message);
                return;
            }
            Write(context, 200, "application/json; charset=utf-8", json);
        }

        private static void Answer(HttpListenerContext context, int status, string message)
        {
            Write(context, status, "text/plain; charset=utf-8", message);
        }

        private static void Write(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
