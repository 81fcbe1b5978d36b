// Stand-in for the maker's update web service (which can't be had): a small HTTP server on
// 127.0.0.1 that answers the queries NGWebServiceManager.WebServiceManager sends, from a folder of
// update files. The folder holds the files and plugins.xml, which lists the plug-ins:
//   <plugins><plugin name family models revision build firmware file description release-date type/></plugins>
// (type: the plug-in type as the client's plug-in store records it, e.g. NGSTANDARD).
// The application update manifest, when offered, is AppUpdateManifest.xml in the same folder.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateService
{
    public sealed class UpdateServer : IDisposable
    {
        private const string ManifestFile = "AppUpdateManifest.xml";
        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        /// <param name="folder">Folder of update files.</param>
        /// <param name="prefix">Address served, e.g. http://127.0.0.1:8731/UpdateService/</param>
        public UpdateServer(string folder, string prefix)
        {
            this.folder = folder;
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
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
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Write(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[] segments = request.Url.AbsolutePath.Trim('/').Split('/');
            string method = segments.Last();
            // The file address is {service}/files/{name}; queries are {service}/{query}.
            if (segments.Length > 1 && segments[segments.Length - 2] == "files")
            {
                string path = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(method)));
                if (!File.Exists(path))
                {
                    Write(context.Response, 404, "text/plain", new byte[0]);
                    return;
                }
                if (request.HttpMethod == "HEAD")
                {
                    context.Response.ContentLength64 = new FileInfo(path).Length;
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                    return;
                }
                Write(context.Response, 200, "application/octet-stream", File.ReadAllBytes(path));
                return;
            }

            string filesUrl = request.Url.GetLeftPart(UriPartial.Path);
            filesUrl = filesUrl.Substring(0, filesUrl.Length - method.Length) + "files/";
            switch (method)
            {
                case "CheckServiceAvailability":
                    WriteText(context.Response, 200, "true");
                    break;
                case "GetAppUpdateManifestFileURL":
                    if (File.Exists(Path.Combine(folder, ManifestFile)))
                        WriteText(context.Response, 200, filesUrl + ManifestFile);
                    else
                        WriteText(context.Response, 404, string.Empty);
                    break;
                case "GetAllPlugins":
                    WritePlugins(context.Response, filesUrl, p => true);
                    break;
                case "GetPluginForFamily":
                    WritePlugins(context.Response, filesUrl, p => Same(p, "family", request.QueryString["family"]));
                    break;
                case "GetPluginsForModel":
                    WritePlugins(context.Response, filesUrl, p => HasModel(p, request.QueryString["model"]));
                    break;
                case "GetPluginForModelFirmwareAndRevision":
                    WritePlugins(context.Response, filesUrl, p => HasModel(p, request.QueryString["model"]) && Same(p, "firmware", request.QueryString["firmware"]));
                    break;
                default:
                    WriteText(context.Response, 404, string.Empty);
                    break;
            }
        }

        private static bool Same(XElement plugin, string attribute, string value)
        {
            return string.Equals((string)plugin.Attribute(attribute), value, StringComparison.OrdinalIgnoreCase);
        }

        private static bool HasModel(XElement plugin, string model)
        {
            return ((string)plugin.Attribute("models") ?? string.Empty).Split(',').Any(m => string.Equals(m.Trim(), model, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The catalog entries that match, each with the size and address of its file.
        /// </summary>
        private void WritePlugins(HttpListenerResponse response, string filesUrl, Func<XElement, bool> match)
        {
            XElement result = new XElement("plugins");
            foreach (XElement plugin in XElement.Load(Path.Combine(folder, "plugins.xml")).Elements("plugin").Where(match))
            {
                XElement entry = new XElement(plugin);
                string file = (string)entry.Attribute("file");
                entry.SetAttributeValue("file", null);
                FileInfo info = new FileInfo(Path.Combine(folder, file ?? string.Empty));
                if (file == null || !info.Exists)
                    continue;
                entry.SetAttributeValue("size", info.Length.ToString(CultureInfo.InvariantCulture));
                entry.SetAttributeValue("url", filesUrl + Uri.EscapeDataString(file));
                result.Add(entry);
            }
            WriteText(response, 200, result.ToString());
        }

        private static void WriteText(HttpListenerResponse response, int status, string text)
        {
            Write(response, status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }

    public static class Program
    {
        /// <summary>
        /// UpdateService FOLDER [PREFIX]: serves FOLDER until Enter is pressed.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: UpdateService FOLDER [http://127.0.0.1:8731/UpdateService/]");
                return;
            }
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8731/UpdateService/";
            using (new UpdateServer(args[0], prefix))
            {
                Console.WriteLine("Serving " + args[0] + " at " + prefix + " - press Enter to stop");
                Console.ReadLine();
            }
        }
    }
}
