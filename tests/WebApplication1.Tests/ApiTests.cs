/*
 * Exercises the customers REST API over HTTP, checking status codes, reason phrases, OData query
 * options and JSON validation messages. It also checks that ids stay unique under 1000 concurrent
 * posts. Most tests create and remove their own customers. A few rely on seeded rows: Wren, Olga
 * with id 56, and the names picked by the OData query.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace WebApplication1.Tests
{
    [Collection("site")]
    public class ApiTests
    {
        /// <summary>
        /// xunit builds a new class instance per test, so each test gets its own client and
        /// cookies.
        /// </summary>
        private readonly Browser api = new Browser();
        private HttpClient http => api.Http;

        /// <summary>
        /// The query is appended as given, for example "?$filter=...", and the JSON array is
        /// materialised into elements.
        /// </summary>
        private JsonElement[] List(string query = "") => api.Json("api/customers" + query).EnumerateArray().ToArray();

        [Fact]
        public void StartedSiteServesTheHomePageInsideTheMasterPageAndTheApi()
        {
            Assert.Contains("HeadAboutLink\" href=\"About.aspx\"", new Browser().Get(""));
            Assert.Contains(List(), c => c.GetProperty("LastName").GetString() == "Wren");
        }

        [Fact]
        public void GetAppliesODataOptions()
        {
            // Keeps ids below 20, sorts them by LastName, skips the first and takes the next two,
            // which the seeded data makes Linde and Quell.
            var page = List("?$filter=Id lt 20&$orderby=LastName&$skip=1&$top=2");
            Assert.Equal(new[] { "Linde", "Quell" }, page.Select(c => c.GetProperty("LastName").GetString()));
        }

        [Fact]
        public void GetByIdFindsACustomerAndRefusesAnUnknownOne()
        {
            Assert.Equal("Olga", api.Json("api/customers/56").GetProperty("FirstName").GetString());
            var missing = http.GetAsync("api/customers/999").Result;
            Assert.Equal((HttpStatusCode.NotFound, "Invalid Customer"), (missing.StatusCode, missing.ReasonPhrase));
        }

        [Fact]
        public void PostCreatesTheNextIdEvenWhenConcurrentAndRefusesAMissingNameOrBody()
        {
            // The expected id is the current maximum plus one. This relies on no other post
            // landing in between, which holds because the collection's tests run one at a time.
            var next = List().Max(c => c.GetProperty("Id").GetInt32()) + 1;
            // A form-encoded body is accepted as well as JSON.
            var created = http.PostAsync("api/customers", new FormUrlEncodedContent(new Dictionary<string, string> { ["FirstName"] = "Gus", ["LastName"] = "Post" })).Result;
            Assert.Equal((HttpStatusCode.Created, next), (created.StatusCode, Browser.Id(created)));
            Assert.EndsWith("/api/customers/" + next, created.Headers.Location.ToString());

            // A missing LastName gives 400 with a JSON array of validation messages, and an empty
            // JSON body also gives 400.
            var refused = api.Post(new { FirstName = "Gus" });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("The LastName field is required.", refused.Content.ReadFromJsonAsync<string[]>().Result);
            Assert.Equal(HttpStatusCode.BadRequest, http.PostAsync("api/customers", new StringContent("", null, "application/json")).Result.StatusCode);

            // The handler allows at most 20 open connections, so the 1000 posts queue and run
            // about twenty at a time.
            var twentyAtATime = new HttpClient(new SocketsHttpHandler { MaxConnectionsPerServer = 20 }) { BaseAddress = http.BaseAddress };
            var concurrent = Task.WhenAll(Enumerable.Range(0, 1000).Select(i => twentyAtATime.PostAsJsonAsync("api/customers", new { FirstName = "Max", LastName = "Race" }))).Result;
            Assert.All(concurrent, response => Assert.Equal(HttpStatusCode.Created, response.StatusCode));
            // 1000 distinct ids among 1000 responses means no two concurrent inserts got the same
            // id.
            Assert.Equal(1000, concurrent.Select(Browser.Id).Distinct().Count());
            // The test deletes each customer it created through its Location header, which keeps
            // later List() maxima and counts unaffected.
            foreach (var response in concurrent) http.DeleteAsync(response.Headers.Location).Wait();
        }

        [Fact]
        public void PutChangesACustomerAndRefusesAnUnknownOne()
        {
            var id = Browser.Id(api.Post(new { FirstName = "Hal", LastName = "Before" }));
            Assert.Equal(HttpStatusCode.OK, http.PutAsJsonAsync("api/customers", new { Id = id, FirstName = "Hal", LastName = "After" }).Result.StatusCode);
            Assert.Equal("After", api.Json("api/customers/" + id).GetProperty("LastName").GetString());
            // Unlike POST, a PUT with an unknown id or an empty body gives 404 rather than 400.
            Assert.Equal(HttpStatusCode.NotFound, http.PutAsJsonAsync("api/customers", new { Id = 999 }).Result.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, http.PutAsync("api/customers", new StringContent("", null, "application/json")).Result.StatusCode);
        }

        [Fact]
        public void DeleteRemovesACustomerOnce()
        {
            var id = Browser.Id(api.Post(new { FirstName = "Ida", LastName = "Gone" }));
            // The first delete gives 204. After it, both a read and a repeated delete give 404.
            Assert.Equal(HttpStatusCode.NoContent, http.DeleteAsync("api/customers/" + id).Result.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, http.GetAsync("api/customers/" + id).Result.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, http.DeleteAsync("api/customers/" + id).Result.StatusCode);
        }
    }
}
