/*
 * Site starts the application through start.sh on port 8090 and waits until the home page answers.
 * The "site" collection creates it once for its test classes and disposes it at the end. Browser
 * is the HTTP client the tests use. It has its own cookies and remembers the address and HTML of
 * the last page it read.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace WebApplication1.Tests
{
    /// <summary>Builds and starts the site with the README's start command on loopback, and stops it afterwards.</summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// This address must agree with the PORT value set for start.sh.
        /// </summary>
        public const string Root = "http://127.0.0.1:8090/";
        private readonly Process server;

        public Site()
        {
            // Five levels up from the test output folder leads to the folder holding start.sh.
            var start = new ProcessStartInfo("bash", Path.Combine(AppContext.BaseDirectory, "../../../../../start.sh"));
            start.Environment["PORT"] = "8090";
            server = Process.Start(start);
            // Up to 300 attempts 500 ms apart, about 150 seconds, with the sleep running after
            // each failed try.
            for (var attempt = 0; attempt < 300; attempt++, Thread.Sleep(500))
            {
                // A refused connection surfaces as an AggregateException from .Result. It and a
                // non-success status both lead to another attempt.
                try { if (new Browser().Http.GetAsync("").Result.IsSuccessStatusCode) return; } catch (AggregateException) { }
            }
            // A throwing constructor leaves no fixture for xunit to dispose, so the server is
            // killed here first.
            Dispose();
            throw new TimeoutException("The site did not start.");
        }

        /// <summary>
        /// Kill(true) ends the whole process tree, the bash script and the server it started.
        /// </summary>
        public void Dispose() => server.Kill(true);

        public static ChromeDriver Chrome()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync");
            return new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>Talks to the site as a browser does: keeps cookies, follows redirects and posts a page's form.</summary>
    public class Browser
    {
        /// <summary>
        /// Each Browser has its own CookieContainer, so sessions do not mix. The handler follows
        /// redirects, so responses are those of the final page.
        /// </summary>
        public readonly HttpClient Http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Root) };
        public Uri Address;
        public string Html;

        public string Get(string url) => Read(Http.GetAsync(url).Result);

        public JsonElement Json(string url) => Http.GetFromJsonAsync<JsonElement>(url).Result;

        public HttpResponseMessage Post(object customer) => Http.PostAsJsonAsync("api/customers", customer).Result;

        /// <summary>
        /// Reads the "Id" property from the JSON body of a create response.
        /// </summary>
        public static int Id(HttpResponseMessage created) => created.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("Id").GetInt32();

        /// <summary>Posts the page's form, setting the inputs whose names end in the given keys; a button is pressed only when given.</summary>
        public string Submit(params (string Name, string Value)[] fields)
        {
            var form = new Dictionary<string, string>();
            // Every input with a name attribute is collected, in page order.
            foreach (Match input in Regex.Matches(Html, "<input[^>]*name=\"([^\"]*)\"[^>]*>"))
            {
                var name = input.Groups[1].Value;
                // A key matches the whole name or the last $-separated part. For example,
                // "UserName" matches "ctl00$MainContent$RegisterUser$UserName". The first matching
                // key wins.
                var value = fields.FirstOrDefault(f => name == f.Name || name.EndsWith("$" + f.Name)).Value;
                // Submit and checkbox inputs are sent only when given, so no button is pressed and
                // no box is ticked by default. The other inputs keep their decoded value
                // attribute, or "" when it has none.
                if (value != null || !Regex.IsMatch(input.Value, "type=\"(submit|checkbox)\""))
                    form[name] = value ?? WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            // The action is HTML-decoded and resolved against the current address, so a relative
            // action with an encoded query works. With no form, "" resolves to the current page.
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Read(Http.PostAsync(new Uri(Address, action), new FormUrlEncodedContent(form)).Result);
        }

        private string Read(HttpResponseMessage response)
        {
            // After redirects the request message is the last one sent, so Address is the final
            // URL.
            Address = response.RequestMessage.RequestUri;
            return Html = response.Content.ReadAsStringAsync().Result;
        }
    }
}
