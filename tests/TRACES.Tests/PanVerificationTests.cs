/*
 * Verifies one PAN row and then all rows, exports the grid, and checks every place the results end
 * up. Those places are the logged grid, the TAN-named verification text files in Ui.Folder, the
 * PAN Verification sheet of the run's workbook, and the tab-separated export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace TRACES.Tests
{
    public class PanVerificationTests
    {
        public static IEnumerable<Func<bool>> VerifyOneThenAllThenExport(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.ClickTab("tblPANVerify");
            yield return ui.Loaded("webBrowser1");
            // Column 4 of row 2 is the link cell of the third PAN row. Verifying it alone shows
            // the same Verification Complete message as the bulk pass does.
            ui.ClickCell("dtGridPanVerify", 4, 2);
            yield return ui.Saw("Verification Complete");
            var grid = ui.Get<DataGridView>("dtGridPanVerify");
            Ui.Log("ONE " + Ui.Cells(grid, 2));
            ui.Click("btnVerify");
            // The bulk pass is awaited by counting messages: it is done once a second Verification
            // Complete has been seen.
            yield return () => ui.Messages.Count(m => m.Contains("Verification Complete")) == 2;
            ui.LogRows("dtGridPanVerify", "ALL");
            ui.Click("btnExportExcel");
            // The export is awaited only with ui.After(1), with no condition to check.
            yield return ui.After(1);
        }

        [Fact]
        public void PAN_verification_of_one_and_all_PANs_is_kept_in_the_files_and_the_workbook_then_exported()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(LoginTests.DnfArgument(site), nameof(VerifyOneThenAllThenExport));

                Assert.Contains("ONE 7|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|RAJESH DESAI|Active|2019-20", log);
                Assert.Contains("ALL 4|BUILDERS LTD|26Q|AAACB1234C|<<Click Here>>|BUILDERS LTD|Active|2019-20", log);
                // The PAN that was verified on its own shows Already Verified in the bulk pass.
                Assert.Contains("ALL 7|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|RAJESH DESAI|Already Verified|2019-20", log);
                Assert.Contains("ALL 8|KIRAN PATIL|26Q|AFGPK9999L|<<Click Here>>||No record found for the PAN AFGPK9999L|2019-20", log);
                string[] kept = File.ReadAllLines(Path.Combine(Ui.Folder, LoginTests.Tan + "_PanVerification.txt"));
                Assert.Equal("Date;PAN;Name;Status;", kept[0]);
                // Only three PANs are kept, with the singly verified one first. The PAN that had
                // no record at the site is not among them.
                Assert.Equal(new[] { "ABCPD1234E", "AAACB1234C", "AAACR5678D" }, kept.Skip(1).Select(l => l.Split(';')[1]));
                Assert.Equal("1 - Successful", File.ReadAllText(Path.Combine(Ui.Folder, "MSG_" + LoginTests.Tan + "_PanVerification.txt")));
                using (var book = new XLWorkbook(Path.Combine(site.WorkDir, "workbook.xlsx")))
                {
                    IXLWorksheet sheet = book.Worksheet("PAN Verification");
                    // Cells A2 to C2 of the sheet must hold 1, 1 and 2.
                    Assert.Equal((1d, 1d, 2d), (sheet.Cell("A2").GetDouble(), sheet.Cell("B2").GetDouble(), sheet.Cell("C2").GetDouble()));
                    // Row 8 holds the unmatched PAN, with an empty site name and the site's
                    // message.
                    Assert.Equal("AFGPK9999L|KIRAN PATIL||No record found for the PAN AFGPK9999L", string.Join("|", sheet.Range("A8:D8").Cells().Select(c => c.GetString())));
                }
                string[] export = File.ReadAllLines(Path.Combine(Ui.Folder, "PANVerifiedData.xls"));
                Assert.Equal("Line\tName\tFormNo\tPAN\tVerify\tTracesName\tStatus\tFinYear\t", export[0]);
                // The export has a header line plus four rows, one for each PAN in the grid.
                Assert.Equal(5, export.Length);
            }
        }
    }
}
