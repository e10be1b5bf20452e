/*
 * Drives the 197 certificate tab and checks the grid rows it logs. Each step method is an iterator
 * whose yielded Func<bool> values are the points the runner waits at, so the statements between
 * two yields run only when the iterator is resumed. Each [Fact] method starts StandIns, runs the
 * program with a '~'-separated argument and the name of one step method, and searches the returned
 * log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    public class CertificateTests
    {
        public static IEnumerable<Func<bool>> VerifyReturnCertificates(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            // The certificate grid is logged straight after the tab click, with no wait, so the
            // LISTED rows show the grid before any verification.
            ui.ClickTab("tblValidate197");
            ui.LogRows("dtGridCertificate", "LISTED");
            // Clicking column 4 of row 0 verifies that one certificate, and the ONE rows are
            // logged only after webBrowser1 reports its page loaded.
            ui.ClickCell("dtGridCertificate", 4, 0);
            yield return ui.Loaded("webBrowser1");
            ui.LogRows("dtGridCertificate", "ONE");
            ui.Click("btnBulkVerification");
            yield return ui.Saw("Bulk Verification Complete.");
            ui.LogRows("dtGridCertificate", "BULK");
        }

        [Fact]
        public void DNF1_lists_the_return_certificates_and_verifies_one_and_all_with_the_site()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(LoginTests.DnfArgument(site, "DNF1"), nameof(VerifyReturnCertificates));

                Assert.Contains("LISTED |BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20||||||||||||", log);
                Assert.Contains("ONE |BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20|Certificate found|MUMW19C00123|BUILDERS LTD|01-Apr-2019||31-Mar-2020|94C|0.50|500000.00|100000.00|0|0", log);
                // This row has blank certificate-number and link columns and the message that the
                // certificate is not in the statement, while the site's certificate number fills
                // the later columns.
                Assert.Contains("ONE |BUILDERS LTD||AAACB1234C||2019-20|Certificate not found in eTds Statement|MUMW19C00456|BUILDERS LTD|01-Oct-2019||31-Mar-2020|94I|2.00|300000.00|0.00|0|0", log);
                Assert.Contains("BULK |BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20|Certificate found|MUMW19C00123", log);
                // Bulk verification must leave exactly two rows in the grid, counted with
                // CountLines.
                Assert.Equal(2, CountLines(log, "BULK "));
            }
        }

        public static IEnumerable<Func<bool>> ListOlderReturn(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.LogRows("dtGridPanVerify", "PAN");
            ui.ClickTab("tblValidate197");
            ui.LogRows("dtGridCertificate", "LISTED");
        }

        [Fact]
        public void DNF1_lists_the_certificate_deductees_and_all_PANs_of_a_return_from_before_2013_14()
        {
            using (var site = new StandIns())
            {
                // The return is built for 2012-13 and written to the TAN-named file in the work
                // directory. Its FH, BH, CD and two DD records make the second deductee record
                // number 5, which is the number its PAN grid row shows.
                string older = new ReturnFile("26Q", LoginTests.Tan, "Q1", "201213").Challan(1, "00123", "0510308", "07062012", "94C", 3000)
                    .Deductee(1, 1, "1", "AAACB1234C", "BUILDERS LTD", 2000, 400000, "15052012", "15052012", 0.5, "94C", "A")
                    .Deductee(1, 2, "1", "AAACR5678D", "ROADS LTD", 1000, 100000, "15052012", "15052012", 1, "94C")
                    .Write(System.IO.Path.Combine(site.WorkDir, LoginTests.Tan + "_26Q_Q1.txt"));
                // The argument is assembled by hand in the same layout as LoginTests.DnfArgument,
                // but it names this file and the year 2012-13.
                string log = site.Run("~" + older + "~" + System.IO.Path.Combine(site.WorkDir, "workbook.xlsx") + "~~~~2012-13~" + LoginTests.Tan + "~DNF1~", nameof(ListOlderReturn));

                // The certificate column stays empty because the return gives this deductee remark
                // A but no certificate number.
                Assert.Contains("LISTED |BUILDERS LTD||AAACB1234C|<<Click Here>>|2012-13|", log);
                Assert.Contains("PAN 5|ROADS LTD|26Q|AAACR5678D|<<Click Here>>|||2012-13", log);
            }
        }

        /// <summary>
        /// Splits on '\n' and counts the lines that start with the prefix. Keeping the trailing
        /// space in a prefix such as "BULK " stops longer tags from matching.
        /// </summary>
        static int CountLines(string log, string prefix) => Array.FindAll(log.Split('\n'), l => l.StartsWith(prefix)).Length;
    }
}
