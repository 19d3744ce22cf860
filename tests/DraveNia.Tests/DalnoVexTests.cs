/*
 * Pins the behaviour of the anchor lookup table, the OBJ model lookups of sytavoModels and the
 * update check. The table tests fix article numbers, the row GetAnchor picks for a load, and the
 * layout of the grouped rows. The model tests show that a code with no model gives an empty line
 * list, while the text lookups fall back to the default fixing model. The update tests serve their
 * text from a local HttpListener, so the checker never needs an outside server.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DalnoVex.ApiConnectors;
using DalnoVex.sytavoObjects;
using Xunit;

namespace DraveNia.Tests
{
    public class LiftingAnchorTests
    {
        [Fact]
        public void ArticleNumberAndLoadInKn()
        {
            var table = new FloorAnchorLookUpTable().AnchorList;
            Assert.Equal("5110KK013085", table.First(a => a.Anchor == "1,3 t-85 mm").ArticleNumber);
            Assert.Equal("5160HLC013070", table.First(a => a.stype == "HLC" && a.Anchor == "1,3 t-70 mm").ArticleNumber);
            Assert.Equal("5110KK2001000", table.First(a => a.Anchor == "20,0 t-1000 mm").ArticleNumber);
            Assert.Equal(12.75, LiftingAnchor.Default.AnchorLoadLevelInKn);
        }
    }

    public class FloorAnchorLookUpTableTests
    {
        /// <summary>
        /// Each case pins the row GetAnchor returns for a load. A load beyond every row gives the
        /// fixed not-found text rather than null or an exception.
        /// </summary>
        [Theory]
        [InlineData(2.0, "2,5 t-45 mm")]
        [InlineData(12, "15,0 t-165 mm")]
        [InlineData(40, "Geen anchor gevonden.")]
        public void GetAnchorGivesFirstAnchorCarryingTheLoad(double load, string expected)
        {
            Assert.Equal(expected, new FloorAnchorLookUpTable().GetAnchor(load));
        }

        [Fact]
        public void GroupedAnchorsStartEachGroupWithAHeader()
        {
            // A group begins with a header row whose Anchor is null. The rows up to the next
            // header all share one load level, 1.3 here, and mix the KK, HL and HLC types. Later
            // groups follow in rising load, so 15 comes before 20.
            var rows = new FloorAnchorLookUpTable().groupedAnchors.ToList();
            Assert.Null(rows[0].Anchor);
            var group = rows.Skip(1).TakeWhile(r => r.Anchor != null).Select(r => r.Anchor).ToList();
            Assert.All(group, a => Assert.Equal(1.3, a.AnchorLoadLevel));
            Assert.Equal(5, group.Count(a => a.stype == "KK"));
            Assert.Equal(1, group.Count(a => a.stype == "HL"));
            Assert.Equal(1, group.Count(a => a.stype == "HLC"));
            var groupLoads = rows.Where(r => r.Anchor != null).Select(r => r.Anchor.AnchorLoadLevel).Distinct().ToList();
            Assert.True(groupLoads.IndexOf(15) < groupLoads.IndexOf(20));
        }
    }

    public class SytavoModelsTests
    {
        [Fact]
        public void GetOptionsGivesTheKKCodes()
        {
            var options = sytavoModels.GetOptions();
            // Only the KK codes are offered, and they come in lower case: 47 of them, up to the
            // largest one checked here.
            Assert.Equal(47, options.Count);
            Assert.All(options, o => Assert.StartsWith("5110kk", o));
            Assert.Contains("5110kk2001000", options);
        }

        [Fact]
        public void GetFromFileLinesByNameReadsTheFolderOfTheCode()
        {
            var kk = sytavoModels.GetFromFileLinesByName("5110kk013085");
            // The model lines come back as a list, and index 7 is the eighth vertex line. The HL
            // code is read from its own folder, and a code with no model gives an empty list, not
            // null.
            Assert.Equal(14, kk.Count);
            Assert.Equal("v 25 25 85", kk[7]);
            Assert.Equal("v 17 17 70", sytavoModels.GetFromFileLinesByName("5160HL013070")[7]);
            Assert.Empty(sytavoModels.GetFromFileLinesByName("5110kk999999"));
        }

        [Fact]
        public void GetFromFileByNameFallsBackToTheDefaultModel()
        {
            Assert.Contains("v 25 25 85", sytavoModels.GetFromFileByName("5110kk013085"));
            Assert.Equal(sytavoModels.GetTFixx_M10x50(), sytavoModels.GetFromFileByName("5110kk999999"));
        }

        [Fact]
        public void GetFromFileByPropertiesReadsTheKKModel()
        {
            Assert.Equal(sytavoModels.GetFromFileByName("5110kk013085"), sytavoModels.GetFromFileByProperties(5110, "kk", 1.3, 85));
            Assert.Equal(sytavoModels.GetTFixx_M10x50(), sytavoModels.GetFromFileByProperties(5110, "kk", 9.9, 85));
        }
    }

    public class UpdateCheckerTests
    {
        /// <summary>
        /// Port 0 lets the system pick a free loopback port, which is read back before the listener
        /// is stopped so HttpListener can bind it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static async Task<(string, string)> CheckAgainst(string body)
        {
            string url = $"http://127.0.0.1:{FreePort()}/";
            using var server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            // The server answers exactly one request with the body and closes the response.
            // Awaiting serving after the check ends the task and surfaces any server error in the
            // test.
            var serving = Task.Run(async () =>
            {
                var context = await server.GetContextAsync();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            });
            var result = await UpdateChecker.GetLatestUpdateAsync(url + "update.txt");
            await serving;
            return result;
        }

        [Fact]
        public async Task GetLatestUpdateGivesTheLastLine()
        {
            Assert.Equal(("v1.3", "https://b"), await CheckAgainst("v1.2#https://a\nv1.3#https://b\n"));
        }

        [Fact]
        public async Task GetLatestUpdateGivesNullsForAMalformedLineOrNoServer()
        {
            // A last line with two '#' gives (null, null), as does a port with no server
            // listening, so neither case throws.
            Assert.Equal((null, null), await CheckAgainst("v1.2#https://a\nv1.3#https://b#c\n"));
            Assert.Equal((null, null), await UpdateChecker.GetLatestUpdateAsync($"http://127.0.0.1:{FreePort()}/update.txt"));
        }
    }
}
