/*
 * Tests the timing log output and how endpoint attributes are read from temporary configuration
 * files, including which endpoint supplies the value.
 */
namespace Telbeno.Lmo.UsaService.Tests
{
    using System;
    using System.IO;
    using Xunit;

    public class UtilityTests
    {
        [Fact]
        public void LogsStartEndAndReturnsDuration()
        {
            StringWriter output = new StringWriter();
            // Console output is redirected so the exact log text can be compared below.
            Console.SetOut(output);
            DateTime start = new DateTime(2026, 1, 2, 3, 4, 5);
            DateTime end = start.AddSeconds(90);
            Utility.LogStart("op", start);
            // Ninety seconds between start and end gives the returned duration string "00:01:30".
            Assert.Equal("00:01:30", Utility.LogEnd("op", start, end));
            string nl = Environment.NewLine;
            // Expected output is the start line marked " + ", the end line marked " - ", then a
            // tab-indented duration line.
            Assert.Equal(start + " + op" + nl + end + " - op" + nl + "\t*Duration=00:01:30" + nl, output.ToString());
        }

        [Fact]
        public void ReadsEndpointAttributes()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<configuration><system.serviceModel><client><endpoint address=\"http://localhost/a\" binding=\"basicHttpBinding\" /></client></system.serviceModel></configuration>");
            Assert.Equal("http://localhost/a", Utility.GetServiceEndpointValue(path, "address"));
            Assert.Equal("basicHttpBinding", Utility.GetServiceEndpointValue(path, "binding"));
            File.Delete(path);
        }

        /// <summary>
        /// A later endpoint overrides an earlier one, an endpoint without the attribute keeps the
        /// earlier value, and no endpoints gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("<endpoint address=\"a\" /><endpoint address=\"b\" />", "b")]
        [InlineData("<endpoint address=\"a\" /><endpoint />", "a")]
        [InlineData("", "")]
        public void LastEndpointWins(string endpoints, string expected)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<configuration><system.serviceModel><client>" + endpoints + "</client></system.serviceModel></configuration>");
            Assert.Equal(expected, Utility.GetServiceEndpointValue(path, "address"));
            File.Delete(path);
        }
    }
}
