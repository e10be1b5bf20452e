/*
 * Runs the same jobs with the program's data held in SQL Server, started with the argument from
 * site.Sql() instead of a return file. The step methods combine LoginTests.LogIn with sequences
 * from AccessTests and WizardTests and log grids under tag prefixes. The facts compare those
 * lines, the messages and the site's own log. Request numbers change from run to run, so they are
 * read back from the log with AccessTests.Number, and the expected messages are built around them
 * and today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    /// <summary>The jobs of TdsPac's SQL edition, whose data are in SQL Server (the stand-in of stubs/sqlserver).</summary>
    public class SqlTests
    {
        /// <summary>
        /// Today's date in day-month-year form with a zero time, matching how stored request dates
        /// appear in the log. Being static readonly, it is computed once when the class is first
        /// used.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("dd-MM-yyyy") + " 00:00:00";

        public static IEnumerable<Func<bool>> LogInAndRequestConsolidatedFile(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            // The three grids are logged right after login, before any request, so these lines
            // show what was read from the database.
            ui.LogRows("msflxConsolFile", "STATEMENT");
            ui.LogRows("dtGridCertificate", "CERTIFICATE");
            ui.LogRows("dtGridPanVerify", "PAN");
            // Requests a consolidated file, then logs in again and logs msflxConsolFile. Its AGAIN
            // line must now carry the request date and number.
            foreach (var step in AccessTests.RequestConsolidatedFile(ui)) yield return step;
            foreach (var step in AccessTests.LogInAgain(ui, "msflxConsolFile")) yield return step;
        }

        [Fact]
        public void TDSPACSQL_login_fills_the_grids_from_SQL_Server_and_a_consolidated_file_request_is_recorded()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(LogInAndRequestConsolidatedFile));

                Assert.Contains("STATEMENT Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>||", log);
                // The Q3 row is listed even though its other columns are empty and its date is a
                // dash.
                Assert.Contains("STATEMENT Q3|26Q|||-||", log);
                Assert.Contains("CERTIFICATE D001|BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20|", log);
                Assert.Contains("PAN D003|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|||2019-20", log);
                Assert.Contains("CHALLANS 00123,00124", log);
                Assert.Contains("CHALLAN 0510308|3000|07-06-2019 00:00:00|AAACB1234C|2000|AAACR5678D|1000|", log);
                string number = AccessTests.Number(log);
                // Asking again on the same day brings a confirmation that names the previous
                // request.
                Assert.Contains("The last request no was sent on " + Today + " , request number " + number + ". Do you want to continue ?", log);
                Assert.Contains("AGAIN Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>|" + Today + "|" + number, log);
            }
        }

        [Fact]
        public void TDSPACSQL_requests_Form_16A_and_records_it()
        {
            using (var site = new StandIns())
            {
                // The step method comes from AccessTests; only the program argument differs from
                // the file-based run.
                string log = site.Run(site.Sql(), nameof(AccessTests.Form16A));

                Assert.Contains("CHALLAN 0510308|3000|07-06-2019 00:00:00|AAACB1234C|2000|AAACR5678D", log);
                string number = AccessTests.Number(log);
                // The site log records each request with its number, kind, form, quarter and year.
                Assert.Contains("request " + number + " 16a 26Q Q1 2019", StandIns.Read(site.SiteLog));
                Assert.Contains("The last request no was sent on " + Today + " , request number " + number, log);
            }
        }

        [Fact]
        public void TDSPACSQL_requests_a_justification_report_records_it_and_starts_the_next_statement_with_no_challan()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(AccessTests.JustificationReport));

                string number = AccessTests.Number(log);
                Assert.Contains("request " + number + " just 26Q Q1 2019", StandIns.Read(site.SiteLog));
                Assert.Contains("The last request no was sent on " + Today + " , request number " + number, log);
                // After the report, the next statement starts with no challan, which shows as the
                // SECOND line with empty leading columns before 00201.
                Assert.Contains("SECOND ||00201", log);
            }
        }

        public static IEnumerable<Func<bool>> VerifyPans(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            // The PAN tab is opened and awaited both before the consolidated-file request and
            // after it.
            ui.ClickTab("tblPANVerify");
            yield return ui.Loaded("webBrowser1");
            foreach (var step in AccessTests.RequestConsolidatedFile(ui)) yield return step;
            ui.ClickTab("tblPANVerify");
            yield return ui.Loaded("webBrowser1");
            ui.ClickCell("dtGridPanVerify", 4, 2);
            yield return null;
            ui.LogRows("dtGridPanVerify", "ONE");
            // Verify is clicked twice. The ALL lines come from the first pass, and the AGAIN lines
            // show PANs that were active in that pass as Already Verified.
            ui.Click("btnVerify");
            yield return null;
            ui.LogRows("dtGridPanVerify", "ALL");
            ui.Click("btnVerify");
            yield return null;
            ui.LogRows("dtGridPanVerify", "AGAIN");
            ui.Click("btnExportExcel");
            yield return ui.After(1);
        }

        [Fact]
        public void TDSPACSQL_PAN_verification_after_a_request_keeps_active_PANs_in_the_database_and_shows_them_as_already_verified()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(VerifyPans));

                Assert.Contains("ONE D003|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|RAJESH DESAI|Active|2019-20", log);
                Assert.Contains("ALL D001|BUILDERS LTD|26Q|AAACB1234C|<<Click Here>>|BUILDERS LTD|Active|2019-20", log);
                Assert.Contains("ALL D003|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|RAJESH DESAI|Already Verified|2019-20", log);
                Assert.Contains("ALL D004|KIRAN PATIL|26Q|AFGPK9999L|<<Click Here>>||No record found for the PAN AFGPK9999L|2019-20", log);
                // A 24Q deductee is included, and its site status Deleted is shown as returned.
                Assert.Contains("ALL E002|SUNITA GOKHALE|24Q|ABCPG2222H|<<Click Here>>|SUNITA GOKHALE|Deleted|2019-20", log);
                Assert.Contains("AGAIN D001|BUILDERS LTD|26Q|AAACB1234C|<<Click Here>>|BUILDERS LTD|Already Verified|2019-20", log);
                // The unmatched PAN is not marked Already Verified in the second pass; it shows
                // the site's message again.
                Assert.Contains("AGAIN D004|KIRAN PATIL|26Q|AFGPK9999L|<<Click Here>>||No record found for the PAN AFGPK9999L|2019-20", log);
                Assert.Equal(7, System.IO.File.ReadAllLines(System.IO.Path.Combine(Ui.Folder, "PANVerifiedData.xls")).Length);
            }
        }

        public static IEnumerable<Func<bool>> VerifyCertificates(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.ClickTab("tblValidate197");
            ui.ClickCell("dtGridCertificate", 4, 0);
            yield return ui.Loaded("webBrowser1");
            ui.LogRows("dtGridCertificate", "ONE");
            // Clicking Validate before a bulk verification is refused with a message pointing to
            // Bulk Verification. After the bulk pass, Validate completes.
            ui.Click("btnValidate");
            yield return ui.Saw("This option is available for [Bulk Verification].");
            ui.Click("btnBulkVerification");
            yield return ui.Saw("Bulk Verification Complete.");
            ui.Click("btnValidate");
            yield return ui.Saw("Validation Complete.");
            ui.LogRows("dtGridCertificate", "VALIDATED");
            // The session is then ended at the site, so the next bulk verification meets the
            // expiry message.
            foreach (var step in LoginTests.ExpireSession(ui)) yield return step;
            ui.Click("btnBulkVerification");
            yield return ui.Saw("TRACES : Session expired");
            // After the expiry, both buttons must be enabled again and the wait label hidden,
            // which is logged as True|True|False.
            Ui.Log("EXPIRED " + ui.Get<Button>("btnBulkVerification").Enabled + "|" + ui.Get<Button>("btnValidate").Enabled + "|" + ui.Get<Label>("lblPlsWait").Visible);
        }

        [Fact]
        public void TDSPACSQL_197_certificates_are_verified_and_validated_against_LowerRate_and_the_tab_recovers_from_an_expired_session()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(VerifyCertificates));

                // Verifying one certificate against the database yields Certificate Match, and the
                // second-last column holds 400000.
                Assert.Contains("ONE D001|BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20|Certificate Match|MUMW19C00123|BUILDERS LTD|01-Apr-2019||31-Mar-2020|94C|0.50|500000.00|100000.00|400000|0", log);
                // Validation puts every mismatch it finds into one comma-separated cell.
                Assert.Contains("VALIDATED D003|RAJESH DESAI|MUMW19J00789|ABCPD1234E|<<Click Here>>|2019-20|Period To mismatch, Tds rate mismatch,Certificate not in Valid date range|MUMW19J00789|RAJESH DESAI|01-Apr-2019||31-Mar-2020|94J|2.00|200000.00|50000.00|0|150000", log);
                Assert.Contains("EXPIRED True|True|False", log);
            }
        }

        public static IEnumerable<Func<bool>> CertificatesOfWorkbook(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.ClickTab("tblValidate197");
            // With rdBasedOnExcel the grid is filled from a chosen workbook: ui.Choose supplies
            // pans.xlsx, and then Open and Display are clicked.
            ui.ClickRadio("rdBasedOnExcel");
            yield return null;
            ui.Choose(System.IO.Path.Combine(StandIns.Root, "stubs", "data", "pans.xlsx"));
            ui.Click("btnOpen");
            yield return null;
            ui.Click("btnDisplay");
            yield return null;
            ui.LogRows("dtGridCertificate", "LISTED");
            // WizardTests.Statements continues in the same session. Its CHOSEN line is the
            // statement found by year, quarter and form.
            foreach (var step in WizardTests.Statements(ui)) yield return step;
        }

        [Fact]
        public void TDSPACSQL_lists_each_valid_PAN_of_a_workbook_once_for_197_verification_and_finds_a_statement_by_year_quarter_and_form()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(CertificatesOfWorkbook));

                Assert.Contains("LISTED D001|BUILDERS LTD||AAACB1234C|<<Click Here>>|2019-20|", log);
                Assert.Contains("LISTED D003|RAJESH DESAI||ABCPD1234E|<<Click Here>>|2019-20|", log);
                // There are only two LISTED lines, because each valid PAN in the workbook is
                // listed once.
                Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("LISTED ")));
                Assert.Contains("CHOSEN 110345678901234|Regular|2018-19|Q4|26Q|25-May-2019|Processed without defaults|", log);
            }
        }
    }
}
