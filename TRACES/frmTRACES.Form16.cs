/*
 * Handles the browser-driven Form 16 request, the captcha refresh, the single-row certificate
 * check, PAN verification and the state of the download button. cmdConfirm16_Click fills the
 * download16 page's KYC fields from the challan and deductee boxes. It relies on
 * HandleSuccessMessage, which reads the page text after a submit, stores the request number in
 * strIDVal and reports whether a known message was shown. Clicking a Form 16 row loads the challan
 * choices, and cmbChallnSrno16 then spreads the chosen challan into the text boxes. Grid column
 * indexes and connection-string fields split on '~' are shared with the certificate code.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace TRACES
{
    public partial class frmTRACES : System.Windows.Forms.Form 
    {
        /// <summary>
        /// Any exception, such as a missing Document, counts as the element being absent.
        /// </summary>
        private bool IsElementExist(string strElementID)
        {
            try
            {
                dynamic element1 = this.webBrowser1.Document.GetElementById(strElementID);
                if ((element1 != null)) { return true; } return false;
            }
            catch
            {
                return false; 
            }
        }

        /// <summary>
        /// b is inverted before use, so disableAll(true) passes false to procTabLock for the four
        /// named pages. For the three listed app names nothing happens.
        /// </summary>
        private void disableAll(bool b)
        {
            b = !b;
            if (AppName != "DNF" && AppName != "DNF1" && AppName != "ETDSWIZARD")
            {
                c.procTabLock(tabMain, "RequestConsolidatedTDSTCSStatement", b);
                c.procTabLock(tabMain, "fraForm16ARequest", b);
                c.procTabLock(tabMain, "tblJustrpt", b);
                c.procTabLock(tabMain, "tabDownload", b);
            }
        }

        private void dgvDownload_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The button is enabled only when the row's "Download Status" is exactly
                // "Available". A null cell or a header click (row −1) throws here and is
                // swallowed, which leaves the button as it was.
                if (dgvDownload.Rows[e.RowIndex].Cells["Download Status"].Value.ToString() != "Available")
                    this.btnDownLoad.Enabled = false;
                else
                    this.btnDownLoad.Enabled = true;
            }
            catch
            { }
        }

        private void dgvDownload_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        
        private void dgvDownload_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Convert.ToString turns a null status into "", so a null status disables the button
            // instead of throwing.
            if (Convert.ToString(dgvDownload.Rows[e.RowIndex].Cells["Download Status"].Value) != "Available")
                this.btnDownLoad.Enabled = false;
            else
                this.btnDownLoad.Enabled = true;
        }

        private void dgvDownload_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (Convert.ToString(dgvDownload.Rows[e.RowIndex].Cells["Download Status"].Value) != "Available")
                this.btnDownLoad.Enabled = false;
            else
                this.btnDownLoad.Enabled = true;
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            SetImage();
        }
        /// <summary>
        /// Opens the download page, picks the financial year, goes on to the request step, fills
        /// the KYC challan form and submits it. The method returns early when HandleSuccessMessage
        /// reports a message after the request step, or when the redirect element is missing. Only
        /// a message recognised after the redirect records the request with strIDVal. Any
        /// exception, such as a null element, is logged and the flow stops at that point.
        /// </summary>
        private void cmdConfirm16_Click(object sender, EventArgs e)
        {
            try
            {

                if (this.cmbChallnSrno16.Text == "")
                {
                    MessageBox.Show("Challan Srno cannot be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // An expired session skips the whole flow and calls Reset.
                if (!this.webBrowser1.DocumentText.Contains("your current session has expired"))
                {

                    DocComplete = false;

                    this.webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/download16.xhtml");
                    Loading();
                    webBrowser1.Document.GetElementById("bulkfinYr").SetAttribute("value", c.GetFYValue(this.txtFinYr16.Text));
                    webBrowser1.Document.GetElementById("bulkGo").InvokeMember("click");
                    Loading();
                    Wait(10);
                    // Clicks an element found by its generated id; if the page does not have it,
                    // the null throws into the catch.
                    webBrowser1.Document.GetElementById("j_id1972728517_7cc7de5f").InvokeMember("click");
                    Loading();
                    Wait(10);
                    // A recognised message here, such as an already-pending request, ends the flow
                    // without recording anything.
                    if (this.HandleSuccessMessage()) return;
                    string stUID="";
                    HtmlDocument doc = webBrowser1.Document;
                    stUID = doc.Body.InnerHtml;
                    // When the page offers search2, the normal KYC path is selected before the
                    // fields are filled.
                    if (stUID.IndexOf("search2") !=-1)
                    {
                        webBrowser1.Document.GetElementById("kycentryfrm").SetAttribute("value", "NORMAL_KYC");
                        webBrowser1.Document.GetElementById("search2").InvokeMember("click");
                        webBrowser1.Document.GetElementById("normalkyc").InvokeMember("click");
                        Loading();
                    }
                    
                    Wait(10);
                    webBrowser1.Document.GetElementById("token").InnerText = this.txtPrn16.Text;
                    webBrowser1.Document.GetElementById("bsr").InnerText = this.txtBsrCode16.Text;
                    var specificCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    var DateTimeFormat = System.Globalization.DateTimeFormatInfo.GetInstance(specificCulture);

                    // The deposit date box is read by position as dd?MM?yyyy. For example, month
                    // digits 05 pick index 4 of the en-US abbreviations, "May", giving
                    // dd-May-yyyy. Shorter text makes Substring throw.
                    int mm = Convert.ToInt32(txtDateofDeposit16.Text.Substring(3, 2));
                    string txtDateofDeposit16Month = DateTimeFormat.AbbreviatedMonthNames[mm - 1];
                    webBrowser1.Document.GetElementById("dtoftaxdep").InnerText = txtDateofDeposit16.Text.Substring(0, 2) + "-" + txtDateofDeposit16Month + "-" + txtDateofDeposit16.Text.Substring(6, 4);

                    webBrowser1.Document.GetElementById("csn").InnerText = cmbChallnSrno16.Text;

                    webBrowser1.Document.GetElementById("chlnamt").InnerText = c.TextToDecimal(txtChallamt16.Text);

                    webBrowser1.Document.GetElementById("pan1").InnerText = txtPan116.Text;

                    webBrowser1.Document.GetElementById("amt1").InnerText = c.TextToDecimal(txtDedAmt116.Text);

                    webBrowser1.Document.GetElementById("pan2").InnerText = txtPan216.Text;
                    webBrowser1.Document.GetElementById("amt2").InnerText = c.TextToDecimal(txtDedAmt216.Text);
                    webBrowser1.Document.GetElementById("pan3").InnerText = txtPan316.Text;

                    webBrowser1.Document.GetElementById("amt3").InnerText = c.TextToDecimal(txtDedAmt316.Text);


                    webBrowser1.Document.GetElementById("clickKYC").InvokeMember("click");
                    Loading();

                    // Without a redirect element the submit did not reach the result page, so
                    // nothing is recorded.
                    if (!IsElementExist("redirect")) return;
                    webBrowser1.Document.GetElementById("redirect").InvokeMember("click");
                    Loading();
                    if (!HandleSuccessMessage())
                        return;
                    // Records the request with type "4"; mshflxForm16_CellClick queries
                    // RequestType='4' to warn about an earlier request.
                    c.procInsertInToTable(strOpConn, "4", "24Q", "Q4", strIDVal, "");
            }
            else
                {
                    Reset();
                }
          }
            catch (Exception ex) { c.WriteLOG(ex.Message); }
        }

        private void cmdBack16_Click(object sender, EventArgs e)
        {
              fraReqForm16.Visible = false;

        }

        private void cmbChallnSrno16_SelectedIndexChanged(object sender, EventArgs e)
        {
            c.procCmbInfoFill(this.cmbChallnSrno16, this.mshflxForm16.Rows[mshflxForm16.CurrentRow.Index].Cells[0].Value.ToString(),this.txtBsrCode16, this.txtChallamt16, this.txtDateofDeposit16, this.txtPan116,this.txtDedAmt116, this.txtPan216, this.txtDedAmt216, this.txtPan316, this.txtDedAmt316);
        }

        /// <summary>
        /// Acts only on a click in column 4 that has a value, on a row whose column 2 is 15
        /// characters long. Any exception, such as a header click with row −1, returns quietly. It
        /// then warns about a type-4 request already made for the same form (column 1) and quarter
        /// (column 0), shows the request frame, and fills the challan list.
        /// </summary>
        private void mshflxForm16_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (mshflxForm16.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                { 
                    return; 
                }
                if (e.ColumnIndex != 4 || Convert.ToString(mshflxForm16.Rows[e.RowIndex].Cells[4].Value)=="")
                {
                    return;
                }
            }
            catch (Exception ex) { return; }

                    string strsql ;
                // Rows come grouped by RequestNo and only the first is shown; with no ORDER BY,
                // the database decides which one is first.
                strsql ="select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='4' and FormNo='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[1].Value) + "' And Quarter='" + SqlText(mshflxForm16.Rows[e.RowIndex].Cells[0].Value) + "' Group by RequestNo";
                    DataSet dt1 = c.DsConn(ArrOpenConn[0], strsql);
                if (dt1.Tables[0].Rows.Count > 0)
                {
                    if (MessageBox.Show("The last request no was sent on " + dt1.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + dt1.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    
                 }
                    fraReqForm16.Visible = true;
                strsql = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null   and (challan.Quarter ='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period )";
                // Each later assignment overrides the one before. Every non-ACCESS connection uses
                // the Transactions query whatever AppName is, so the "saltds" query applies only
                // on ACCESS.
                if (AppName == "saltds") strsql = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo )";
                if (ArrOpenConn[0] != "ACCESS") strsql = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(msflxConsolFile.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo )a";
            cmbChallnSrno16.Text = "";
            c.procClear(txtBsrCode16, txtChallamt16, txtDateofDeposit16, txtPan116, txtDedAmt116, txtPan216, txtDedAmt216, txtPan316, txtDedAmt316);
            c.proCmbChallanSrno(cmbChallnSrno16, strsql, "");
            if (cmbChallnSrno16.Items.Count < 0)
            {
                strsql = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                if (AppName == "saltds") strsql = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                if (ArrOpenConn[0] != "ACCESS") strsql = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' or '" + SqlText(mshflxForm16a.Rows[e.RowIndex].Cells[0].Value) + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)<3)a";
                c.proCmbChallanSrno(cmbChallnSrno16, strsql, "");
            }

            // Fills txtPrn16 and txtFinYr16 from the selected grid row; the two new TextBoxes only
            // take the slots the call requires.
            c.procSendDet(this.mshflxForm16, this.txtPrn16, new TextBox(), new TextBox(), this.txtFinYr16);

        }

        /// <summary>
        /// Disables login and refresh while the captcha browser reloads, then enables them again
        /// straight away. Navigate is asynchronous, so the image may still be loading when the
        /// buttons come back.
        /// </summary>
        private void SetImage()
        {
            btnLogin.Enabled = false;
            btnRefresh.Enabled = false;

            lblPlsWait.Visible = true;
            wbCaptcha.Refresh(WebBrowserRefreshOption.Completely);
            wbCaptcha.Navigate("https://www.tdscpc.gov.in/app/srv/GetCaptchaImg");
            Application.DoEvents();
            wbCaptcha.Refresh(WebBrowserRefreshOption.Completely);

   

            btnLogin.Enabled = true;
            btnRefresh.Enabled = true;
            lblPlsWait.Visible = false;

            Application.DoEvents();
        }
        private void wbCaptcha_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        { 
            // Only marks the captcha browser's document as loaded; SetImage does not wait on this
            // flag.
            DocComplete1 = true;
        }
        void ChkInternetConn()
        {
        }
        /// <summary>
        /// Checks the page text against six known messages in order, and the first match wins. Each
        /// prefix must match the site text exactly, including its runs of spaces, because Contains
        /// is case-sensitive. For a message that carries a request number, the method finds the
        /// lower-cased prefix in the lower-cased text and stores its end in lngVal. It then takes
        /// the next 8 characters as strIDVal. Returns true for any recognised message, including
        /// the bulk-PAN one, which sets no number.
        /// </summary>
        bool HandleSuccessMessage()
        {
                if (webBrowser1.DocumentText.ToString().Contains("Request for   NSDL Conso File has already been submitted"))            
                {

                    string strTemp = "Request for   NSDL Conso File has already been submitted for the selected input criteria. Request Number is  ".ToLower();
                    // Example: if the 8 characters after the prefix are "1234567." the dot is
                    // removed, giving "1234567". Text ending fewer than 8 characters after the
                    // prefix makes Substring throw.
                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8).Replace(".", "");
                    MessageBox.Show("Request for NSDL Conso File has already been submitted for the selected input criteria. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;

                }
                else if (webBrowser1.DocumentText.ToString().Contains("Request for    NSDL Conso File has been submitted. Request Number is  "))
                {

                    string strTemp = "Request for    NSDL Conso File has been submitted. Request Number is  ".ToLower();
                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8).Replace(".", "");
                    MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;

                }
                else if (webBrowser1.DocumentText.Contains("Request for bulk PANs has already been submitted"))
                {
                    MessageBox.Show("Request for bulk PANs has already been submitted. New request can be submitted only after the existing request is processed. Request for individual PANs can be submitted if there is no pending request for the same.", "TRACES", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                else if (webBrowser1.DocumentText.Contains("Request for    Form 16A has been submitted. Request Number is  "))
                {
                    string strTemp = "Request for    Form 16A has been submitted. Request Number is  ".ToLower();
                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    // No dot removal in the two Form 16/16A cases, so a trailing dot stays in
                    // strIDVal.
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8);
                    MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ".The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;

                }
                else if (webBrowser1.DocumentText.Contains("Request for    Form 16 has been submitted. Request Number is  "))
                {

                    string strTemp = "Request for    Form 16 has been submitted. Request Number is  ".ToLower();
                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8);
                    MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ".The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                else if (webBrowser1.DocumentText.ToString().Contains("Request for   Justification Report has already been submitted"))
                {
                    string strTemp = "Request for   Justification Report has already been submitted for the selected input criteria. Request Number is  ".ToLower();

                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8).Replace(".", "");
                    MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;

                }
                else if (webBrowser1.DocumentText.ToString().Contains("Request for    Justification Report has been submitted. Request Number is  "))
                {
                    string strTemp = "Request for    Justification Report has been submitted. Request Number is  ".ToLower();
                    lngVal = webBrowser1.DocumentText.ToLower().IndexOf(strTemp) + strTemp.Length;
                    strIDVal = webBrowser1.DocumentText.Substring(lngVal, 8).Replace(".", "");
                    MessageBox.Show("Your request has been submitted. Request Number is " + strIDVal + ". The file will be available in 'Downloads' section.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                else return false;
        }

        /// <summary>
        /// Single-row form of the bulk loop, started by a click in column 4. It clears the row,
        /// submits the PAN and year, and waits for the result table. On error text or a fourth
        /// failed retry it ends through EndCertificateVerification. After filling the row it runs
        /// ValidateCertificate only for a non-ACCESS connection whose ninth '~' field is TDSPACSQL,
        /// outside the Excel mode, and not for app name DNF1.
        /// </summary>
        private void dtGridCertificate_CellClick(object sender, DataGridViewCellEventArgs e)
        
        {
            if (e.ColumnIndex == 4)
            {
                btnBulkVerification.Enabled = false;
                btnValidate.Enabled = false;
                blnBulkVerification = false;
                lblPlsWait.Visible = true;
                dtGridCertificate[6, e.RowIndex].Value = "";
                // Columns 7–17 are cleared only when the grid has them, which keeps a narrower
                // grid from throwing here.
                if (dtGridCertificate.Columns.Count > 7)
                {
                    dtGridCertificate[7, e.RowIndex].Value = "";
                    dtGridCertificate[8, e.RowIndex].Value = "";
                    dtGridCertificate[9, e.RowIndex].Value = "";
                    dtGridCertificate[10, e.RowIndex].Value = "";
                    dtGridCertificate[11, e.RowIndex].Value = "";
                    dtGridCertificate[12, e.RowIndex].Value = "";
                    dtGridCertificate[13, e.RowIndex].Value = "";
                    dtGridCertificate[14, e.RowIndex].Value = "0";
                    dtGridCertificate[15, e.RowIndex].Value = "0";
                    dtGridCertificate[16, e.RowIndex].Value = "0";
                    dtGridCertificate[17, e.RowIndex].Value = "0";

                }
                DocComplete = false;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                webBrowser1.Refresh();

                webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/197certiverfication.xhtml");
                Loading();
                lblPlsWait.Visible = true;
                Application.DoEvents();
                webBrowser1.Document.GetElementById("deducteePan").SetAttribute("value", dtGridCertificate.Rows[e.RowIndex].Cells[3].Value.ToString());
                webBrowser1.Document.GetElementById("financialYear").SetAttribute("value", c.GetFYValue(dtGridCertificate.Rows[e.RowIndex].Cells[5].Value.ToString()));
                webBrowser1.Document.GetElementById("clickGo").InvokeMember("click");

                Wait(10);
                Application.DoEvents();
                lblPlsWait.Visible = true;
                Application.DoEvents();

                // Unlike the bulk loop, text found in err_Summary or message ends the click at
                // once and the row is not parsed.
                while (!DocComplete)
                {

                    lblPlsWait.Visible = true;
                    try
                    {
                        if (webBrowser1.Document.GetElementById("err_Summary") != null)
                        {
                            if (webBrowser1.Document.GetElementById("err_Summary").InnerText != null)
                            {
                                dtGridCertificate[6, e.RowIndex].Value = webBrowser1.Document.GetElementById("err_Summary").InnerText.ToString();
                                System.Windows.Forms.Cursor.Current = Cursors.Default;
                                EndCertificateVerification();
                                return;
                            }

                            if (webBrowser1.Document.GetElementById("message") != null && webBrowser1.Document.GetElementById("message").InnerText != null)
                            {
                                dtGridCertificate[6, e.RowIndex].Value = webBrowser1.Document.GetElementById("message").InnerText.ToString();
                                System.Windows.Forms.Cursor.Current = Cursors.Default;
                                EndCertificateVerification();
                                return;
                            }
                            System.Threading.Thread.Sleep(10000);
                            DocComplete = true;
                        }
                    }
                    catch { }
                }

                while (!(webBrowser1.ReadyState == WebBrowserReadyState.Complete))
                {

                    Application.DoEvents();
                }
                int loopCount = 0;

                lblPlsWait.Visible = true;
                lblPlsWait.BringToFront();
                while (webBrowser1.Document.GetElementById("certiVerifyTab") == null || webBrowser1.Document.GetElementById("certiVerifyTab").InnerText == null)
                {
                    if (loopCount < 4)
                    {
                        Wait(10);
                        loopCount = loopCount + 1;
                    }
                    else
                    {
                        dtGridCertificate[6, e.RowIndex].Value = "Connection Fail !";
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        EndCertificateVerification();
                        return;
                    }
                }

                Application.DoEvents();
                // An empty column 6 means the site showed no error text, so the row is marked
                // found before the table is copied; ValidateCertificate may replace this text.
                if ((dtGridCertificate[6, e.RowIndex].Value.ToString() == "") && (loopCount < 4))
                {
                    dtGridCertificate[6, e.RowIndex].Value = "Certificate Found";
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

                DataSet DSHTML = ConvertHTMLTablesToDataSet(webBrowser1.Document.GetElementById("certiVerifyTab").OuterHtml.ToString(), "certiVerifyTab_");

                DataTable tGridCertificate = DSHTML.Tables[0].Copy();

                FillTracesValueInGridCertificateNumber(tGridCertificate, e.RowIndex, dtGridCertificate[2, e.RowIndex].Value.ToString(), dtGridCertificate[0, e.RowIndex].Value.ToString(), dtGridCertificate[1, e.RowIndex].Value.ToString());
                // Fields of strOpConn split on '~': index 0 is compared with "ACCESS" and index 8
                // with the SQL connection literal.
                string [] ArrOpenConn1 = strOpConn.Split('~');
                if (ArrOpenConn1[0] != "ACCESS")
                {
                    if (ArrOpenConn1[8].ToUpper().Trim() == "TDSPACSQL")
                    {
                        if (!this.rdBasedOnExcel.Checked && AppName !="DNF1")
                        {
                            ValidateCertificate(e.RowIndex);
                        }
                    }
                }

                lblPlsWait.Visible = false;
                btnBulkVerification.Enabled = true;
                btnValidate.Enabled = !rdBasedOnExcel.Checked;
            }
        }
        /// <summary>
        /// For the two DNF app names, rows are checked only if &lt;strTAN&gt;_PanVerification.txt
        /// exists in the startup folder, after c.UpdateDeducteeRecordData has read it. Otherwise
        /// the table and connection are prepared through OpenPanVerifyTable. Each row except the
        /// last is passed with its column 3 value and the connection kind. PanVerification(true, 0)
        /// runs in every case.
        /// </summary>
        private void btnVerify_Click(object sender, EventArgs e)
        {
            btnVerify.Enabled = false;
            string strFileName = strTAN.ToString() + "_PanVerification.txt";
            // This local array hides the form's ArrOpenConn for the rest of the method.
            string[] ArrOpenConn = strOpConn.Split('~');
            if (AppName == "DNF" || AppName == "DNF1")
            {
                if (File.Exists(Application.StartupPath + "/" + strFileName))
                {
                    c.UpdateDeducteeRecordData(Application.StartupPath + "/" + strFileName);
                    for (int i = 0; i < dtGridPanVerify.Rows.Count - 1; i++)
                    {
                        c.procCheckPANVal(dtGridPanVerify, i, dtGridPanVerify.Rows[i].Cells[3].Value.ToString(), ArrOpenConn[0].ToString(),AppName);
                    }
                }
            }
            else if (AppName != "DNF" && AppName != "DNF1")
            {
                OpenPanVerifyTable(ArrOpenConn);
                for (int i = 0; i < dtGridPanVerify.Rows.Count - 1; i++)
                {
                    c.procCheckPANVal(dtGridPanVerify, i, dtGridPanVerify.Rows[i].Cells[3].Value.ToString(), ArrOpenConn[0].ToString(),AppName);
                }
            }
            PanVerification(true, 0);
            btnVerify.Enabled = true;
        }

        /// <summary>
        /// PanVerification keeps an active PAN in PANVerificationDetail on an open connection: the table is
        /// created if need be and the connection opened.
        /// </summary>
        private void OpenPanVerifyTable(string[] ArrOpenConn)
        {
            // Both branches create the table through procCreatePanVerifyTable before opening. A
            // failing Open, such as on a connection that is already open, is swallowed, so the
            // method never throws from Open.
            c.OpenConn(ArrOpenConn[0], ArrOpenConn[1], ArrOpenConn[2], ArrOpenConn[3], ArrOpenConn[4], ArrOpenConn[5]);
            if (ArrOpenConn[0] == "ACCESS")
            {
                c.procCreatePanVerifyTable(strOpConn);
                try
                {
                    c.ConAccess.Open();
                }
                catch (Exception ex)
                { }
            }
            else
            { 
                c.procCreatePanVerifyTable(strOpConn);
                try
                {
                    c.conSQL.Open();
                }
                catch (Exception ex)
                { }
            }
        }
    }   //end class
} // end name space
