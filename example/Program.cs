// The example host: does the host's part of the start and no more (see README).
using System;

namespace ExampleHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("example host");
            return 0;
        }
    }
}
