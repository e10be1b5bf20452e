/*
 * Checks certificates on the TRACES site by driving webBrowser1. For each grid row the PAN and
 * year are typed into the verification page, and the result table is scraped by
 * ConvertHTMLTablesToDataSet. FillTracesValueInGridCertificateNumber then copies that table into
 * columns 7–15 or adds new rows. ValidateCertificate, called from the single-row click path,
 * compares the site values with the lowerrate table and writes a remark in column 6. Every method
 * addresses grid columns by index, so the column order is a contract they all share. Waiting is
 * done by polling with Application.DoEvents, Wait and the DocComplete flag.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        /// <summary>
        /// Singleline lets .*? span line breaks inside a table, row or cell. IgnoreCase lets the
        /// upper-case tag patterns match tags written in any case.
        /// </summary>
        private const RegexOptions HtmlOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline;

        /// <summary>
        /// Walks every grid row except the last and verifies each one on the site in turn. When the
        /// page shows error or message text, that text goes into column 6 and the loop moves on to
        /// the next row. A missing form element or a missing result table ends the whole run
        /// through EndCertificateVerification, and the remaining rows keep their old values.
        /// </summary>
        private void btnBulkVerification_Click(object sender, EventArgs e)
        {
            btnBulkVerification.Enabled = false;
            btnValidate.Enabled = false;
            // The flag stays true after a full run; only an early stop through
            // EndCertificateVerification clears it.
            blnBulkVerification = true;
            bool blnError = false;
            lblPlsWait.Visible = true;
            for (int i = 0; i < dtGridCertificate.Rows.Count - 1; i++)
            {
                // Rows with an empty column 4 are skipped and keep their earlier results.
                if (dtGridCertificate[4, i].Value.ToString() == "")
                    continue;

                // Reset for each row, so a page error on one row does not skip the rows after it.
                blnError = false;
                // Blocks the UI thread for one second before each row is sent.
                Thread.Sleep(1000);
                // Clears the site-derived columns. Text columns become empty, and the numeric
                // columns 14–17 become "0" so they hold a number until
                // FillTracesValueInGridCertificateNumber overwrites them.
                dtGridCertificate[6, i].Value = "";
                dtGridCertificate[7, i].Value = "";
                dtGridCertificate[8, i].Value = "";
                dtGridCertificate[9, i].Value = "";
                dtGridCertificate[10, i].Value = "";
                dtGridCertificate[11, i].Value = "";
                dtGridCertificate[12, i].Value = "";
                dtGridCertificate[13, i].Value = "";
                dtGridCertificate[14, i].Value = "0";
                dtGridCertificate[15, i].Value = "0";
                dtGridCertificate[16, i].Value = "0";
                dtGridCertificate[17, i].Value = "0";

                // Gates the polling loop below, which sets it back to true once err_Summary has
                // appeared.
                DocComplete = false;
                Cursor.Current = Cursors.WaitCursor;
                webBrowser1.Refresh();
                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/197certiverfication.xhtml");
                Loading();
                lblPlsWait.Visible = true;
                Application.DoEvents();

                // If any of the three elements is missing, GetElementById returns null and the
                // chained call throws. The catch then shows the page title and stops the run for
                // all remaining rows.
                try
                {
                    webBrowser1.Document.GetElementById("deducteePan").SetAttribute("value", dtGridCertificate.Rows[i].Cells[3].Value.ToString());
                    // Column 5 holds the year text, which is converted by c.GetFYValue before
                    // being put into the financialYear field.
                    webBrowser1.Document.GetElementById("financialYear").SetAttribute("value", c.GetFYValue(dtGridCertificate.Rows[i].Cells[5].Value.ToString()));
                    webBrowser1.Document.GetElementById("clickGo").InvokeMember("click");
                }
                catch
                {
                    MessageBox.Show(webBrowser1.DocumentTitle.ToString());
                    EndCertificateVerification();
                    return;
                }

                Wait(10);
                Application.DoEvents();
                lblPlsWait.Visible = true;
                Application.DoEvents();

                // The loop leaves only after err_Summary exists. Exceptions raised while the
                // document is still changing are swallowed and polling goes on. When err_Summary
                // is found, any error or message text is stored and the row is marked failed; in
                // either case the thread then sleeps ten seconds before the loop ends.
                while (!DocComplete)
                {
                    lblPlsWait.Visible = true;
                    try
                    {
                        if (webBrowser1.Document.GetElementById("err_Summary") != null)
                        {
                            if (webBrowser1.Document.GetElementById("err_Summary").InnerText != null)
                            {
                                dtGridCertificate[6, i].Value = webBrowser1.Document.GetElementById("err_Summary").InnerText.ToString();
                                Cursor.Current = Cursors.Default;
                                blnError = true;
                            }
                            // When both elements carry text, the message text overwrites the
                            // err_Summary text in column 6.
                            if (webBrowser1.Document.GetElementById("message") != null && webBrowser1.Document.GetElementById("message").InnerText != null)
                            {
                                dtGridCertificate[6, i].Value = webBrowser1.Document.GetElementById("message").InnerText.ToString();
                                Cursor.Current = Cursors.Default;
                                blnError = true;
                            }
                            Thread.Sleep(10000);
                            DocComplete = true;
                        }
                    }
                    catch
                    {
                    }
                }

                // A failed row keeps its column 6 text and is not parsed.
                if (blnError)
                    continue;

                // Pumps messages until the browser reports Complete, so the lookups below run
                // against the finished result page.
                while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                    Application.DoEvents();
                }

                // Allows four Wait(10) retries for the result table. On the fifth miss (attempts
                // 0, 1, 2, 3 wait; attempts 4 fails) the row gets "Connection Fail !" and the
                // whole run stops.
                int attempts = 0;
                lblPlsWait.Visible = true;
                lblPlsWait.BringToFront();
                while (webBrowser1.Document.GetElementById("certiVerifyTab") == null || webBrowser1.Document.GetElementById("certiVerifyTab").InnerText == null)
                {
                    if (attempts < 4)
                    {
                        Wait(10);
                        attempts++;
                    }
                    else
                    {
                        dtGridCertificate[6, i].Value = "Connection Fail !";
                        Cursor.Current = Cursors.Default;
                        EndCertificateVerification();
                        return;
                    }
                }

                Application.DoEvents();
                // Tables[0] is the first table found inside certiVerifyTab; Copy detaches it from
                // dsTraces before it is handed on.
                DataSet dsTraces = ConvertHTMLTablesToDataSet(webBrowser1.Document.GetElementById("certiVerifyTab").OuterHtml.ToString(), "certiVerifyTab_");
                DataTable dtTraces = dsTraces.Tables[0].Copy();
                // Passes the local certificate number (column 2), deductee code (column 0) and
                // name (column 1) so extra certificates returned by the site can be added as rows
                // for the same deductee.
                FillTracesValueInGridCertificateNumber(dtTraces, i, dtGridCertificate[2, i].Value.ToString(), dtGridCertificate[0, i].Value.ToString(), dtGridCertificate[1, i].Value.ToString());
            }

            lblPlsWait.Visible = false;
            MessageBox.Show("Bulk Verification Complete.", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btnBulkVerification.Enabled = true;
            // Validate stays disabled in the Excel-based mode.
            btnValidate.Enabled = !rdBasedOnExcel.Checked;
        }

        /// <summary>
        /// Gives the certificate tab back when a verification stops on an error: the wait label goes, the buttons are
        /// enabled again, and Validate waits for a bulk verification that goes through.
        /// </summary>
        private void EndCertificateVerification()
        {
            lblPlsWait.Visible = false;
            blnBulkVerification = false;
            btnBulkVerification.Enabled = true;
            btnValidate.Enabled = !rdBasedOnExcel.Checked;
        }

        /// <summary>
        /// Builds one DataTable for each &lt;TABLE&gt; match. Columns are named after the
        /// &lt;TH&gt; texts when the table contains "&lt;TH"; otherwise they are named Column1..n
        /// from the cell count of the first row. Because the patterns are non-greedy, a nested
        /// table ends the outer match at the first &lt;/TABLE&gt;.
        /// </summary>
        private DataSet ConvertHTMLTablesToDataSet(string HTML, string stringSeparatorsName)
        {
            DataSet ds = new DataSet();
            DataTable dt = null;
            DataRow dr = null;
            string TablePattern = "<TABLE[^>]*>(.*?)</TABLE>";
            string HeaderPattern = "<TH[^>]*>(.*?)</TH>";
            string RowPattern = "<TR[^>]*>(.*?)</TR>";
            string CellPattern = "<TD[^>]*>(.*?)</TD>";
            bool HeadersExist = false;
            int iCurrentColumn = 0;
            int iCurrentRow = 0;

            MatchCollection Tables = Regex.Matches(HTML, TablePattern, HtmlOptions);
            foreach (Match Table in Tables)
            {
                iCurrentRow = 0;
                HeadersExist = false;
                dt = new DataTable();

                if (Table.Value.Contains("<TH"))
                {
                    HeadersExist = true;
                    MatchCollection Headers = Regex.Matches(Table.Value, HeaderPattern, HtmlOptions);
                    foreach (Match Header in Headers)
                    {
                        dt.Columns.Add(Header.Groups[1].ToString());
                    }
                }
                else
                {
                    // Matching the table pattern against the table's own text returns that same
                    // table, and its first TR sets the column count: 13 TD cells give
                    // Column1..Column13. A table without any TR makes the [0] index throw.
                    string firstTable = Regex.Matches(Table.Value, TablePattern, HtmlOptions)[0].ToString();
                    string firstRow = Regex.Matches(firstTable, RowPattern, HtmlOptions)[0].ToString();
                    int columnCount = Regex.Matches(firstRow, CellPattern, HtmlOptions).Count;
                    for (int iColumn = 1; iColumn <= columnCount; iColumn++)
                    {
                        dt.Columns.Add("Column" + iColumn.ToString());
                    }
                }

                MatchCollection Rows = Regex.Matches(Table.Value, RowPattern, HtmlOptions);
                foreach (Match Row in Rows)
                {
                    // Only rows whose tag text contains exactly "<TR role=row tabIndex=-1" are
                    // kept; rows with any other attribute order, spacing or case are dropped.
                    if (!Row.ToString().Contains("<TR role=row tabIndex=-1"))
                        continue;

                    // iCurrentRow counts only the rows that passed the filter above, so when
                    // header cells exist the first such row is the one skipped.
                    if (!(iCurrentRow == 0 && HeadersExist))
                    {
                        dr = dt.NewRow();
                        iCurrentColumn = 0;
                        MatchCollection Cells = Regex.Matches(Row.Value, CellPattern, HtmlOptions);
                        foreach (Match Cell in Cells)
                        {
                            // Cells containing &nbsp; stay DBNull, but the column index still
                            // advances so later cells keep their positions. A row with more TD
                            // cells than the table has columns throws on dr[iCurrentColumn].
                            if (!Cell.Groups[1].ToString().Contains("&nbsp;"))
                            {
                                // Stores the cell's raw inner HTML, so any nested tags or entities
                                // are kept as they are.
                                dr[iCurrentColumn] = Cell.Groups[1].ToString();
                            }
                            iCurrentColumn++;
                        }
                        dt.Rows.Add(dr);
                    }
                    iCurrentRow++;
                }

                ds.Tables.Add(dt);
            }
            return ds;
        }

        /// <summary>
        /// Compares the local certificate number (column 2) with the site's number (column 7),
        /// ignoring case and outer spaces. The presence checks below overwrite column 6 in turn, so
        /// "Certificate not found in Traces" replaces "Certificate mismatch" when the site gave no
        /// number. Any inequality returns with whatever text was left. When the numbers are equal,
        /// the method checks the lowerrate table and the date range, fills consumption in deductee
        /// mode, and computes column 17.
        /// </summary>
        private void ValidateCertificate(int RowIndex)
        {
            string strSql = "";
            string strRemark = "";
            string strCertNo = dtGridCertificate[2, RowIndex].Value.ToString().Trim().ToUpper();

            if (!string.IsNullOrEmpty(strCertNo) && strCertNo != dtGridCertificate[7, RowIndex].Value.ToString().Trim().ToUpper())
            {
                strRemark = strRemark == "" ? "Certificate mismatch" : strRemark + ", Certificate mismatch";
                dtGridCertificate[6, RowIndex].Value = strRemark;
            }
            if (string.IsNullOrEmpty(dtGridCertificate[2, RowIndex].Value.ToString().Trim().ToUpper()))
            {
                dtGridCertificate[6, RowIndex].Value = "Certificate not found in TdsPac";
            }
            if (!string.IsNullOrEmpty(dtGridCertificate[2, RowIndex].Value.ToString().Trim().ToUpper()) && dtGridCertificate[7, RowIndex].Value.ToString().Trim().ToUpper() == "")
            {
                dtGridCertificate[6, RowIndex].Value = "Certificate not found in Traces";
            }

            // From here on, both certificate numbers are equal.
            if (dtGridCertificate[2, RowIndex].Value.ToString().Trim().ToUpper() != dtGridCertificate[7, RowIndex].Value.ToString().Trim().ToUpper())
                return;

            if (!string.IsNullOrEmpty(dtGridCertificate[7, RowIndex].Value.ToString().Trim().ToUpper()))
            {
                // Looks up the row by the combined company and deductee code and the certificate
                // number. Only the first returned row is compared, by column position: 3 and 4
                // against period from and to (grid columns 9 and 11), 2 against the section (12),
                // 5 against the rate (13), and 19 against the threshold (14).
                strSql = "select * from lowerrate where Cocd +DeducteeCode ='" + SqlText(CoCd) + SqlText(dtGridCertificate[0, RowIndex].Value) + "' and AOCert ='" + SqlText(dtGridCertificate[7, RowIndex].Value) + "'";
                DataSet dsCert = c.DsConn(ArrOpenConn[0], strSql);
                if (dsCert.Tables[0].Rows.Count > 0)
                {
                    DataRow drCert = dsCert.Tables[0].Rows[0];
                    if (Convert.ToDateTime(dtGridCertificate[9, RowIndex].Value.ToString()) != Convert.ToDateTime(drCert[3]))
                    {
                        strRemark = strRemark == "" ? "Period From mismatch" : strRemark + ", Period From mismatch";
                    }
                    if (Convert.ToDateTime(dtGridCertificate[11, RowIndex].Value.ToString()) != Convert.ToDateTime(drCert[4]))
                    {
                        strRemark = strRemark == "" ? "Period To mismatch" : strRemark + ", Period To mismatch";
                    }
                    if (dtGridCertificate[12, RowIndex].Value.ToString() != drCert[2].ToString())
                    {
                        strRemark = strRemark == "" ? "Section mismatch" : strRemark + ", Section mismatch";
                    }
                    if (Convert.ToDouble(dtGridCertificate[13, RowIndex].Value) != Convert.ToDouble(drCert[5]))
                    {
                        strRemark = strRemark == "" ? "Tds rate mismatch" : strRemark + ", Tds rate mismatch";
                    }
                    // A blank threshold in the table counts as zero. A site threshold of 500000
                    // against a blank is then a mismatch, while 0 against a blank passes.
                    if (!string.IsNullOrEmpty(drCert[19].ToString()))
                    {
                        if (Convert.ToDouble(dtGridCertificate[14, RowIndex].Value) != Convert.ToDouble(drCert[19].ToString()))
                        {
                            strRemark = strRemark == "" ? "Thresholdlimit mismatch" : strRemark + ", Thresholdlimit mismatch";
                        }
                    }
                    else if (Convert.ToDouble(dtGridCertificate[14, RowIndex].Value) > 0d)
                    {
                        strRemark = strRemark == "" ? "Thresholdlimit mismatch" : strRemark + ", Thresholdlimit mismatch";
                    }
                }
                dsCert.Dispose();
            }

            // Overwrites column 6 with only the field remarks collected here. An empty remark
            // turns into "Certificate Match" at the end unless the range check adds text first.
            dtGridCertificate[6, RowIndex].Value = strRemark;

            if (dtGridCertificate[2, RowIndex].Value.ToString().Trim().ToUpper() == dtGridCertificate[7, RowIndex].Value.ToString().Trim().ToUpper())
            {
                // Finds a row only if the grid period lies inside the table's FromDate..ToDate,
                // with both grid dates sent as MM/dd/yyyy text.
                strSql = "select * from lowerrate where Cocd +DeducteeCode ='" + SqlText(CoCd) + SqlText(dtGridCertificate[0, RowIndex].Value) + "' and TDSCode ='" + SqlText(dtGridCertificate[12, RowIndex].Value) + "' and AOCert ='" + SqlText(dtGridCertificate[7, RowIndex].Value) + "' and '" + Convert.ToDateTime(dtGridCertificate[9, RowIndex].Value).ToString("MM/dd/yyyy") + "' >= FromDate and ToDate >= '" + Convert.ToDateTime(dtGridCertificate[11, RowIndex].Value).ToString("MM/dd/yyyy") + "'";
                DataSet dsRange = c.DsConn(ArrOpenConn[0], strSql);
                if (dsRange.Tables[0].Rows.Count == 0)
                {
                    // Appends to existing text with a comma; when column 6 is empty the range text
                    // stands on its own.
                    dtGridCertificate[6, RowIndex].Value = dtGridCertificate[6, RowIndex].Value == (object)"" ? "Certificate not in Valid date range" : dtGridCertificate[6, RowIndex].Value?.ToString() + ",Certificate not in Valid date range";
                }
                dsRange.Dispose();

                // In deductee mode, column 16 becomes the sum of PaymentAmt over this deductee's
                // transactions for the same certificate, section and PAN within the period where
                // ReasonLN is 'A'. A null sum, meaning no rows matched, is stored as 0.
                if (rdDeducteeCertificate.Checked)
                {
                    strSql = "select sum(t.PaymentAmt) as ActualConsume from DeducteeMaster d inner join Transactions t on d.Cocd+d.DeducteeCode = t.Cocd +t.DeducteeCode inner join LowerRate l on t.Cocd+t.DeducteeCode = l.Cocd +l.DeducteeCode where  t.Cocd +t.DeducteeCode ='" + SqlText(CoCd) + SqlText(dtGridCertificate[0, RowIndex].Value) + "' and t.DateDeducted between '" + SqlText(dtGridCertificate[9, RowIndex].Value) + "' and '" + SqlText(dtGridCertificate[11, RowIndex].Value) + "' and l.AOCert ='" + SqlText(dtGridCertificate[7, RowIndex].Value) + "' and t.TDSCode ='" + SqlText(dtGridCertificate[12, RowIndex].Value) + "' and d.PAN ='" + SqlText(dtGridCertificate[3, RowIndex].Value) + "' and t.ReasonLN='A'";
                    DataSet dsConsume = c.DsConn(ArrOpenConn[0], strSql);
                    if (dsConsume.Tables[0].Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dsConsume.Tables[0].Rows[0][0].ToString()))
                            dtGridCertificate[16, RowIndex].Value = 0;
                        else
                            dtGridCertificate[16, RowIndex].Value = dsConsume.Tables[0].Rows[0][0];
                    }
                    dsConsume.Dispose();

                    if (dtGridCertificate[14, RowIndex].Value.ToString().Trim() == "")
                        dtGridCertificate[14, RowIndex].Value = 0;
                    if (dtGridCertificate[15, RowIndex].Value.ToString().Trim() == "")
                        dtGridCertificate[15, RowIndex].Value = 0;
                }

                // Remaining limit is threshold minus (column 15 + column 16). For example, 500000
                // − (120000 + 30000) gives 350000.
                dtGridCertificate[17, RowIndex].Value = Convert.ToDouble(dtGridCertificate[14, RowIndex].Value.ToString()) - (Convert.ToDouble(dtGridCertificate[15, RowIndex].Value.ToString()) + Convert.ToDouble(dtGridCertificate[16, RowIndex].Value.ToString()));
            }

            // An empty remark at this point means no field disagreed.
            if (dtGridCertificate[6, RowIndex].Value.ToString().Trim() == "")
            {
                dtGridCertificate[6, RowIndex].Value = "Certificate Match";
            }
        }

        /// <summary>
        /// Copies the site result rows into the grid, using site columns 1 (certificate), 3 (PAN),
        /// 4–7 (grid 8–11), 8 (section, cut to its last three characters, so 6 characters keep the
        /// last 3) and 10–12 (grid 13–15). In Excel mode the first site row fills the given row and
        /// every later row is appended. Otherwise only the row whose certificate matches strCertNo,
        /// ignoring case, fills the given row. The other rows are appended with a not-found remark,
        /// but only when no grid row already holds that number.
        /// </summary>
        private void FillTracesValueInGridCertificateNumber(DataTable dt, int RowIndex, string strCertNo, string strDeducteeCode, string strDeducteeName)
        {
            bool blnFound = false;
            // New rows go into the bound DataTable rather than straight into the grid;
            // AcceptChanges first marks the existing rows as unchanged.
            DataTable dtGrid = (DataTable)dtGridCertificate.DataSource;
            dtGrid.AcceptChanges();

            if (rdBasedOnExcel.Checked)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strSection = dt.Rows[i][8].ToString();
                    if (strSection.Length > 3)
                        strSection = strSection.Substring(strSection.Length - 3, 3);

                    // The first site row always lands in the clicked row, whatever its certificate
                    // number.
                    if (!blnFound)
                    {
                        dtGridCertificate[7, RowIndex].Value = dt.Rows[i][1];
                        dtGridCertificate[8, RowIndex].Value = dt.Rows[i][4];
                        dtGridCertificate[9, RowIndex].Value = dt.Rows[i][5];
                        dtGridCertificate[10, RowIndex].Value = dt.Rows[i][6];
                        dtGridCertificate[11, RowIndex].Value = dt.Rows[i][7];
                        dtGridCertificate[12, RowIndex].Value = strSection;
                        dtGridCertificate[13, RowIndex].Value = dt.Rows[i][10];
                        dtGridCertificate[14, RowIndex].Value = dt.Rows[i][11];
                        dtGridCertificate[15, RowIndex].Value = dt.Rows[i][12];
                        blnFound = true;
                    }
                    else
                    {
                        DataRow drNew = dtGrid.NewRow();
                        drNew[0] = strDeducteeCode;
                        drNew[1] = strDeducteeName;
                        drNew[2] = "";
                        drNew[3] = dt.Rows[i][3];
                        drNew[4] = "";
                        // Column 5 of an appended row takes ArrOpenConn[6], the value later read
                        // back as this row's year.
                        drNew[5] = ArrOpenConn[6];
                        drNew[6] = "";
                        drNew[7] = dt.Rows[i][1];
                        drNew[8] = dt.Rows[i][4];
                        drNew[9] = dt.Rows[i][5];
                        drNew[10] = dt.Rows[i][6];
                        drNew[11] = dt.Rows[i][7];
                        drNew[12] = strSection;
                        drNew[13] = dt.Rows[i][10];
                        drNew[14] = dt.Rows[i][11];
                        drNew[15] = dt.Rows[i][12];
                        // Appended rows start their consumption and remaining columns at "0".
                        drNew[16] = "0";
                        drNew[17] = "0";
                        dtGrid.Rows.Add(drNew);
                        dtGridCertificate.DataSource = dtGrid;
                        dtGridCertificate.Refresh();
                    }
                }
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strSection = dt.Rows[i][8].ToString();
                    if (strSection.Length > 3)
                        strSection = strSection.Substring(strSection.Length - 3, 3);

                    // Several site rows can match; each one overwrites the clicked row, so the
                    // last match wins.
                    if (dt.Rows[i][1].ToString().ToUpper() == strCertNo.ToUpper())
                    {
                        // Only for this app name does a match also write a found remark; other app
                        // names leave column 6 for ValidateCertificate.
                        if (AppName == "DNF1")
                        {
                            dtGridCertificate[6, RowIndex].Value = "Certificate found";
                        }
                        dtGridCertificate[7, RowIndex].Value = dt.Rows[i][1];
                        dtGridCertificate[8, RowIndex].Value = dt.Rows[i][4];
                        dtGridCertificate[9, RowIndex].Value = dt.Rows[i][5];
                        dtGridCertificate[10, RowIndex].Value = dt.Rows[i][6];
                        dtGridCertificate[11, RowIndex].Value = dt.Rows[i][7];
                        dtGridCertificate[12, RowIndex].Value = strSection;
                        dtGridCertificate[13, RowIndex].Value = dt.Rows[i][10];
                        dtGridCertificate[14, RowIndex].Value = dt.Rows[i][11];
                        dtGridCertificate[15, RowIndex].Value = dt.Rows[i][12];
                    }
                    else
                    {
                        blnFound = false;
                        // Scans every grid row except the last for the same site number,
                        // case-sensitively, so a certificate already listed is not added again.
                        for (int j = 0; j < dtGridCertificate.Rows.Count - 1; j++)
                        {
                            if (dtGridCertificate[7, j].Value.ToString() == dt.Rows[i][1].ToString())
                            {
                                blnFound = true;
                            }
                        }

                        if (!blnFound)
                        {
                            DataRow drNew = dtGrid.NewRow();
                            drNew[0] = strDeducteeCode;
                            drNew[1] = strDeducteeName;
                            drNew[2] = "";
                            drNew[3] = dt.Rows[i][3];
                            drNew[4] = "";
                            drNew[5] = ArrOpenConn[6];
                            if (AppName != "DNF1")
                                drNew[6] = "Certificate not found in TdsPac";
                            else
                                drNew[6] = "Certificate not found in eTds Statement";
                            drNew[7] = dt.Rows[i][1];
                            drNew[8] = dt.Rows[i][4];
                            drNew[9] = dt.Rows[i][5];
                            drNew[10] = dt.Rows[i][6];
                            drNew[11] = dt.Rows[i][7];
                            drNew[12] = strSection;
                            drNew[13] = dt.Rows[i][10];
                            drNew[14] = dt.Rows[i][11];
                            drNew[15] = dt.Rows[i][12];
                            drNew[16] = "0";
                            drNew[17] = "0";
                            dtGrid.Rows.Add(drNew);
                            dtGridCertificate.DataSource = dtGrid;
                            dtGridCertificate.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the chosen text file only if a file at the same path with ".txt" replaced by
        /// ".fvu" exists (q1.txt → q1.fvu) and c.GetData then leaves c.blnValidFile true. Replace
        /// swaps every ".txt" in the path. Cancelling the dialog leaves FileName empty, which fails
        /// the .fvu check and shows the error.
        /// </summary>
        private void btnBrowseTxtFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Text File (*.txt*)|*.txt*";
            dlgOpen.ShowDialog();
            txtTdsFile.Text = dlgOpen.FileName.ToString();

            bool blnValid = File.Exists(txtTdsFile.Text.ToString().Replace(".txt", ".fvu"));
            if (blnValid)
            {
                c.GetData(txtTdsFile.Text.ToString());
                blnValid = c.blnValidFile;
            }

            if (!blnValid)
            {
                MessageBox.Show("Select valid regular return text file !", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtTdsFile.Text = "";
                txtTdsFormNo.Text = "";
                txtTdsQTR.Text = "";
            }
            else
            {
                // The form number and quarter come from c after the GetData call above.
                txtTdsFormNo.Text = c.strFormNo;
                txtTdsQTR.Text = c.strTdsQtr;
            }
        }
    }
}
