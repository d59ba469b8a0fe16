// Replacement of the plug-in's update server (see README): starts it from the command line.
using System;
using System.IO;

namespace UpdateServer
{
    public static class Program
    {
        /// <summary>
        /// UpdateServer.exe [port] [folder]: serves the folder (by default the server's own) at http://localhost:port/
        /// (by default 8080, where the plug-in looks when its settings name no server) until Enter is pressed.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string folder = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            using (new UpdateServer(folder, port))
            {
                Console.WriteLine("serving " + Path.GetFullPath(folder) + " at http://localhost:" + port + "/ (Enter stops)");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
