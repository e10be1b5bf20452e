/*
 * Tests CommonModule's static helpers: rate pricing of loaded deductee rows, tax slab figures,
 * state-code lookup, the connectivity check, and the two browsers that WebPageLoad sets up.
 * UpdateRates and TaxSlabCalculation read their inputs from CommonModule's static fields, so the
 * helpers here assign those fields before each call. Because the fields are shared, each helper
 * sets every field it relies on. Return data come from ReturnFileTests.Load, which parses a
 * ReturnFile through Common.GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eTdsDNF1920;
using Xunit;

namespace TRACES.Tests
{
    public class CommonModuleTests
    {
        /// <summary>
        /// Copies one loaded Common's tables and form details into CommonModule's statics, wraps
        /// dtDD in a fresh DataSet and clears blnNextFile. It then calls UpdateRates and returns
        /// the same dtDD, whose rows were updated in place.
        /// </summary>
        static DataTable UpdateRates(Common c)
        {
            CommonModule.dsMain = new DataSet();
            CommonModule.dsMain.Tables.Add(c.dtDD);
            CommonModule.dtCD = c.dtCD;
            CommonModule.strFinYear = c.strFinYear;
            CommonModule.strFormNo = c.strFormNo;
            CommonModule.blnNextFile = false;
            CommonModule.UpdateRates();
            return c.dtDD;
        }

        /// <summary>
        /// Reads seven pricing columns in a fixed order so that a row can be checked with a single
        /// array comparison. The boxed types matter: 2f is not equal to 2d.
        /// </summary>
        static object[] Rates(DataRow row) => new[] { row["PrescribedRate"], row["AmountDeductible"], row["ShortDedAmount"], row["Reason1"], row["DelayedDepAmt"], row["TotInterest"], row["Reason2"] };

        [Fact]
        public void UpdateRates_prices_26Q_rows_from_the_rate_master()
        {
            // These are Sample26Q's three deductees plus a fourth with the placeholder PAN, so row
            // 3 is the added one.
            DataTable dd = UpdateRates(ReturnFileTests.Load(ReturnFileTests.Sample26Q()
                .Deductee(2, 2, "2", "PANNOTAVBL", "A KUMAR", 500, 10000, "15052019", "15052019", 5, "94J")));

            Assert.Equal(new object[] { 2f, 2000d, 0d, System.DBNull.Value, 0f, 0u, System.DBNull.Value }, Rates(dd.Rows[0]));
            // The second deductee was deducted at 1 percent on 100000. The 1000 deducted against
            // 2000 deductible leaves 1000 short, with reason R1.
            Assert.Equal(new object[] { 2f, 2000d, 1000d, "R1", 0f, 0u, System.DBNull.Value }, Rates(dd.Rows[1]));
            // The third row is Sample26Q's late deductee, which is why delay figures and reason R7
            // appear only here.
            Assert.Equal(new object[] { 10f, 1000d, 0d, System.DBNull.Value, 45f, 65u, "R7" }, Rates(dd.Rows[2]));
            // The placeholder-PAN row is priced at 20 percent of 10000, which is 2000 deductible.
            // Only 500 was deducted, so 1500 is short.
            Assert.Equal(new object[] { 20f, 2000d, 1500d, "R1", 22f, 22u, "R6" }, Rates(dd.Rows[3]));
        }

        [Fact]
        public void UpdateRates_takes_27Q_rates_under_the_Act_and_under_a_treaty()
        {
            var file = new ReturnFile("27Q", "MUMA12345B").Challan(1, "00125", "0510308", "07062019", "195", 3500)
                .Deductee(1, 1, "2", "ABCPN1234E", "J SMITH", 1000, 10000, "15052019", "15052019", 10, "195", dtaa: "A", remittance: "27", country: "1")
                .Deductee(1, 2, "1", "AABCF1234G", "FOREIGN CO", 1500, 10000, "15052019", "15052019", 15, "195", dtaa: "B", remittance: "49", country: "1")
                .Deductee(1, 3, "1", "AABCG1234H", "OTHER CO", 1000, 10000, "15052019", "15052019", 10, "195", dtaa: "B", remittance: "49", country: "7");
            DataTable dd = UpdateRates(ReturnFileTests.Load(file));

            // Deductee code 2 with treaty flag A is priced at 20 percent of 10000, which is 2000.
            // The 1000 deducted leaves 1000 short, with reason R17.
            Assert.Equal(new object[] { 20f, 2000d, 1000d, "R17" }, new[] { dd.Rows[0]["PrescribedRate"], dd.Rows[0]["AmountDeductible"], dd.Rows[0]["ShortDedAmount"], dd.Rows[0]["Reason1"] });
            // With treaty flag B the row keeps its deducted rate of 15 as the prescribed rate.
            Assert.Equal(15f, dd.Rows[1]["PrescribedRate"]);
            // The same flag with country 7 gets reason R16 and nothing deductible.
            Assert.Equal(("R16", 0d), (dd.Rows[2]["Reason1"], dd.Rows[2]["AmountDeductible"]));
        }

        [Fact]
        public void UpdateRates_prices_24Q_rows_without_PAN_at_twenty_percent()
        {
            var file = new ReturnFile("24Q", "MUMA12345B", "Q4").Challan(1, "00126", "0510308", "07042020", "92B", 500)
                .Deductee(1, 1, "", "PANNOTAVBL", "R KUMAR", 500, 50000, "15032020", "15032020", 1, "92B", remark: "C");
            DataTable dd = UpdateRates(ReturnFileTests.Load(file));

            // With no PAN and remark C, 20 percent of 50000 is 10000 deductible, and the 500
            // deducted leaves 9500 short.
            Assert.Equal(new object[] { 20f, 10000d, 9500d, "R13" }, new[] { dd.Rows[0]["PrescribedRate"], dd.Rows[0]["AmountDeductible"], dd.Rows[0]["ShortDedAmount"], dd.Rows[0]["Reason1"] });
        }

        static (double, double, double) Tax(double income, bool penal = false, string category = "G")
        {
            // TaxSlabCalculation takes the year from the static strFinYear, so the year is set
            // before every call.
            CommonModule.strFinYear = "201920";
            Dictionary<string, double> tax = CommonModule.TaxSlabCalculation(income, penal, category);
            return (tax["GrossTax"], tax["Surcharge"], tax["EducationCess"]);
        }

        [Fact]
        public void TaxSlabCalculation_applies_slabs_rebate_surcharge_relief_and_penal_rate()
        {
            Assert.Equal((0d, 0d, 0d), Tax(400000));
            // On 600000 the cess of 1300 is 4 percent of the 32500 tax.
            Assert.Equal((32500d, 0d, 1300d), Tax(600000));
            Assert.Equal((20000d, 0d, 800d), Tax(600000, category: "O"));
            // The surcharge of 161250 is 10 percent of 1612500. The cess is 4 percent of tax plus
            // surcharge (1773750), which gives 70950.
            Assert.Equal((1612500d, 161250d, 70950d), Tax(6000000));
            Assert.Equal((1315500d, 7001d, 52900d), Tax(5010000));
            // With the penal flag, 600000 yields a flat 120000 with no surcharge or cess.
            Assert.Equal((120000d, 0d, 0d), Tax(600000, penal: true));
        }

        [Fact]
        public void RetriveState_names_the_state_of_a_code()
        {
            Assert.Equal("RAJASTHAN", CommonModule.RetriveState("27"));
            Assert.Equal("OTHERS", CommonModule.RetriveState("99"));
            // An unknown code returns null rather than OTHERS.
            Assert.Null(CommonModule.RetriveState("40"));
        }

        [Fact]
        public void CheckForInternetConnection_is_false_when_the_host_cannot_be_reached()
        {
            // This machine has no route out: the ping to the search engine's host fails.
            Assert.False(CommonModule.CheckForInternetConnection());
        }

        public static IEnumerable<Func<bool>> OpenEfilingThenCsi(Ui ui)
        {
            // WebPageLoad is called only after the captcha page has loaded. pIE1 is read only once
            // its ReadyState is Complete, because its Url and Document.Title are logged.
            yield return ui.Loaded("wbCaptcha");
            CommonModule.WebPageLoad();
            yield return () => CommonModule.pIE1.ReadyState == WebBrowserReadyState.Complete;
            Ui.Log("PIE1 " + CommonModule.pIE1.Url + " " + CommonModule.pIE1.Document.Title);
            // Sending wb to the site's login page is what leads to the CSI download message the
            // next step waits for.
            CommonModule.wb.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
            yield return ui.Saw("Unable to download CSI file.");
        }

        [Fact]
        public void WebPageLoad_leaves_pIE1_on_the_registration_page_and_wb_runs_the_CSI_handler()
        {
            using (var site = new StandIns())
            {
                string log = site.Run(LoginTests.DnfArgument(site), nameof(OpenEfilingThenCsi));

                Assert.Contains("PIE1 https://www1.incometaxindiaefiling.gov.in/e-FilingGS/Registration/RegistrationHome.html?lang=eng Registration", log);
                // The message carries the caller prefix DNF, which is the default caller in
                // LoginTests.DnfArgument.
                Assert.Contains("MSG DNF | Unable to download CSI file.", log);
            }
        }
    }
}
