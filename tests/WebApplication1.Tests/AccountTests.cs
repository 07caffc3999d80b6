/*
 * Drives the membership pages through the form-posting Browser. Register and LogIn fill the
 * generated forms by matching field-name suffixes. Register makes a fresh random user unless a
 * name is given, so tests do not collide. The tests then check redirect targets and the messages
 * that the ASP.NET login controls render, sharing the one running site of the "site" collection.
 */
using Xunit;

namespace WebApplication1.Tests
{
    [Collection("site")]
    public class AccountTests
    {
        /// <summary>
        /// The returned Browser keeps the registration cookies, so it stays signed in as the new
        /// user. The name is "user" plus the first 8 hex digits of a Guid, for example
        /// "user3f2a9c1b".
        /// </summary>
        private static (Browser Browser, string UserName) Register(string returnUrl = "", string password = "pass@word1", string userName = null)
        {
            var browser = new Browser();
            userName ??= "user" + Guid.NewGuid().ToString("N")[..8];
            // An empty returnUrl still sends "ReturnUrl=" with no value.
            browser.Get("Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl));
            // Each key matches the control's input by the suffix of its name, and only the named
            // StepNextButtonButton is sent as the pressed button.
            browser.Submit(("UserName", userName), ("Password", password), ("ConfirmPassword", password), ("Email", userName + "@example.org"),
                ("Question", "Colour?"), ("Answer", "Blue"), ("StepNextButtonButton", "Create User"));
            return (browser, userName);
        }

        private static string LogIn(string userName, string password)
        {
            // A new Browser starts with no cookies, so the sign-in does not reuse the session from
            // Register.
            var browser = new Browser();
            browser.Get("Account/Login.aspx");
            return browser.Submit(("UserName", userName), ("Password", password), ("LoginButton", "Log In"));
        }

        /// <summary>
        /// A local path is followed. The protocol-relative and absolute URLs both end on the site
        /// root, since page "" makes the expected address Site.Root.
        /// </summary>
        [Theory]
        [InlineData("/About.aspx", "About.aspx")]
        [InlineData("//example.org/", "")]
        [InlineData("http://example.org/", "")]
        public void RegisterSignsTheNewUserInAndGoesOnToALocalReturnUrlOnly(string returnUrl, string page)
        {
            var (browser, userName) = Register(returnUrl);
            Assert.Equal(Site.Root + page, browser.Address.ToString());
            Assert.Contains(userName, browser.Html);
        }

        [Fact]
        public void RegisterShowsTheControlsMessagesForADuplicateNameOrAWeakPassword()
        {
            var (_, userName) = Register();
            // Registering the existing name again must show the duplicate-name message, and
            // "password1" must be refused with the control's password-rules text.
            Assert.Contains("Please enter a different user name.", Register(userName: userName).Browser.Html);
            Assert.Contains("Password length minimum: 7.", Register(password: "password1").Browser.Html);
        }

        [Fact]
        public void LogInSignsARegisteredUserInAndRefusesAWrongPassword()
        {
            var (_, userName) = Register();
            Assert.Contains(userName, LogIn(userName, "pass@word1"));
            Assert.Contains("Your login attempt was not successful.", LogIn(userName, "wrong@word1"));
        }

        [Fact]
        public void LogOutFromTheMasterPage()
        {
            var (browser, userName) = Register();
            // Posts back the first __doPostBack target found in the page (its quote is
            // HTML-encoded as &#39;), which is taken as the master page's log-out link.
            browser.Submit(("__EVENTTARGET", System.Text.RegularExpressions.Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]*)").Groups[1].Value));
            Assert.DoesNotContain(userName, browser.Html);
            Assert.Contains("Log In</a>", browser.Html);
        }

        [Fact]
        public void ChangePasswordSendsAVisitorToLogInWithTheReturnUrl()
        {
            var browser = new Browser();
            browser.Get("Account/ChangePassword.aspx");
            // A visitor who is not signed in is redirected to Login with the original path
            // escaped, using lower-case %2f.
            Assert.Equal(Site.Root + "Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx", browser.Address.ToString());
            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\"", browser.Html);
        }

        [Fact]
        public void ChangePasswordReplacesTheOldPassword()
        {
            var (browser, userName) = Register();
            browser.Get("Account/ChangePassword.aspx");
            browser.Submit(("CurrentPassword", "pass@word1"), ("NewPassword", "new@word2"), ("ConfirmNewPassword", "new@word2"), ("ChangePasswordPushButton", "Change Password"));
            // The success step's Continue button is what moves the browser on to
            // ChangePasswordSuccess.aspx.
            browser.Submit(("ContinuePushButton", "Continue"));
            Assert.Equal(Site.Root + "Account/ChangePasswordSuccess.aspx", browser.Address.ToString());
            Assert.Contains("Your login attempt was not successful.", LogIn(userName, "pass@word1"));
            Assert.Contains(userName, LogIn(userName, "new@word2"));
        }
    }
}
