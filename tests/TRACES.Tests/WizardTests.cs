using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    public class WizardTests
    {
        static readonly string Return = Path.Combine(StandIns.Root, "stubs", "data", LoginTests.Tan + "_26Q_Q1.txt");

        static string Argument(StandIns site) => "~~" + Path.Combine(site.WorkDir, "workbook.xlsx") + "~~~~2019-20~" + LoginTests.Tan + "~ETDSWIZARD~";

        /// <summary>Browses the sample return and submits its PRN, as the wizard's user does.</summary>
        static IEnumerable<Func<bool>> LoadReturn(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.ClickTab("RequestConsolidatedTDSTCSStatement");
            ui.Choose(Return);
            ui.Click("btnBrowseTxtFile");
            yield return null;
            ui.Type("txtTdsPRNNo", "120345678901234");
            ui.Click("btnBrowseFile");
            yield return null;
        }

        public static IEnumerable<Func<bool>> BrowseAndSubmit(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.ClickTab("RequestConsolidatedTDSTCSStatement");
            string invalid = new ReturnFile("26Q", LoginTests.Tan) { Fvu = "C" }.Write(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
            ui.Choose(invalid);
            ui.Click("btnBrowseTxtFile");
            yield return ui.Saw("Select valid regular return text file !");
            ui.Choose(Return);
            ui.Click("btnBrowseTxtFile");
            yield return null;
            Ui.Log("RETURN " + ui.Get<TextBox>("txtTdsFormNo").Text + " " + ui.Get<TextBox>("txtTdsQTR").Text);
            ui.Type("txtTdsPRNNo", "12034567890");
            ui.Click("btnBrowseFile");
            yield return ui.Saw("has to be 15 digits");
            ui.Type("txtTdsPRNNo", "12034567890123X");
            ui.Click("btnBrowseFile");
            yield return ui.Saw("Enter numbers only !");
            ui.Type("txtTdsPRNNo", "120345678901234");
            ui.Click("btnBrowseFile");
            yield return null;
            ui.LogRows("msflxConsolFile", "STATEMENT");
        }

        [Fact]
        public void Wizard_refuses_an_invalid_return_and_PRN_then_fills_the_statement_grid()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(Argument(site), nameof(BrowseAndSubmit));

                Assert.Contains("RETURN 26Q Q1", log);
                Assert.Contains("STATEMENT Q1|26Q|120345678901234|15/07/2019|<<Click Here>>||", log);
            }
        }

        public static IEnumerable<Func<bool>> RequestThenDownloads(Ui ui)
        {
            foreach (var step in LoadReturn(ui)) yield return step;
            ui.ClickCell("msflxConsolFile", 4, 0);
            yield return null;
            var challans = ui.Get<ComboBox>("cmbChallnSrno");
            Ui.Log("CHALLANS " + string.Join(",", challans.Items.Cast<object>()));
            ui.Post(() => challans.SelectedIndex = 0);
            yield return null;
            Ui.Log("CHALLAN " + string.Join("|", new[] { "txtBsrCode", "txtChallamt", "txtDateofDeposit", "txtPan1", "txtDedAmt1", "txtPan2", "txtDedAmt2", "txtPan3" }.Select(t => ui.Get<TextBox>(t).Text)));
            ui.Click("cmdConfirm");
            yield return ui.Saw("Your request has been submitted. Request Number is ");
            Ui.Log("HISTORY " + System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Path.Combine(Ui.Folder, LoginTests.Tan + ".xml")), @">\s+<", "><"));
            ui.Answer(DialogResult.No);
            ui.ClickCell("msflxConsolFile", 4, 0);
            yield return ui.Saw("The last request no was sent on ");
            ui.ClickTab("tabDownload");
            ui.Click("btnView");
            yield return null;
            ui.LogRows("dgvDownload", "DOWNLOADS");
            ui.ClickCell("dgvDownload", 1, 0);
            ui.Click("btnDownLoad");
            yield return ui.Loaded("webBrowser1");
        }

        [Fact]
        public void Wizard_request_is_recorded_in_the_TAN_history_prompted_next_time_and_listed_in_Downloads()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(Argument(site), nameof(RequestThenDownloads));

                Assert.Contains("CHALLANS 00123,00124", log);
                Assert.Contains("CHALLAN 0510308|3000|07/06/2019|AAACB1234C|2000|AAACR5678D|1000|", log);
                string number = log.Split('\n').First(l => l.Contains("Request Number is ")).Split(new[] { "Request Number is " }, StringSplitOptions.None)[1].Substring(0, 8);
                Assert.Contains("<RequestType>1</RequestType><FormNo>26Q</FormNo><Quarter>Q1</Quarter><RequestNo>" + number + "</RequestNo>", log);
                Assert.Contains(", request number " + number + ". Do you want to continue ?", log);
                Assert.Contains("|" + number + "|2019-20|Q1|26Q|NSDL Conso File|Available|", log);
                string siteLog = StandIns.Read(site.SiteLog);
                Assert.Contains("request " + number + " conso 26Q Q1 2019", siteLog);
                Assert.Contains("GET www.tdscpc.gov.in/app/srv/DownloadServlet\n", siteLog.Replace("\r", ""));
            }
        }

        public static IEnumerable<Func<bool>> StatementStatus(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            foreach (var step in Statements(ui)) yield return step;
            foreach (var step in LoginTests.ExpireSession(ui)) yield return step;
            ui.ClickRadio("rbThreeMonths");
            ui.Click("btnReturnView");
            yield return ui.Saw("TRACES : Session expired");
        }

        /// <summary>Return status: the last three months, then the statement chosen by year, quarter and form.</summary>
        internal static IEnumerable<Func<bool>> Statements(Ui ui)
        {
            ui.ClickTab("tblReturnStatus");
            ui.ClickRadio("rbThreeMonths");
            ui.Click("btnReturnView");
            yield return null;
            ui.LogRows("dgvReturnStatus", "RECENT");
            ui.ClickRadio("rbStatement");
            ui.Post(() =>
            {
                ui.Get<ComboBox>("cmbFinYear").SelectedItem = "2018-19";
                ui.Get<ComboBox>("cmbQtr").SelectedItem = "Q4";
                ui.Get<ComboBox>("cmbFormType").SelectedItem = "26Q";
            });
            ui.Click("btnReturnView");
            yield return null;
            ui.LogRows("dgvReturnStatus", "CHOSEN");
        }

        [Fact]
        public void Statement_status_shows_the_last_three_months_and_a_chosen_statement_and_says_when_the_session_expired()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(Argument(site), nameof(StatementStatus));

                string filed = DateTime.Today.AddDays(-20).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
                Assert.Contains("RECENT 130345678901234|Correction|2019-20|Q2|26Q|" + filed + "|Processed with defaults|", log);
                Assert.Equal(1, log.Split('\n').Count(l => l.StartsWith("RECENT ")));
                Assert.Contains("CHOSEN 110345678901234|Regular|2018-19|Q4|26Q|25-May-2019|Processed without defaults|", log);
                Assert.Equal(1, log.Split('\n').Count(l => l.StartsWith("CHOSEN ")));
                Assert.Contains("MSG  | TRACES : Session expired", log);
            }
        }
    }
}
