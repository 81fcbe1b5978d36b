using System.Net;
using System.Text;
using Workbench.Tests.Server;
using Xunit;

namespace Workbench.Tests.DbProvider
{
    // Card descriptions go through the server's CardDescriptionProvider to 022's user repository.
    public class CardDescriptionTests
    {
        [Fact]
        public async Task FailedSaveDoesNotBreakTheNext()
        {
            using var server = await ServerProcess.Start();
            // The text goes into the JSON unescaped, so it mustn't hold quotes or backslashes.
            StringContent Description(string text) => new($"{{\"UserCardDescription\":\"{text}\"}}", Encoding.UTF8, "application/json");

            // With no atr query the save fails with a 500; the save after it must still succeed.
            var withoutAtr = await server.Client.PostAsync("api/cards/cardDescription", Description("no ATR"));
            Assert.Equal(HttpStatusCode.InternalServerError, withoutAtr.StatusCode);

            var saved = await server.Client.PostAsync("api/cards/cardDescription?atr=3B8F8001", Description("Test card"));
            Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
            Assert.Contains("\"UserCardDescription\":\"Test card\"", await server.Client.GetStringAsync("api/cards/cardDescription?atr=3B8F8001"));
        }
    }
}
