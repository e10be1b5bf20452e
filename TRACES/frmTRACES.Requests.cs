/*
 * Drives the portal pages in the embedded web browser to request consolidated files, Form 16A
 * files and justification reports, to list earlier requests and to download a finished one. The
 * three request handlers share one sequence: navigate, call Loading to wait for the page, set the
 * year, quarter and form selects and click, pause with Wait, fill the KYC fields from the form's
 * boxes, click through the redirect, then record the request under type code 1, 2 or 3. Loading
 * and Wait keep the window alive by pumping messages in loops. They share the DocComplete flag and
 * the please-wait label, and Loading clears DocComplete on a normal exit, so each later call waits
 * for a new signal. When the loaded page holds the session-expired text, the handlers call Reset
 * instead. The grid click handler builds the challan queries that feed the justification report
 * panel.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;


namespace TRACES
    {
    public partial class frmTRACES : Form
        {
        #region Member Functions

        /// <summary>
        /// Requests the consolidated file for the year, quarter and form in the text boxes. The KYC
        /// step is answered with the challan and up to three PAN and amount pairs. Any exception is
        /// written to the log rather than shown.
        /// </summary>
        private void cmdConfirm_Click(System.Object sender, System.EventArgs e)
            {
            try
                {
                // An empty challan serial stops the handler before any navigation, because the KYC
                // page needs it in its csn field.
                if (cmbChallnSrno.Text == "")
                    {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                // The check is case-sensitive and reads the page already loaded. When the expiry
                // text is present, the else branch calls Reset instead of starting a request.
                if (!webBrowser1.DocumentText.Contains("your current session has expired"))
                    {
                    string s = "";
                    // Cleared before navigating so Loading waits for this page and not for a flag
                    // left set by an earlier load.
                    DocComplete = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/nsdlconsofile.xhtml");
                    Loading();

                    // Select values are set straight on the page elements by id, using what
                    // c.GetFYValue and c.GetQTR return for the year and quarter texts. If the page
                    // has no element with one of these ids, GetElementById yields null and the
                    // call throws into the catch below.
                    webBrowser1.Document.GetElementById("finYr").SetAttribute("value", c.GetFYValue(txtFinYr.Text));
                    webBrowser1.Document.GetElementById("qrtr").SetAttribute("value", c.GetQTR(txtQuarter.Text));
                    webBrowser1.Document.GetElementById("frmType").SetAttribute("value", txtFormNo.Text);
                    webBrowser1.Document.GetElementById("download_conso").InvokeMember("click");

                    // Loading waits for the page signal and Wait then holds ten more seconds. If
                    // HandleSuccessMessage reports true at this point, the handler ends without
                    // filling the KYC form.
                    Loading();
                    Wait(10);
                    if (HandleSuccessMessage())
                        return;

                    string documentText;
                    HtmlDocument htmlDocument = webBrowser1.Document;
                    // The body's inner HTML is searched as plain text for the search2 id.
                    documentText = htmlDocument.Body.InnerHtml;

                    // The KYC choice is offered only when the page holds search2. The kycentryfrm
                    // value is set to NORMAL_KYC before the two clicks, so the normal KYC form is
                    // the one that loads.
                    if (documentText.IndexOf("search2") != -1)
                        {

                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");

                        Loading();
                        }

                    Wait(10);
                    // en-US is fixed so the month abbreviation does not follow the machine's
                    // culture.
                    CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                    DateTimeFormatInfo dateTimeInfo = DateTimeFormatInfo.GetInstance(culture);

                    // The deposit date text is read by fixed positions as dd/MM/yyyy. Characters
                    // 3-4 give the month, so 07 gives index 6 of the abbreviated names, Jul, and
                    // the dtoftaxdep field becomes day-Jul-year. A shorter text or a month outside
                    // 1-12 throws and ends in the catch.
                    int iMonth = Convert.ToInt32(txtDateofDeposit.Text.Substring(3, 2));
                    string strMon = dateTimeInfo.AbbreviatedMonthNames[iMonth - 1];


                    // A second HandleSuccessMessage check after the KYC branch can still end the
                    // handler before any field is written.
                    if (HandleSuccessMessage())
                        return;
                    // Fields are filled through InnerText, and amounts pass through
                    // c.TextToDecimal first. The second and third PAN and amount pairs are written
                    // even when their boxes are empty.
                    webBrowser1.Document.GetElementById("token").InnerText = txtPrn.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = txtBsrCode.Text;
                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit.Text.Substring(0, 2) + "-" + strMon + "-" + txtDateofDeposit.Text.Substring(6, 4);
                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno.Text;
                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt.Text);
                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan1.Text;
                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt1.Text);
                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan2.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt2.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan3.Text;
                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt3.Text);
                    // clickKYC submits the form. After the waits and a further message pump, the
                    // code goes on only when the document holds a redirect element; otherwise the
                    // handler ends with nothing recorded.
                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
                    Loading();
                    Wait(10);
                    Application.DoEvents();
                    if (webBrowser1.Document != null)
                        if (webBrowser1.Document.GetElementById("redirect") != null)
                            {
                            webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                            Loading();
                            Wait(10);
                            // Here the handler stops when HandleSuccessMessage returns false, the
                            // reverse of the two earlier checks.
                            if (!HandleSuccessMessage())
                                return;

                            // The ETDSWIZARD application keeps its request log in an XML file
                            // beside the executable, named after strTAN. Other applications record
                            // the request through c.procInsertInToTable with type 1.
                            if (AppName == "ETDSWIZARD")
                                {
                                // With no file yet, a DataSet with its own namespace and a
                                // ConsolidateRequest table of five columns is built, holding just
                                // the new row.
                                if (!File.Exists(Application.StartupPath + "\\" + strTAN + ".xml"))
                                    {
                                    DataSet dsTAN;
                                    DataTable dtTan;
                                    DataColumn dcReqType;
                                    DataColumn dcFormNo;
                                    DataColumn dcQuarter;
                                    DataColumn dcReqNo;
                                    DataColumn dcReqDate;

                                    dsTAN = new DataSet("dsTAN");
                                    dsTAN.Namespace = "ConsolidateRequestNameSpace";

                                    dtTan = new DataTable("ConsolidateRequest");
                                    dcReqType = new DataColumn("RequestType");
                                    dcFormNo = new DataColumn("FormNo");
                                    dcQuarter = new DataColumn("Quarter");
                                    dcReqNo = new DataColumn("RequestNo");
                                    dcReqDate = new DataColumn("RequestDt");

                                    dtTan.Columns.Add(dcReqType);
                                    dtTan.Columns.Add(dcFormNo);
                                    dtTan.Columns.Add(dcQuarter);
                                    dtTan.Columns.Add(dcReqNo);
                                    dtTan.Columns.Add(dcReqDate);

                                    dsTAN.Tables.Add(dtTan);

                                    DataRow DRow = dtTan.NewRow();

                                    DRow["RequestType"] = "1";
                                    DRow["FormNo"] = txtFormNo.Text;
                                    DRow["Quarter"] = txtQuarter.Text;
                                    DRow["RequestNo"] = strIDVal;
                                    // The request date is stored as day/month/year text, not as a
                                    // DateTime value.
                                    DRow["RequestDt"] = DateTime.Now.ToString("dd/MM/yyyy");
                                    dtTan.Rows.Add(DRow);

                                    dsTAN.AcceptChanges();
                                    dsTAN.WriteXml(Application.StartupPath + "\\" + strTAN + ".xml");
                                    }
                                else
                                    {
                                    // An existing file is loaded into a table, and earlier type 1
                                    // entries for the form and quarter are replaced by the new
                                    // one.
                                    using (DataTable dtTan = c.LoadingConfigFiles(Application.StartupPath + "\\" + strTAN + ".xml"))
                                        {
                                        // The form and quarter in this filter come from the
                                        // consolidated grid row at c.iRowIndex (cells 1 and 0),
                                        // while the new row takes them from the text boxes.
                                        // SqlText doubles quotes so the values stay inside the
                                        // filter's literals.
                                        DataRow[] dr = dtTan.Select("RequestType = '1' and FormNo = '" + SqlText(msflxConsolFile.Rows[c.iRowIndex].Cells[1].Value.ToString().Trim()) + "' and Quarter = '" + SqlText(msflxConsolFile.Rows[c.iRowIndex].Cells[0].Value.ToString().Trim()) + "'");

                                        for (int i = 0; i < dr.Length; i++)
                                            {
                                            dr[i].Delete();
                                            }
                                        // AcceptChanges drops the rows marked deleted, so the file
                                        // written below no longer holds them.
                                        dtTan.AcceptChanges();

                                        DataRow DRow = dtTan.NewRow();

                                        DRow["RequestType"] = "1";
                                        DRow["FormNo"] = txtFormNo.Text;
                                        DRow["Quarter"] = txtQuarter.Text;
                                        DRow["RequestNo"] = strIDVal;
                                        DRow["RequestDt"] = DateTime.Now.ToString("dd/MM/yyyy");
                                        dtTan.Rows.Add(DRow);

                                        dtTan.AcceptChanges();
                                        // Only the table is written here, whereas the new-file
                                        // path writes the whole DataSet with its namespace.
                                        dtTan.WriteXml(Application.StartupPath + "\\" + strTAN + ".xml");
                                        }
                                    }
                                }
                            else
                                c.procInsertInToTable(strOpConn, "1", txtFormNo.Text, txtQuarter.Text, strIDVal, "");
                            }
                    }
                else
                    Reset();
                }
            catch (Exception ex)
                {
                // Only the exception message is logged. The user sees nothing, and the browser
                // stays on whatever page it had reached.
                c.WriteLOG(ex.Message);
                }
            }

        /// <summary>
        /// Hides the Form 16A request frame without clearing its fields.
        /// </summary>
        private void cmdBack16a_Click(System.Object sender, System.EventArgs e)
            {
            fraReqForm16a.Visible = false;
            }

        /// <summary>
        /// Runs when a handler finds the session-expired text, and does nothing while blnViewClick
        /// is true. Otherwise it calls c.procTabLock with false for four tab pages, hides both
        /// request frames, navigates to the logout page, sets blnLogOut and asks the user to log in
        /// again.
        /// </summary>
        private void Reset()
            {
            if (!blnViewClick)
                {
                c.procTabLock(tabMain, "RequestConsolidatedTDSTCSStatement", false);
                c.procTabLock(tabMain, "fraForm16ARequest", false);
                c.procTabLock(tabMain, "tblJustrpt", false);
                c.procTabLock(tabMain, "tabDownload", false);
                fraReqCon.Visible = false;
                fraReqForm16a.Visible = false;
                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/logout.xhtml");
                blnLogOut = true;
                MessageBox.Show("Your current session has expired.Please login again.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnViewClick = false;
                }
            }

        /// <summary>
        /// Requests Form 16A files in the same sequence as the consolidated request, but through
        /// the bulk download page with one extra click. The request is always recorded through
        /// c.procInsertInToTable as type 2, with no XML branch.
        /// </summary>
        private void cmdConfirm16a_Click(System.Object sender, System.EventArgs e)
            {
            try
                {
                if (cmbChallnSrno16a.Text == "")
                    {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (!webBrowser1.DocumentText.Contains("your current session has expired"))
                    {
                    DocComplete = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/download16a.xhtml");
                    Loading();
                    webBrowser1.Document.GetElementById("bulkfinYr").SetAttribute("value", c.GetFYValue(txtFinYr16a.Text));
                    webBrowser1.Document.GetElementById("bulkquarter").SetAttribute("value", c.GetQTR(txtQuarter16a.Text));
                    webBrowser1.Document.GetElementById("bulkformType").SetAttribute("value", txtFormNo16a.Text);
                    webBrowser1.Document.GetElementById("bulkGo").InvokeMember("click");
                    Loading();
                    Wait(10);
                    // This element is found by a generated id, taken as it stands from the page.
                    // If the page does not carry that id, the call throws and the handler ends in
                    // the catch.
                    webBrowser1.Document.GetElementById("j_id1972728517_7cc7de5f").InvokeMember("click");

                    Loading();
                    Wait(10);
                    if (HandleSuccessMessage())
                        return;

                    string documentText;
                    HtmlDocument htmlDocument = webBrowser1.Document;
                    documentText = htmlDocument.Body.InnerHtml;

                    // Same KYC branch as the consolidated request: the NORMAL_KYC value is set
                    // before search2 and normalkyc are clicked.
                    if (documentText.IndexOf("search2") != -1)
                        {
                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
                        Loading();
                        }

                    Wait(10);
                    webBrowser1.Document.GetElementById("token").InnerText = txtPrn16a.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = txtBsrCode16a.Text;
                    CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                    DateTimeFormatInfo dateTimeInfo = DateTimeFormatInfo.GetInstance(culture);
                    // Same fixed-position date reading: characters 3-4 must be a month from 01 to
                    // 12, or the index throws into the catch.
                    int iMonth = Convert.ToInt32(txtDateofDeposit16a.Text.Substring(3, 2));
                    string strMon = dateTimeInfo.AbbreviatedMonthNames[iMonth - 1];

                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit16a.Text.Substring(0, 2) + "-" + strMon + "-" + txtDateofDeposit16a.Text.Substring(6, 4);
                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno16a.Text;
                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt16a.Text);
                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan116a.Text;
                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt116a.Text);
                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan216a.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt216a.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan316a.Text;
                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt316a.Text);
                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
                    Loading();
                    // Without a redirect element the handler returns quietly. IsElementExist
                    // replaces the null checks used in the consolidated handler.
                    if (!IsElementExist("redirect"))
                        return;

                    webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                    Loading();
                    // No Wait runs before this check, unlike in the other two handlers.
                    if (!HandleSuccessMessage())
                        return;


                    c.procInsertInToTable(strOpConn, "2", txtFormNo16a.Text, txtQuarter16a.Text, strIDVal, "");
                    }
                else
                    {
                    Reset();
                    }

                }
            catch (Exception ex)
                {
                c.WriteLOG(ex.Message);
                }
            }

        /// <summary>
        /// Shows the wait label and pumps messages until DocComplete becomes true, so it relies on
        /// other code raising that flag when a page finishes. Each pass also looks for an
        /// err_Summary element, whose presence with non-null text ends the wait as well.
        /// </summary>
        private void Loading()
            {
            lblPlsWait.Visible = true;

            while (DocComplete == false)
                {
                Application.DoEvents();
                // While the document or err_Summary element is absent, the lookup throws and the
                // empty catch keeps the loop spinning.
                try
                    {

                    if (webBrowser1.Document.GetElementById("err_Summary").InnerText != null)
                        {
                        if (webBrowser1.Document.GetElementById("err_Summary").InnerText.Trim() != "")
                            {
                            // Outside a login click, non-empty error text is shown and the browser
                            // is sent to the portal's start page. During login, the text only
                            // clears blnLoginSuccess.
                            if (!blnLoginClick)
                                {
                                MessageBox.Show(webBrowser1.Document.GetElementById("err_Summary").InnerText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/");
                                // This return skips the reset at the end, so DocComplete and the
                                // visible label keep their current values.
                                return;
                                }
                            else
                                blnLoginSuccess = false;
                            }
                        // An err_Summary element with empty text still ends the wait, so a loaded
                        // page holding that element counts as complete.
                        DocComplete = true;
                        }

                    }
                catch
                    {

                    }
                }
            // Clearing the flag on exit makes the next Loading call wait for a fresh signal.
            DocComplete = false;
            lblPlsWait.Visible = false;
            }

        /// <summary>
        /// Requests the justification report with the same steps as the consolidated request,
        /// starting from the justification download page. The request is recorded as type 3 through
        /// c.procInsertInToTable.
        /// </summary>
        private void btnSubmitJS_Click(System.Object sender, System.EventArgs e)
            {
            try
                {
                if (cmbChlnSRJS.Text == "")
                    {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                if (!webBrowser1.DocumentText.Contains("your current session has expired"))
                    {
                    DocComplete = false;

                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/justrepdwnld.xhtml");
                    Loading();

                    string s = "";

                    webBrowser1.Document.GetElementById("finYr").SetAttribute("value", c.GetFYValue(txtFYJS.Text));
                    webBrowser1.Document.GetElementById("qrtr").SetAttribute("value", c.GetQTR(txtQrtJS.Text));
                    webBrowser1.Document.GetElementById("frmType").SetAttribute("value", txtFrNoJS.Text);

                    webBrowser1.Document.GetElementById("download_justReport").InvokeMember("click");

                    Loading();
                    Wait(10);
                    if (HandleSuccessMessage())
                        return;

                    string documentText;
                    HtmlDocument htmlDocument = webBrowser1.Document;
                    documentText = htmlDocument.Body.InnerHtml;

                    // The KYC choice is handled as in the other requests, and only when search2 is
                    // on the page.
                    if (documentText.IndexOf("search2") != -1)
                        {
                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
                        Loading();
                        }

                    Wait(10);




                    if (HandleSuccessMessage())
                        return;


                    webBrowser1.Document.GetElementById("token").InnerText = txtPRNJS.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = txtBSRJS.Text;
                    CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                    DateTimeFormatInfo dateTimeInfo = DateTimeFormatInfo.GetInstance(culture);
                    // Characters 3-4 of the deposit date give the month index, so 12 gives index
                    // 11, Dec.
                    int iMonth = Convert.ToInt32(txtDepositDateJS.Text.Substring(3, 2));
                    string strMon = dateTimeInfo.AbbreviatedMonthNames[iMonth - 1];

                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDepositDateJS.Text.Substring(0, 2) + "-" + strMon + "-" + txtDepositDateJS.Text.Substring(6, 4);
                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChlnSRJS.Text;
                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtDepositAmtJS.Text);

                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan1JS.Text;
                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtAmt1JS.Text);
                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan2JS.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtAmt2JS.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan3JS.Text;
                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtAmt3JS.Text);
                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");

                    Loading();
                    // Without a redirect element after the KYC submit, the handler ends and
                    // nothing is recorded.
                    if (!IsElementExist("redirect"))
                        return;

                    webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                    Loading();
                    Wait(10);
                    if (!HandleSuccessMessage())
                        return;

                    c.procInsertInToTable(strOpConn, "3", txtFrNoJS.Text, txtQrtJS.Text, strIDVal, "");
                    }
                else
                    Reset();
                }
            catch (Exception ex)
                {
                c.WriteLOG(ex.Message);
                }
            }

        /// <summary>
        /// Opens the justification report panel for a grid row. It acts only on a click in column 4
        /// of a row whose cell 2 holds exactly 15 characters and whose cell 4 is not empty.
        /// </summary>
        private void msflxJustReport_CellClick(object sender, DataGridViewCellEventArgs e)
            {
            try
                {
                // Any exception here returns without opening the panel, such as a header click
                // with row index -1 or a null cell value.
                if (msflxJustReport.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                    {
                    return;
                    }
                else if (e.ColumnIndex == 4)
                    {
                    if (Convert.ToString(msflxJustReport.Rows[e.RowIndex].Cells[4].Value) != "")
                        {
                        }
                    else
                        {
                        return;
                        }
                    }
                else
                    return;
                }
            catch (Exception es)
                {
                return;
                }

            string strSql;
            // Earlier type 3 requests for this form (cell 1) and quarter (cell 0) are grouped into
            // one row per request number. Only the first row is shown, and answering No ends the
            // click.
            strSql = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='3' and FormNo='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' And Quarter='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";
            DataSet dsTmp = c.DsConn(ArrOpenConn[0], strSql);
            if (dsTmp.Tables[0].Rows.Count > 0)
                {
                if ((MessageBox.Show("The last request no was sent on " + dsTmp.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + dsTmp.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                    {
                    return;
                    }
                }

            pnlJS.Visible = true;
            // The challan query is chosen in steps: this default, then a saltds replacement, then
            // for any connection other than ACCESS a third query that overrides both. So AppName
            // only matters with ACCESS. The quarter test passes every challan when the grid
            // quarter is Y, because that quoted value is compared with 'Y'.
            strSql = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') and  formverification.tdscode= tran.tdscd and formverification.formno='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.Challan,tran.period )";

            if (AppName == "saltds")
                strSql = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo)";

            if (ArrOpenConn[0] != "ACCESS")
                {
                strSql = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[1].Value) + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";

                }

            // The combo and the detail boxes are cleared before refilling, so values from an
            // earlier row do not linger.
            cmbChlnSRJS.Text = "";
            c.procClear(txtBSRJS, txtDepositAmtJS, txtDepositDateJS, txtPan1JS, txtAmt1JS, txtPan2JS, txtAmt2JS, txtPan3JS, txtAmt3JS);
            c.proCmbChallanSrno(cmbChlnSRJS, strSql, "");

            // When the first query fills nothing, a second set of queries runs, chosen by the same
            // AppName and connection steps. These drop the form-number join and add a HAVING count
            // on the joined challan rows.
            if (cmbChlnSRJS.Items.Count == 0)
                {
                strSql = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";

                if (AppName == "saltds")
                    strSql = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo having count(Deduction.ChallanNo)<3)";

                if (ArrOpenConn[0] != "ACCESS")
                    {
                    strSql = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxJustReport.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)>=3)a";
                    }
                c.proCmbChallanSrno(cmbChlnSRJS, strSql, "");

                }
            // c.procSendDet is given the grid and the PRN, form, quarter and year boxes last,
            // after the combo has been filled.
            c.procSendDet(msflxJustReport, txtPRNJS, txtFrNoJS, txtQrtJS, txtFYJS);

            }

        /// <summary>
        /// Blocks for at least Seconds seconds while keeping the window responsive. It waits for
        /// ReadyState Complete, sleeps one second at a time with a message pump after each, then
        /// waits for Complete again. disableAll brackets the whole wait. Wait(10) sleeps ten times
        /// 1000 ms; zero or less skips the sleeps and only checks ReadyState.
        /// </summary>
        private void Wait(int Seconds)
            {
            lblPlsWait.Visible = true;
            disableAll(true);
            Application.DoEvents();

            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                Application.DoEvents();

                }
            for (int i = 0; i < Seconds; i++)
                {
                Thread.Sleep(1000);
                Application.DoEvents();
                }
            Application.DoEvents();
            // A navigation started during the sleeps is waited out here before the controls come
            // back.
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                {
                Application.DoEvents();
                }
            disableAll(false);
            lblPlsWait.Visible = false;
            Application.DoEvents();
            }
        /// <summary>
        /// Reads the portal's request list into dgvDownload. It reloads the browser, opens the
        /// download page, clicks search3, and parses the reqList table cell by cell.
        /// </summary>
        private void btnView_Click(System.Object sender, System.EventArgs e)
            {
            webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
            webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/filedownload.xhtml");
            DocComplete = false;

            Loading();

            Wait(10);
            webBrowser1.Document.GetElementById("search3").InvokeMember("click");
            Wait(10);
            string s = webBrowser1.Document.Body.InnerText.ToString();

            // Thirteen columns are added so each td of a row can be stored by position. The last
            // five hold cells that are dropped before binding.
            DataTable dtRequest = new DataTable();
            dtRequest.Columns.Add("Requisition Date");
            dtRequest.Columns.Add("Requisition No.");
            dtRequest.Columns.Add("Financial Year");
            dtRequest.Columns.Add("Quarter");
            dtRequest.Columns.Add("Form Type");
            dtRequest.Columns.Add("Download Type");
            dtRequest.Columns.Add("Download Status");
            dtRequest.Columns.Add("Remarks");
            dtRequest.Columns.Add("file");
            dtRequest.Columns.Add("disable_downld");
            dtRequest.Columns.Add("fin");
            dtRequest.Columns.Add("qtr");
            dtRequest.Columns.Add("list");
            // When the page has no reqList element, htmlElementData is null and the loop throws
            // out of this handler.
            HtmlElement htmlElementData = webBrowser1.Document.GetElementById("reqList");
            DataRow dr = null;
            foreach (HtmlElement r in htmlElementData.GetElementsByTagName("tr"))
                {
                // Each tr with non-null text becomes a row. A tr with no td cells, such as a
                // header of th cells, adds an empty row, and a tr with more than thirteen td cells
                // throws, since columns are indexed by position.
                if (r.InnerText != null)
                    {
                    dr = dtRequest.NewRow();

                    HtmlElementCollection cells = r.GetElementsByTagName("td");
                    for (int cellIndex = 0; cellIndex < cells.Count; cellIndex++)
                        {
                        dr[cellIndex] = cells[cellIndex].InnerText;
                        }
                    dtRequest.Rows.Add(dr);
                    }
                }
            dtRequest.AcceptChanges();
            // Removing the five trailing columns leaves the eight request columns that the grid
            // shows.
            dtRequest.Columns.Remove("file");
            dtRequest.Columns.Remove("disable_downld");
            dtRequest.Columns.Remove("fin");
            dtRequest.Columns.Remove("qtr");
            dtRequest.Columns.Remove("list");
            // Bound once its columns are final: Mono's DataGridView keeps the columns of a list that loses some.
            dgvDownload.DataSource = dtRequest;
            // The download button is shown only when the bound grid has at least one row.
            if (dgvDownload.Rows.Count > 0)
                {
                btnDownLoad.Visible = true;
                }
            else
                {
                btnDownLoad.Visible = false;
                }
            }

        /// <summary>
        /// When the page tries to open a new window, the main browser is sent to the download
        /// servlet with strDownLoadID in the query string. e.Cancel is not set here.
        /// </summary>
        private void webBrowser1_NewWindow(System.Object sender, System.ComponentModel.CancelEventArgs e)
            {
            Application.DoEvents();
            Application.DoEvents();
            webBrowser1.Navigate("https://www.tdscpc.gov.in/app/srv/DownloadServlet?reqNo=" + strDownLoadID);
            }
        /// <summary>
        /// Downloads the selected request. Cell 1, the requisition number, is kept in
        /// strDownLoadID, and only a trimmed Download Status of Available goes on to post reqNo to
        /// the download servlet.
        /// </summary>
        private void btndownload_Click(System.Object sender, System.EventArgs e)
            {
            strDownLoadID = dgvDownload.CurrentRow.Cells[1].Value.ToString();
            string strMsg = dgvDownload.CurrentRow.Cells["Download Status"].Value.ToString();
            if (strMsg.Trim() != "Available")
                {
                MessageBox.Show(strMsg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            else if (strDownLoadID.ToString() != "")
                {
                Application.DoEvents();
                // The header and the UTF-8 body make a form-encoded POST, so the number travels in
                // the body rather than the URL.
                String headerStr = "Content-Type: application/x-www-form-urlencoded" + System.Environment.NewLine;
                String postData = "reqNo=" + strDownLoadID;
                byte[] PostDataByte = System.Text.Encoding.UTF8.GetBytes(postData);
                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/srv/DownloadServlet", String.Empty, PostDataByte, headerStr);

                Loading();
                Wait(10);
                string DownLoadURL = "";

                // A reply containing success is taken as a link by cutting its first 13 and last 3
                // characters: a 50-character reply yields the 34 characters from index 13. Without
                // success, DownLoadURL stays empty and that empty string is navigated to.
                if (webBrowser1.Document.Body.InnerText.ToString().Contains("success"))
                    {
                    DownLoadURL = webBrowser1.Document.Body.InnerText.ToString().Substring(13, webBrowser1.Document.Body.InnerText.ToString().Length - 16);
                    }
                webBrowser1.Navigate(DownLoadURL);
                }
            else
                {
                MessageBox.Show("Please select the row to download!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        /// <summary>
        /// Hides the justification panel and leaves its filled boxes as they are.
        /// </summary>
        private void btnBackJS_Click(System.Object sender, System.EventArgs e)
            {
            pnlJS.Visible = false;
            }

        /// <summary>
        /// The detail boxes are filled from the selected challan and the quarter in cell 0 of the
        /// grid's current row. This relies on msflxJustReport still having that row selected.
        /// </summary>
        private void cmbChlnSRJS_SelectedIndexChanged(System.Object sender, System.EventArgs e)
            {
            c.procCmbInfoFill(cmbChlnSRJS, msflxJustReport.Rows[msflxJustReport.CurrentRow.Index].Cells[0].Value.ToString(), txtBSRJS, txtDepositAmtJS, txtDepositDateJS, txtPan1JS, txtAmt1JS, txtPan2JS, txtAmt2JS, txtPan3JS, txtAmt3JS);
            }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable filter
        /// literal, so ab'c becomes ab''c. A null value becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
            {
            return Convert.ToString(value).Replace("'", "''");
            }
        #endregion
        }
    }
