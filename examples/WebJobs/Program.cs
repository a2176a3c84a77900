using System;

namespace WebJobs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            WebLogin.SignIn(2, 3, 5);
            return 0;
        }
    }
}
