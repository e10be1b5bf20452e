/*
 * Login and logout scenarios for the program's login form, plus step sequences that other test
 * classes reuse. LogIn is the shared prefix: it waits for the captcha browser, fills in the user,
 * the password and the code from StandIns.Captcha, and finishes only once the login button reads
 * Logout. ExpireSession ends the session from the site's side. DnfArgument builds the
 * '~'-separated program argument that most runs use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    public class LoginTests
    {
        public const string Tan = "MUMT12345B";
        /// <summary>
        /// The fields, in order, are: the return text file under stubs/data, the workbook in this
        /// run's work directory, four empty fields, the year, the TAN and the caller. The caller
        /// becomes the prefix of logged messages, as in MSG DNF.
        /// </summary>
        public static string DnfArgument(StandIns site, string caller = "DNF") =>
            "~" + Path.Combine(StandIns.Root, "stubs", "data", Tan + "_26Q_Q1.txt") + "~" + Path.Combine(site.WorkDir, "workbook.xlsx") + "~~~~2019-20~" + Tan + "~" + caller + "~";

        /// <summary>Logs in with the code the site shows, as a user reading it would.</summary>
        public static IEnumerable<Func<bool>> LogIn(Ui ui, bool remember = false)
        {
            yield return ui.Loaded("wbCaptcha");
            ui.Type("txtUserID", "DEDUCTOR1");
            ui.Type("txtPassword", "Traces@123");
            ui.Type("txtCode", StandIns.Captcha());
            // The checkbox is set explicitly either way, so a run that passes false never inherits
            // a checked box.
            ui.Get<CheckBox>("chkRemember").Checked = remember;
            ui.Click("btnLogin");
            yield return ui.Saw("Login successful");
            // The success message is followed by a second wait, until the button text has changed
            // to Logout.
            yield return () => ui.Get<Button>("btnLogin").Text == "Logout";
        }

        /// <summary>The site forgets the session behind the program's back, as it does after a while.</summary>
        public static IEnumerable<Func<bool>> ExpireSession(Ui ui)
        {
            // The navigation is queued through ui.Post, and the following yield waits until
            // webBrowser1 has loaded the logout page.
            ui.Post(() => ui.Get<WebBrowser>("webBrowser1").Navigate("https://www.tdscpc.gov.in/app/logout.xhtml"));
            yield return ui.Loaded("webBrowser1");
        }

        public static IEnumerable<Func<bool>> CheckFieldsThenLogIn(Ui ui)
        {
            yield return ui.Loaded("wbCaptcha");
            // Logs how many images the captcha page holds; the test expects exactly one.
            Ui.Log("CAPTCHA " + ui.Get<WebBrowser>("wbCaptcha").Document.Images.Count);
            // Blank fields are refused one at a time: user ID first, then password, then code.
            // Each click waits for its own message before the next field is typed.
            ui.Click("btnLogin");
            yield return ui.Saw("Please enter UserID");
            ui.Type("txtUserID", "DEDUCTOR1");
            ui.Click("btnLogin");
            yield return ui.Saw("Please enter Password");
            ui.Type("txtPassword", "Traces@123");
            ui.Click("btnLogin");
            yield return ui.Saw("Please enter verification code.");
            // A code that does not match gives the mismatch message. The real login follows with
            // remember set, which is what writes the .sys file checked below.
            ui.Type("txtCode", "ZZZZZ");
            ui.Click("btnLogin");
            yield return ui.Saw("Text entered does not match with image data");
            foreach (var step in LogIn(ui, remember: true)) yield return step;
            ui.LogRows("dtGridPanVerify", "PAN");
        }

        [Fact]
        public void Login_refuses_blank_fields_and_a_wrong_code_then_fills_the_PAN_grid_and_remembers_the_password()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(DnfArgument(site), nameof(CheckFieldsThenLogIn));

                Assert.Contains("CAPTCHA 1", log);
                Assert.Contains("PAN 7|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|||2019-20", log);
                // Exactly four PAN rows come from the stub return.
                Assert.Equal(4, log.Split('\n').Count(l => l.StartsWith("PAN ")));
                // The remembered credentials are stored encrypted in the TAN-named .sys file in
                // the work directory. Decrypting them gives the user and the password joined by a
                // comma.
                Assert.Equal("DEDUCTOR1,Traces@123", Crypto.DecryptStringAES(File.ReadAllText(Path.Combine(site.WorkDir, Tan + ".sys")), "ENCRYPTION_KEY_PLACEHOLDER"));
            }
        }

        public static IEnumerable<Func<bool>> RefreshThenLogIn(Ui ui)
        {
            yield return ui.Loaded("wbCaptcha");
            // The code is read before Refresh is clicked. LogIn then calls StandIns.Captcha again,
            // so the typed code is the one shown after the refresh.
            Ui.Log("FIRST " + StandIns.Captcha());
            ui.Click("btnRefresh");
            foreach (var step in LogIn(ui)) yield return step;
            Ui.Log("USED " + ui.Get<TextBox>("txtCode").Text);
        }

        [Fact]
        public void Refresh_shows_a_new_verification_code()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(DnfArgument(site), nameof(RefreshThenLogIn));

                // The substring offsets 6 and 5 drop the "FIRST " and "USED " prefixes.
                string first = log.Split('\n').First(l => l.StartsWith("FIRST ")).Substring(6).Trim();
                string used = log.Split('\n').First(l => l.StartsWith("USED ")).Substring(5).Trim();
                Assert.NotEqual(first, used);
            }
        }

        public static IEnumerable<Func<bool>> LogInThenOut(Ui ui)
        {
            foreach (var step in LogIn(ui)) yield return step;
            // While the user is logged in, btnLogin acts as Logout, so this second click logs out.
            ui.Click("btnLogin");
            yield return ui.Saw("You have successfully logged out of TRACES!");
            // After logout, opening the application root must land on the login page, and the
            // button must read Login again.
            ui.Post(() => ui.Get<WebBrowser>("webBrowser1").Navigate("https://www.tdscpc.gov.in/app/"));
            yield return ui.Loaded("webBrowser1");
            Ui.Log("AFTER " + ui.Get<WebBrowser>("webBrowser1").Url + " " + ui.Get<Button>("btnLogin").Text);
        }

        [Fact]
        public void Logout_ends_the_session()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(DnfArgument(site), nameof(LogInThenOut));

                Assert.Contains("AFTER https://www.tdscpc.gov.in/app/login.xhtml Login", log);
            }
        }
    }
}
