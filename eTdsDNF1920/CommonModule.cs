/*
 * Holds the shared static state of CommonModule: the main DataSet, a challan table, rate tables,
 * the financial year, the form number and two WebBrowser controls. The static constructor wires wb
 * so that each finished page load tries to click the element with id DOWLOADFILE.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace eTdsDNF1920
{
    public sealed partial class CommonModule
    {
        public static DataSet dsMain = new DataSet();
        public static DataTable dtCD = new DataTable("ChallanDetails");
        public static DataTable dtRateMaster;
        public static DataTable dtNRIRateMaster;
        /// <summary>
        /// TaxSlabCalculation slices this value into a year range, so it needs at least six
        /// characters before that call.
        /// </summary>
        public static string strFinYear = "";
        public static string strFormNo = "";
        public static bool blnNextFile = false;
        public static string strThreadSleepValue = "0";
        public static WebBrowser pIE1 = new WebBrowser();
        public static WebBrowser wb = new WebBrowser();

        static CommonModule()
        {
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
        }

        /// <summary>
        /// Each call replaces dtRateMaster with a new, empty table of three string columns,
        /// dropping any earlier rows.
        /// </summary>
        public static void RateMaster()
        {
            dtRateMaster = new DataTable("RateMaster");
            dtRateMaster.Columns.Add("DeducteeStatus");
            dtRateMaster.Columns.Add("Section");
            dtRateMaster.Columns.Add("Rate");
        }

        public static void NRIRateMaster()
        {
            dtNRIRateMaster = new DataTable("NRIRATES");
            dtNRIRateMaster.Columns.Add("Flag");
            dtNRIRateMaster.Columns.Add("Section");
            dtNRIRateMaster.Columns.Add("Code");
            dtNRIRateMaster.Columns.Add("PaymentTypeCode");
            dtNRIRateMaster.Columns.Add("Others");
            dtNRIRateMaster.Columns.Add("Company");
        }

        /// <summary>
        /// Runs on every DocumentCompleted of wb. If the element is absent, GetElementById gives
        /// null and the call throws, so the message is shown instead.
        /// </summary>
        private static void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                wb.Document.GetElementById("DOWLOADFILE").Focus();
                wb.Document.GetElementById("DOWLOADFILE").InvokeMember("click");
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to download CSI file.", "DNF");
            }
        }
    }
}
