using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Obsalin.Tests
{
    public class ErrorPathTests
    {
        private static string Page(string body)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            return path;
        }

        [Fact]
        public async Task AListingWithNoCardLogsAnErrorAndCollectsNothing()
        {
            AppSession session = await FrmEdgepropMyXTests.Run(Page("<div class=\"listing-list\"></div>"), s => { });

            Assert.Contains(session.Logs, l => l.Type == "Error" && l.Message == "No listing found");
            Assert.Empty(session.Targets);
        }

        [Fact]
        public async Task APageWithoutTheListingLogsTheStepThatFailed()
        {
            AppSession session = await FrmEdgepropMyXTests.Run(Page("<p>Page not found</p>"), s => { });

            Assert.Contains(session.Logs, l => l.Type == "Error" && l.Message.StartsWith("GetList 3 :"));
        }

        [Fact]
        public async Task ACardWithNoNameIsLoggedAndTheOthersAreCollected()
        {
            AppSession session = await FrmEdgepropMyXTests.Run(Page("<div class=\"listing-list\">"
                + "<div class=\"listing-card\"><span>RM 1,800</span><a href=\"https://www.edgeprop.my/listing/1\">View</a></div>"
                + "<div class=\"listing-card\"><a class=\"text\" href=\"https://www.edgeprop.my/listing/2\">Condo, Ampang</a></div></div>"), s => { });

            Assert.Contains(session.Logs, l => l.Type == "Error" && l.Message == "Name not found");
            Assert.Equal(new[] { "https://www.edgeprop.my/listing/2" }, session.Targets.Select(t => t.Url));
        }

        [Fact]
        public async Task TheLastPageBeforeTheTargetLimitLogsLimitResultsAndDebugLinesEachPage()
        {
            AppSession session = await FrmEdgepropMyXTests.Run(Path.Combine(FrmEdgepropMyXTests.Pages, "page2.html"), s =>
            {
                s.Cfg.IntervalNextPageMax = s.Cfg.IntervalNextPageMin = 0;
                s.TargetLimit = 20;
                s.IsDebug = true;
            });

            Assert.Equal(new[] { "GetList page 1 : 4 items, 4 targets", "GetList page 2 : 4 items, 8 targets", CT.Current.LimitResults },
                session.Logs.Where(l => l.Type == "Info").Select(l => l.Message));
            Assert.Equal(8, session.Targets.Count);
        }
    }
}
