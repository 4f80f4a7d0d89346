using Xunit;

namespace Obsalin.Tests
{
    public class AppTests
    {
        [Fact]
        public void ProsesCodeGivesTheCodeRegisteredForThatToolAndName()
        {
            App.IsiListKode(900, 201, "GetList_PagingNext", ".//a[text()='{PageIn}']");

            Assert.Equal(".//a[text()='{PageIn}']", App.ProsesCode(900, "GetList_PagingNext"));
            Assert.Equal("", App.ProsesCode(901, "GetList_PagingNext"));
            Assert.Equal("", App.ProsesCode(900, "GetList_NameProduct"));
        }
    }
}
