using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TRACES.Tests
{
    /// <summary>The jobs of TdsPac's SQL edition, whose data are in SQL Server (the stand-in of stubs/sqlserver).</summary>
    public class SqlTests
    {
        static readonly string Today = DateTime.Today.ToString("dd-MM-yyyy") + " 00:00:00";

        public static IEnumerable<Func<bool>> LogInAndRequestConsolidatedFile(Ui ui)
        {
            foreach (var step in LoginTests.LogIn(ui)) yield return step;
            ui.LogRows("msflxConsolFile", "STATEMENT");
            ui.LogRows("dtGridCertificate", "CERTIFICATE");
            ui.LogRows("dtGridPanVerify", "PAN");
            foreach (var step in AccessTests.Request(ui, "RequestConsolidatedTDSTCSStatement", "msflxConsolFile", "cmbChallnSrno",
                new[] { "txtBsrCode", "txtChallamt", "txtDateofDeposit", "txtPan1", "txtDedAmt1", "txtPan2", "txtDedAmt2", "txtPan3" }, "cmdConfirm", "Your request has been submitted. Request Number is ")) yield return step;
            foreach (var step in AccessTests.LogInAgain(ui, "msflxConsolFile")) yield return step;
        }

        [Fact]
        public void TDSPACSQL_login_fills_the_grids_from_SQL_Server_and_a_consolidated_file_request_is_recorded()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(site.Sql(), nameof(LogInAndRequestConsolidatedFile));

                Assert.Contains("STATEMENT Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>||", log);
                Assert.Contains("STATEMENT Q3|26Q|||-||", log);
                Assert.Contains("CERTIFICATE D001|BUILDERS LTD|MUMW19C00123|AAACB1234C|<<Click Here>>|2019-20|", log);
                Assert.Contains("PAN D003|RAJESH DESAI|26Q|ABCPD1234E|<<Click Here>>|||2019-20", log);
                Assert.Contains("CHALLANS 00123,00124", log);
                Assert.Contains("CHALLAN 0510308|3000|07-06-2019 00:00:00|AAACB1234C|2000|AAACR5678D|1000|", log);
                string number = log.Split('\n').First(l => l.Contains("Request Number is ")).Split(new[] { "Request Number is " }, StringSplitOptions.None)[1].Substring(0, 8);
                Assert.Contains("The last request no was sent on " + Today + " , request number " + number + ". Do you want to continue ?", log);
                Assert.Contains("AGAIN Q1|26Q|120345678901234|15-07-2019 00:00:00|<<Click Here>>|" + Today + "|" + number, log);
            }
        }
    }
}
