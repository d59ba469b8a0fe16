// Replacement of the plug-in's update server (see README): answers GET requests on this machine with the files of
// its folder, as 014's update checker asks for them (the versions list, the release files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UpdateServer
{
    /// <summary>
    /// Serves the files of a folder at http://localhost:port/: a request's path and query name a file in the folder
    /// (the versions list holds the latest version, a release file its release); a file it doesn't hold is not found.
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly List<string> requests = new List<string>();

        /// <summary>Starts serving the folder on the port.</summary>
        public UpdateServer(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            listener.BeginGetContext(Answer, null);
        }

        /// <summary>The requests answered so far (their paths and queries), in order: the server's access log.</summary>
        public string[] Requests
        {
            get
            {
                lock (requests)
                    return requests.ToArray();
            }
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
            }
            catch (Exception)
            {
                // stopped
                return;
            }
            listener.BeginGetContext(Answer, null);

            string name = Uri.UnescapeDataString(context.Request.Url.PathAndQuery).TrimStart('/');
            lock (requests)
                requests.Add(name);
            Console.WriteLine(context.Request.HttpMethod + " /" + name);

            string path = Path.GetFullPath(Path.Combine(folder, name));
            using (var response = context.Response)
            {
                if (context.Request.HttpMethod != "GET" || !path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    response.StatusCode = (int)HttpStatusCode.NotFound;
                    return;
                }
                byte[] content = File.ReadAllBytes(path);
                response.ContentLength64 = content.Length;
                response.OutputStream.Write(content, 0, content.Length);
            }
        }

        /// <summary>Stops serving.</summary>
        public void Dispose() => listener.Close();
    }
}
