/*
 * Logs operation start and end times with their duration to the console, and reads one attribute
 * from the client endpoint entries of an XML configuration file.
 */
namespace Telbeno.Lmo.UsaService
{
    using System;
    using System.Xml;
    using System.Xml.XPath;

    public static class Utility
    {
        /// <summary>
        /// State kept per thread, so concurrent calls to GetServiceEndpointValue don't overwrite
        /// each other's document and iterator.
        /// </summary>
        [ThreadStatic]
        private static XPathNavigator nav;

        [ThreadStatic]
        private static XPathDocument docNav;

        [ThreadStatic]
        private static XPathNodeIterator NodeIter;

        [ThreadStatic]
        private static string strExpression;

        public static void LogStart(string operation, DateTime start)
        {
            Console.WriteLine(start.ToString() + " + " + operation);
        }

        public static string LogEnd(string operation, DateTime start, DateTime end)
        {
            Console.WriteLine(end.ToString() + " - " + operation);
            Console.WriteLine("\t*Duration={0}", end - start);
            // The duration is returned in TimeSpan's default format, so a start at 10:00:00 and an
            // end at 10:00:02.5 give "00:00:02.5000000".
            return (end - start).ToString();
        }

        public static string GetServiceEndpointValue(string configPath,
            string elementName)
        {
            // Stays empty when no endpoint has a non-empty value for the attribute.
            string retVal = string.Empty;
            XmlReaderSettings settings = new XmlReaderSettings();
            // DOCTYPE declarations are skipped and, with no resolver, no external resources are
            // fetched while parsing.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(configPath, settings))
            {
                // XPathDocument loads the whole tree into memory, so the reader can be disposed
                // straight after.
                docNav = new XPathDocument(reader);
            }
            nav = docNav.CreateNavigator();
            strExpression = "/configuration/system.serviceModel/client/endpoint";
            NodeIter = nav.Select(strExpression);
            while (NodeIter.MoveNext())
            {
                // Runs for every endpoint, so the value from the last endpoint that has the
                // attribute wins.
                string value = NodeIter.Current.GetAttribute(elementName, string.Empty);
                // GetAttribute gives an empty string for a missing attribute, so missing and empty
                // values are treated alike.
                if (value.Length > 0)
                {
                    retVal = value;
                }
            }

            return retVal;
        }
    }
}
