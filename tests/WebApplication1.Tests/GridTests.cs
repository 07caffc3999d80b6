/*
 * Drives the two grid pages in headless Chromium through Selenium and checks the saved results
 * through the API. Each test instance opens its own ChromeDriver and quits it in Dispose. Find
 * polls for up to ten seconds for the first XPath match, because the grids and windows are filled
 * in by script after the page loads.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace WebApplication1.Tests
{
    [Collection("site")]
    public sealed class GridTests : IDisposable
    {
        private readonly Browser api = new Browser();
        private readonly IWebDriver driver = Site.Chrome();

        /// <summary>
        /// Quit closes the browser and ends the chromedriver process started for this test.
        /// </summary>
        public void Dispose() => driver.Quit();

        private string LastName(int id) => api.Json("api/customers/" + id).GetProperty("LastName").GetString();

        /// <summary>
        /// Until keeps retrying while the lambda returns null, which FirstOrDefault gives when
        /// nothing matches yet. It throws a timeout after 10 seconds.
        /// </summary>
        private IWebElement Find(string xpath) => new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(d => d.FindElements(By.XPath(xpath)).FirstOrDefault());

        private IWebElement Type(string xpath, string text)
        {
            var input = Find(xpath);
            // Clearing first replaces the field's current value instead of appending to it.
            input.Clear();
            input.SendKeys(text);
            return input;
        }

        [Fact]
        public void EditableSavesAnEditFromTheWindowAndCancelSavesNothing()
        {
            var id = Browser.Id(api.Post(new { FirstName = "Jan", LastName = "Window" }));
            driver.Navigate().GoToUrl(Site.Root + "Editable.aspx");
            // Clicking the row whose cell reads "Window" opens the edit window filled with that
            // customer.
            Find("//tr[td='Window']").Click();
            Assert.Equal(id.ToString(), driver.FindElement(By.Id("customerId")).GetAttribute("value"));
            Type("//input[@id='customerLastName']", "Saved");
            Find("//input[@id='btnSaveCustomer']").Click();
            // Waiting for the renamed row proves the grid reloaded before the window and API are
            // checked.
            Find("//tr[td='Saved']");
            Assert.False(driver.FindElement(By.Id("CustomerEditWindow")).Displayed);
            Assert.Equal("Saved", LastName(id));

            Find("//tr[td='Saved']").Click();
            Type("//input[@id='customerLastName']", "Cancelled");
            // Cancel must close the window without sending the typed name, so the API still holds
            // "Saved".
            Find("//input[@id='btnCancelCustomer']").Click();
            Assert.False(driver.FindElement(By.Id("CustomerEditWindow")).Displayed);
            Assert.Equal("Saved", LastName(id));
        }

        [Fact]
        public void AutomaticGridInsertsUpdatesAndDeletesAfterConfirmingAndShowsTheApisMessages()
        {
            driver.Navigate().GoToUrl(Site.Root + "RadGridAutomaticCrudOperations.aspx");
            Find("//button[.='Add new record']").Click();
            var count = api.Json("api/customers").GetArrayLength();
            // Inserting an empty row must show the API's validation text and leave the customer
            // count unchanged.
            Find("//button[.='Insert']").Click();
            Find("//div[contains(., 'The LastName field is required.')]");
            Assert.Equal(count, api.Json("api/customers").GetArrayLength());

            // The first two inputs in the table are taken as the first and last name of the new
            // row.
            Type("(//table//input)[1]", "Kai");
            Type("(//table//input)[2]", "Inserted");
            Find("//button[.='Insert']").Click();
            // The new row's first cell holds the id assigned by the API.
            var id = int.Parse(Find("//tr[td='Inserted']/td").Text);
            Assert.Equal("Inserted", LastName(id));

            Find("//tr[td='Inserted']//button[.='Edit']").Click();
            Type("(//table//input)[2]", "Updated");
            Find("//button[.='Update']").Click();
            // Waiting for the Delete button in the renamed row shows that the grid has re-rendered
            // after the update.
            Find("//tr[td='Updated']//button[.='Delete']");
            Assert.Equal("Updated", LastName(id));

            Find("//tr[td='Updated']//button[.='Delete']").Click();
            // Delete asks for confirmation, and accepting the alert lets the request go; the wait
            // then lasts until the row disappears.
            driver.SwitchTo().Alert().Accept();
            new WebDriverWait(driver, TimeSpan.FromSeconds(10)).Until(d => d.FindElements(By.XPath("//tr[td='Updated']")).Count == 0);
            Assert.Equal(HttpStatusCode.NotFound, api.Http.GetAsync("api/customers/" + id).Result.StatusCode);
        }
    }
}
