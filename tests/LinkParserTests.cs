/*
 * Checks that clsLinkParser reads imgurl, w, h and sz by their exact parameter names and builds
 * the thumbnail URL from tbnid.
 */
using GISO;
using Xunit;

namespace GISO.Tests
{
    public class LinkParserTests
    {
        [Fact]
        public void ReadsEachParameterOfAResultsLinkByItsExactName()
        {
            string href = "http://images.google.com/imgres?imgurl=http://www.example.com/pics/cat.jpg&imgrefurl=http://www.example.com/cats.html&h=375&w=500&sz=47&hl=en&start=1&tbnid=Xyz123AbC:&tbnh=98&tbnw=130&prev=/images%3Fq%3Dcat";
            Assert.Equal("http://www.example.com/pics/cat.jpg", clsLinkParser.GetPicURL(href));
            // 500 comes from w, not from tbnw or any other name ending in w.
            Assert.Equal(500, clsLinkParser.GetPicWidth(href));
            Assert.Equal(375, clsLinkParser.GetPicHeight(href));
            Assert.Equal("47", clsLinkParser.GetPicSize(href));
            // The tbnid value keeps its trailing colon.
            Assert.Equal("http://images.google.com/images?q=tbn:Xyz123AbC:", clsLinkParser.GetPicThumb(href));

            // tbnw and tbnh before w and h, sz at the end
            string reordered = "http://images.google.com/imgres?tbnw=130&tbnh=98&tbnid=Q1:&imgurl=http://www.example.com/dog.png&w=640&h=480&sz=120";
            // Here tbnw=130 comes first, so matching on a suffix would return 130 instead of 640.
            Assert.Equal(640, clsLinkParser.GetPicWidth(reordered));
            Assert.Equal(480, clsLinkParser.GetPicHeight(reordered));
            // sz is last, so its value runs to the end of the string.
            Assert.Equal("120", clsLinkParser.GetPicSize(reordered));
        }
    }
}
