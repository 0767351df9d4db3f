/*
 * Prints one endpoint attribute read from a configuration file, with timed start and end log lines
 * around the lookup.
 */
namespace Telbeno.Lmo.UsaService.Example
{
    using System;

    public static class Program
    {
        public static void Main(string[] args)
        {
            DateTime start = DateTime.Now;
            Utility.LogStart("GetServiceEndpointValue", start);
            // The first argument is the file path and the second is the attribute name.
            Console.WriteLine(Utility.GetServiceEndpointValue(args[0], args[1]));
            Utility.LogEnd("GetServiceEndpointValue", start, DateTime.Now);
        }
    }
}
