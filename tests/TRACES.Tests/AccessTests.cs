using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    /// <summary>The requests of TdsPac and saltds, whose data are in their Access database.</summary>
    public class AccessTests
    {
        /// <summary>
        /// Clicks a statement's <<Click Here>>, picks its first challan and submits: the request goes through the
        /// site's KYC page, and the next click on the row asks whether to send it again.
        /// </summary>
        public static IEnumerable<Func<bool>> Request(Ui ui, string tab, string grid, string challans, string[] fields, string submit, string submitted)
        {
            // Column 4 is the <<Click Here>> cell. In a logged row such as Q1|26Q|…|date|<<Click
            // Here>>, that cell is the fifth field, and row 0 is the first statement.
            ui.ClickTab(tab);
            ui.ClickCell(grid, 4, 0);
            // Yields a null step, one with no condition, so the combo is read only after the click
            // rather than in the same step.
            yield return null;
            var combo = ui.Get<ComboBox>(challans);
            Ui.Log("CHALLANS " + string.Join(",", combo.Items.Cast<object>()));
            // Submitting before any challan is picked must raise the blank-challan message, which
            // the next step waits for.
            ui.Click(submit);
            yield return ui.Saw("Challan Srno cannot be blank");
            // The selection is passed through ui.Post instead of being set directly. Index 0 is
            // the first challan, for example 00123 when the list is 00123,00124.
            ui.Post(() => combo.SelectedIndex = 0);
            yield return null;
            Ui.Log("CHALLAN " + string.Join("|", fields.Select(t => ui.Get<TextBox>(t).Text)));
            ui.Click(submit);
            yield return ui.Saw(submitted);
            // Answers No ahead of the click whose send-again question the next step waits for.
            ui.Answer(DialogResult.No);
            ui.ClickCell(grid, 4, 0);
            yield return ui.Saw("The last request no was sent on ");
        }

        /// <summary>Logs out and in again with a new verification code: the grid shows the last request.</summary>
        public static IEnumerable<Func<bool>> LogInAgain(Ui ui, string grid)
        {
            // Clicking btnLogin on the TDSLogin tab while logged in is expected to log out, as the
            // awaited message shows.
            ui.ClickTab("TDSLogin");
            ui.Click("btnLogin");
            yield return ui.Saw("You have successfully logged out of TRACES!");
            // Refreshes before the new login so that a fresh verification code is used.
            ui.Click("btnRefresh");
            // Replays every step of the shared login scenario inside this sequence.
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.LogRows(grid, "AGAIN");
        }

        /// <summary>Clicks another statement's <<Click Here>> after the first: its own challan box starts empty.</summary>
        static IEnumerable<Func<bool>> OtherRow(Ui ui, string grid, string challans, string bsr, int row = 1, string label = "SECOND")
        {
            // Row defaults to 1, the second statement. JustificationReport also passes 3 to reach
            // the fourth.
            ui.ClickCell(grid, 4, row);
            yield return null;
            var combo = ui.Get<ComboBox>(challans);
            // The log line is label, combo text, BSR text and the challan list, joined by pipes.
            // So "SECOND ||00201" means no challan picked, an empty BSR box and one challan,
            // 00201, offered.
            Ui.Log(label + " " + combo.Text + "|" + ui.Get<TextBox>(bsr).Text + "|" + string.Join(",", combo.Items.Cast<object>()));
        }

        /// <summary>Request for the consolidated file of the first statement.</summary>
        internal static IEnumerable<Func<bool>> RequestConsolidatedFile(Ui ui) =>
            Request(ui, "RequestConsolidatedTDSTCSStatement", "msflxConsolFile", "cmbChallnSrno",
                new[] { "txtBsrCode", "txtChallamt", "txtDateofDeposit", "txtPan1", "txtDedAmt1", "txtPan2", "txtDedAmt2", "txtPan3" }, "cmdConfirm", "Your request has been submitted. Request Number is ");

        /// <summary>
        /// Takes the first log line containing text, splits it at text and keeps the 8 characters
        /// after the first occurrence. For example, "…Request Number is 12345678." gives
        /// "12345678". First throws if no line matches, and Substring throws if fewer than 8
        /// characters follow.
        /// </summary>
        internal static string Number(string log, string text = "Request Number is ") =>
            log.Split('\n').First(l => l.Contains(text)).Split(new[] { text }, StringSplitOptions.None)[1].Substring(0, 8);

        /// <summary>
        /// Logs the statement rows before the request and the same grid after logging in again,
        /// then opens Downloads and logs its rows.
        /// </summary>
        public static IEnumerable<Func<bool>> ConsolidatedFile(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.LogRows("msflxConsolFile", "STATEMENT");
            foreach (var step in RequestConsolidatedFile(ui)) yield return step;
            foreach (var step in LogInAgain(ui, "msflxConsolFile")) yield return step;
            ui.ClickTab("tabDownload");
            ui.Click("btnView");
            yield return null;
            ui.LogRows("dgvDownload", "DOWNLOADS");
        }

        [Fact]
        public void TdsPac_requests_a_consolidated_file_records_it_and_lists_it_in_Downloads()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(StandIns.Access("TdsPac"), nameof(ConsolidatedFile));

                Assert.Contains("STATEMENT Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>||", log);
                // The Q3 row has no <<Click Here>> link, only "-", so it cannot be requested.
                Assert.Contains("STATEMENT Q3|26Q|||-||", log);
                Assert.Contains("CHALLANS 00123,00124", log);
                Assert.Contains("CHALLAN 0510308|3000|07-06-2019 00:00:00|AAACB1234C|2000|AAACR5678D|1000|", log);
                string number = Number(log, "Request Number is ");
                // The send-again question carries today's date in dd-MM-yyyy form plus the number
                // taken from the confirmation, which shows the request was stored.
                Assert.Contains("The last request no was sent on " + DateTime.Today.ToString("dd-MM-yyyy") + " 00:00:00 , request number " + number + ". Do you want to continue ?", log);
                Assert.Contains("AGAIN Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>|" + DateTime.Today.ToString("dd-MM-yyyy") + " 00:00:00|" + number, log);
                // The en-US culture fixes the English month abbreviation of dd-MMM-yyyy whatever
                // the machine culture is.
                Assert.Contains("DOWNLOADS " + DateTime.Today.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.GetCultureInfo("en-US")) + "|" + number + "|2019-20|Q1|26Q|NSDL Conso File|Available|", log);
            }
        }

        public static IEnumerable<Func<bool>> Form16A(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            foreach (var step in Request(ui, "fraForm16ARequest", "mshflxForm16a", "cmbChallnSrno16a",
                new[] { "txtBsrCode16a", "txtChallamt16a", "txtDateofDeposit16a", "txtPan116a", "txtDedAmt116a", "txtPan216a" }, "cmdConfirm16a", "Your request has been submitted. Request Number is ")) yield return step;
        }

        [Fact]
        public void TdsPac_requests_Form_16A_and_records_it()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(StandIns.Access("TdsPac"), nameof(Form16A));

                Assert.Contains("CHALLAN 0510308|3000|07-06-2019 00:00:00|AAACB1234C|2000|AAACR5678D", log);
                string number = Number(log, "Request Number is ");
                // The site log entry names the request number, the form kind (16a), the return
                // type, the quarter and the year.
                Assert.Contains("request " + number + " 16a 26Q Q1 2019", StandIns.Read(site.SiteLog));
                Assert.Contains(", request number " + number + ". Do you want to continue ?", log);
            }
        }

        public static IEnumerable<Func<bool>> JustificationReport(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            foreach (var step in Request(ui, "tblJustrpt", "msflxJustReport", "cmbChlnSRJS",
                new[] { "txtBSRJS", "txtDepositAmtJS", "txtDepositDateJS", "txtPan1JS", "txtAmt1JS", "txtPan2JS" }, "btnSubmitJS", "Your request has been submitted. Request Number is ")) yield return step;
            // After a request on the first statement, the second and fourth statements must each
            // open with an empty challan box.
            foreach (var step in OtherRow(ui, "msflxJustReport", "cmbChlnSRJS", "txtBSRJS")) yield return step;
            foreach (var step in OtherRow(ui, "msflxJustReport", "cmbChlnSRJS", "txtBSRJS", 3, "FOURTH")) yield return step;
        }

        [Fact]
        public void TdsPac_requests_a_justification_report_records_it_and_starts_the_next_statement_with_no_challan()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(StandIns.Access("TdsPac"), nameof(JustificationReport));

                string number = Number(log, "Request Number is ");
                Assert.Contains("request " + number + " just 26Q Q1 2019", StandIns.Read(site.SiteLog));
                Assert.Contains(", request number " + number + ". Do you want to continue ?", log);
                Assert.Contains("SECOND ||00201", log);
                // Q4's only challan is of a section FormVerification lacks: the second challan query finds it.
                Assert.Contains("FOURTH ||00401", log);
            }
        }

        public static IEnumerable<Func<bool>> Form16(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            // Opens the consolidated tab's first row before the Form 16 request. The test then
            // expects the same challan list, 00301, on both tabs.
            ui.ClickTab("RequestConsolidatedTDSTCSStatement");
            ui.ClickCell("msflxConsolFile", 4, 0);
            yield return null;
            Ui.Log("CONSOLIDATED " + string.Join(",", ui.Get<ComboBox>("cmbChallnSrno").Items.Cast<object>()));
            foreach (var step in Request(ui, "fraForm16ARequest", "mshflxForm16", "cmbChallnSrno16",
                new[] { "txtBsrCode16", "txtChallamt16", "txtDateofDeposit16", "txtPan116", "txtDedAmt116", "txtPan216", "txtDedAmt216" }, "cmdConfirm16", "Your request has been submitted. Request Number is ")) yield return step;
            foreach (var step in OtherRow(ui, "mshflxForm16", "cmbChallnSrno16", "txtBsrCode16")) yield return step;
            // Logging in again shows the new request's date and number in the Form 16 grid.
            foreach (var step in LogInAgain(ui, "mshflxForm16")) yield return step;
        }

        [Fact]
        public void Saltds_lists_a_statement_challans_requests_Form_16_records_it_and_starts_the_next_statement_with_no_challan()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(StandIns.Access("saltds"), nameof(Form16));

                Assert.Contains("CONSOLIDATED 00301", log);
                Assert.Contains("CHALLANS 00301", log);
                Assert.Contains("CHALLAN 0510308|5000|07-04-2020 00:00:00|ABCPE1111F|3000|ABCPG2222H|2000", log);
                string number = Number(log, "Request Number is ");
                // Form kind 16 with return type 24Q and quarter Q4 separates this entry from the
                // 16a and justification requests.
                Assert.Contains("request " + number + " 16 24Q Q4 2019", StandIns.Read(site.SiteLog));
                // The second statement's challan box is empty while its own challan, 00302, is
                // listed.
                Assert.Contains("SECOND ||00302", log);
                Assert.Contains("AGAIN Q4|24Q|220345678901234|20-05-2020 00:00:00|<<Click Here>>|" + DateTime.Today.ToString("dd-MM-yyyy") + " 00:00:00|" + number, log);
            }
        }
    }
}
