/*
 * Starts the main form and drives two request screens. On load it makes sure the JSON MIME entries
 * exist in the registry and parses a '~'-separated argument into connection, file and application
 * settings. It then trims and relabels the tab pages for the calling application and restores any
 * saved login. When the form is shown, the embedded browser opens the portal login page. Clicking
 * a grid row's action cell warns about earlier requests, opens a panel, and fills a challan combo;
 * picking a challan fills the BSR, amount, date and up to three PAN/amount pairs, from in-memory
 * tables for ETDSWIZARD or through helper calls otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region formevents
        /// <summary>
        /// Reads the launch argument, sets up tabs and combos, and refills saved credentials.
        /// Almost all of the work sits in one try, so any failure is shown as a single error box
        /// and the form still opens with whatever was already set.
        /// </summary>
        private void frmTRACES_Load(object sender, EventArgs e)
        {

            // The Shown handler is attached here rather than in the designer, so navigation and
            // image setup run only after the window is first displayed.
            this.Shown += new EventHandler(this.frmTRACES_Shown); 
            try
            {
                // Registry.GetValue returns null when the key itself is missing, so ToString
                // throws and the catch below still launches the .reg file, just without waiting.
                try
                {
                    // The "Not Exist" default comes back when the key exists but has no CLSID
                    // value; either content type lacking it triggers the import.
                    if (Registry.GetValue(@"HKEY_CLASSES_ROOT\MIME\Database\Content Type\application/json", "CLSID", "Not Exist").ToString() == "Not Exist" || Registry.GetValue(@"HKEY_CLASSES_ROOT\MIME\Database\Content Type\text/json", "CLSID", "Not Exist").ToString() == "Not Exist")
                    {

                        // Starting a .reg file hands it to its associated handler to merge; the
                        // wait is capped at 10000 ms so loading cannot hang on the import.
                        System.Diagnostics.Process.Start(Application.StartupPath + "/json.reg").WaitForExit(10000);
                    }
                }
                catch
                {
                    System.Diagnostics.Process.Start(Application.StartupPath + "/json.reg");
                }
               
                // Only the presence of the file matters; its contents are never read.
                if (File.Exists(Application.StartupPath + "\\txtIgnoreTransactions.txt"))
                {
                    BlnIgnoreTransactions = true;
                }
                else
                {
                    BlnIgnoreTransactions = false;
                }
                // These calls run before the argument is parsed, so they apply the same way for
                // every application name.
                c.procTabLock(tabMain, "RequestConsolidatedTDSTCSStatement", false);
                c.procTabLock(tabMain, "fraForm16ARequest", false);
                c.procTabLock(tabMain, "tblJustrpt", false);
                c.procTabLock(tabMain, "tabDownload", false);
                c.procTabLock(tabMain, "tblValidate197", false);
                c.procTabLock(tabMain, "tblPANVerify", false);
                // The array always holds the program path first, so this test always passes; index
                // 1 is the first real argument, and if none was passed the indexing throws and the
                // outer catch shows its message.
                if (Environment.GetCommandLineArgs().Length != 0)
                {
                    strOpConn = Environment.GetCommandLineArgs()[1].ToString();
                    // Fields used below: [0] database type, [2] Excel file name, [7] TAN, [8]
                    // application name, [9] company code. A string with fewer than ten parts makes
                    // the indexing throw into the outer catch.
                    ArrOpenConn = Environment.GetCommandLineArgs()[1].ToString().Split('~');
                    blnBulkVerification = false;
                    // Field [9] is read only for applications other than TdsPac and saltds, so
                    // their arguments may stop at field [8].
                    if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                    {
                        CoCd = ArrOpenConn[9];
                    }
                    ExcelFileNm = ArrOpenConn[2];
                    AppName = ArrOpenConn[8];
                    strTAN = ArrOpenConn[7];
                    lblTAN.Text = strTAN;
                    dbtype = ArrOpenConn[0];

                    // Three branches: table creation for ordinary callers, a reduced tab set plus
                    // the consolidated-file panel for ETDSWIZARD, and a PAN/197-only layout for
                    // DNF and DNF1.
                    if (AppName != "DNF" && AppName != "DNF1" && AppName != "ETDSWIZARD")
                    {
                        // Receives the whole unsplit argument, not just the database type.
                        c.procCreateTable(strOpConn);
                    }
                    else if (AppName == "ETDSWIZARD")
                    {
                        this.tabMain.TabPages.Remove(tblPANVerify);
                        this.tabMain.TabPages.Remove(tblValidate197);
                        this.tabMain.TabPages.Remove(fraForm16ARequest);
                        this.tabMain.TabPages.Remove(tblJustrpt);
                        this.pnletdConsoFile.Visible = true;

                    }
                    else
                    {
                        this.tabMain.TabPages.Remove(RequestConsolidatedTDSTCSStatement);
                        this.tabMain.TabPages.Remove(fraForm16ARequest);
                        this.tabMain.TabPages.Remove(tblJustrpt);
                        this.tabMain.TabPages.Remove(tabDownload);
                        this.tabMain.TabPages.Remove(tblReturnStatus);
                        // Inside this branch AppName is DNF or DNF1, so this test only removes
                        // tblValidate197 for DNF; DNF1 keeps it.
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "DNF1")
                        {
                            this.tabMain.TabPages.Remove(tblValidate197);
                        }
                    }
                    // The year, quarter and form lists are filled only when an argument was
                    // parsed, so a failure above leaves them empty.
                    cmbFinYear.Items.Add("2007-08");
                    cmbFinYear.Items.Add("2008-09");
                    cmbFinYear.Items.Add("2009-10");
                    cmbFinYear.Items.Add("2010-11");
                    cmbFinYear.Items.Add("2011-12");
                    cmbFinYear.Items.Add("2012-13");
                    cmbFinYear.Items.Add("2013-14");
                    cmbFinYear.Items.Add("2014-15");
                    cmbFinYear.Items.Add("2015-16");
                    cmbFinYear.Items.Add("2016-17");
                    cmbFinYear.Items.Add("2017-18");
                    cmbFinYear.Items.Add("2018-19");
                    cmbQtr.Items.Add("Q1");
                    cmbQtr.Items.Add("Q2");
                    cmbQtr.Items.Add("Q3");
                    cmbQtr.Items.Add("Q4");
                    cmbFormType.Items.Add("26Q");
                    cmbFormType.Items.Add("27Q");
                    cmbFormType.Items.Add("27EQ");
                    cmbFormType.Items.Add("24Q");
                    txtFile.Enabled = false;
                    btnOpen.Enabled = false;
                    btnDisplay.Enabled = false;
                    rdDeducteeCertificate.Checked = true;
                    // Lets pending paint and tab-removal messages be processed before the rest of
                    // the setup.
                    Application.DoEvents();
                    // ETDSWIZARD matches neither branch and leaves both grids and the frame title
                    // as designed.
                    if (AppName == "saltds")
                    {
                        mshflxForm16.Visible = true;
                        fraForm16ARequest.Text = "Download Form 16";
                        mshflxForm16a.Visible = false;
                    }
                    else if (AppName != "ETDSWIZARD")
                    {
                        mshflxForm16.Visible = false;
                        fraForm16ARequest.Text = "Download Form 16A";
                        mshflxForm16a.Visible = true;
                    }
                    // Runs after the earlier branching, so TdsPac and saltds lose these three
                    // pages on top of anything removed above.
                    if (ArrOpenConn[8] == "TdsPac" || ArrOpenConn[8] == "saltds")
                    {
                        this.tabMain.TabPages.Remove(tblValidate197);
                        this.tabMain.TabPages.Remove(tblPANVerify);
                        this.tabMain.TabPages.Remove(tblReturnStatus);
                    }
                    try
                    {
                        // The file name is the TAN plus ".sys", resolved against the working
                        // directory. Its decrypted text is split on commas: field 0 is the user ID
                        // and field 1 the password.
                        if (File.Exists(ArrOpenConn[7] + ".sys"))
                        {
                            // The box is ticked before decryption, so it stays ticked even if
                            // decrypting or splitting fails and the fields stay blank.
                            chkRemember.Checked = true;
                            string[] strdAuthentication = Crypto.DecryptStringAES(File.ReadAllText(ArrOpenConn[7] + ".sys"), "ENCRYPTION_KEY_PLACEHOLDER").Split(',');
                            txtUserID.Text = strdAuthentication[0].ToString();
                            txtPassword.Text = strdAuthentication[1].ToString();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message,"Information",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Refreshes the embedded browser, sends it to the portal login page, then runs the loading
        /// and image routines.
        /// </summary>
        private void frmTRACES_Shown(object sender, EventArgs e)
        {
            webBrowser1.Refresh();
            webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
                Loading();
                SetImage();


            Application.DoEvents();
        }

        private void cmdBack_Click(object sender, EventArgs e)
        {
            // Hides the consolidated-request panel again without clearing what was typed in it.
            fraReqCon.Visible = false; ;
        }       
        #endregion
        #region Request Consolidated TDS / TCS Statement
        /// <summary>
        /// Handles a click in the consolidated-statement grid. It warns about earlier requests for
        /// the same form and quarter, opens the request panel, fills the challan combo, then copies
        /// the row's details into the panel.
        /// </summary>
        private void msflxConsolFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Proceeds only when column 2 holds exactly 15 characters and column 4 of the
                // clicked cell has a value. Header clicks (row index -1) and null cells throw and
                // are silently ignored by the catch.
                if (msflxConsolFile.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                {
                    return;
                }
                if (e.ColumnIndex != 4 || msflxConsolFile.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            #region ETDSWIZARD
            // ETDSWIZARD keeps its history in an XML file named after the TAN and its challans in
            // in-memory tables; every other caller queries the database.
            if (AppName == "ETDSWIZARD")
            {
                if (File.Exists(Application.StartupPath + "\\" + strTAN + ".xml"))
                {
                    using (var dt = c.LoadingConfigFiles(Application.StartupPath + "\\" + strTAN + ".xml"))
                    {
                        dt.TableName = strTAN;
                        // Matches earlier requests of type "1" whose form number equals column 1
                        // and quarter equals column 0, comparing trimmed text.
                        var lastRequests = from p in dt.AsEnumerable()
                                  where p.Field<string>("RequestType").ToString().Trim() == "1" && p.Field<string>("FormNo").ToString().Trim() == msflxConsolFile.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() && p.Field<string>("Quarter").ToString().Trim() == msflxConsolFile.Rows[e.RowIndex].Cells[0].Value.ToString().Trim()
                                  select new
                                  {
                                      RequestDt = p.Field<string>("RequestDt"),
                                      RequestNo = p.Field<string>("RequestNo")
                                  };
                        if (lastRequests.Count() > 0)
                        {
                            // Each earlier matching request gets its own Yes/No prompt; answering
                            // No to any one stops before the panel opens.
                            foreach (var x in lastRequests)
                            {
                                if (System.Windows.Forms.MessageBox.Show("The last request no was sent on " + x.RequestDt.ToString() + " , request number " + x.RequestNo.ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                {
                                    return;
                                }
                            }


                        }
                    }
                }


                fraReqCon.Visible = true;
                cmbChallnSrno.Text = "";
                c.procClear(txtBsrCode, txtChallamt, txtDateofDeposit, txtPan1, txtDedAmt1, txtPan2, txtDedAmt2, txtPan3, txtDedAmt3);
                // Collects the distinct ChlnSrNo values of c.dtDD. The count filter is always true
                // for a group, so it only deduplicates.
                var result = (from dd in c.dtDD.AsEnumerable()
                              group dd by dd.Field<ushort>("ChlnSrNo") into grp
                              where grp.Count() > 0
                              select grp.Key).ToList();
              // Keeps the challan numbers of c.dtCD rows whose serial number occurs in c.dtDD, so
              // only challans with at least one such row are offered.
              var  res = from b in c.dtCD.AsEnumerable()
                         where result.Contains(b.Field<ushort>("ChlnSrNo"))
                         select new
                         {
                             ChlnNo = b.Field<string>("ChlnNo")
                         };

                cmbChallnSrno.Items.Clear();
                

                    foreach (var v in res)
                    {
                        cmbChallnSrno.Items.Add(v.ChlnNo.ToString());
                    }
                                            
                // Stores the clicked row index, so later steps on this row can find it after focus
                // moves to the panel.
                c.iRowIndex = e.RowIndex;
            }
            #endregion
            #region NOT-ETDSWIZARD
            else
            {
                string strQuery = "";

                // Grouping by RequestNo gives one row per request with its latest date; only the
                // first returned row is shown in the prompt.
                strQuery = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='1' and FormNo='" + msflxConsolFile.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' And Quarter='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' Group by RequestNo";
                DataSet DsChallanSelection = c.DsConn(ArrOpenConn[0], strQuery);
                if (DsChallanSelection.Tables[0].Rows.Count > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("The last request no was sent on " + DsChallanSelection.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + DsChallanSelection.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                fraReqCon.Visible = true;
                // The query is picked in order: the default tran/formverification form, replaced
                // for saltds, then replaced again for any database type other than ACCESS, so the
                // last rule wins. With quarter "Y" in column 0, the clause '"Y"'='Y' is true and
                // challans of every quarter qualify.
                strQuery = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') and formverification.tdscode= tran.tdscd and formverification.formno='" + msflxConsolFile.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' group by challan.Challan,tran.period )";
                if (AppName == "saltds") strQuery = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo)";
                // The derived table here carries the alias a, which SQL Server requires; the
                // ACCESS forms above omit it.
                if (ArrOpenConn[0] != "ACCESS") strQuery = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + msflxConsolFile.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";
                cmbChallnSrno.Text = "";
                c.procClear(txtBsrCode, txtChallamt, txtDateofDeposit, txtPan1, txtDedAmt1, txtPan2, txtDedAmt2, txtPan3, txtDedAmt3);
                c.proCmbChallanSrno(cmbChallnSrno, strQuery, "");
                // If no challan matched, the query is retried without the form-type join, keeping
                // only challans with fewer than three joined rows.
                if (cmbChallnSrno.Items.Count == 0)
                {
                    strQuery = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                    if (AppName == "saltds") strQuery = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo having count(Deduction.ChallanNo)<3)";
                    if (ArrOpenConn[0] != "ACCESS") strQuery = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + msflxConsolFile.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)<3)a";
                    c.proCmbChallanSrno(cmbChallnSrno, strQuery, "");
                }
            }
            #endregion
            c.procSendDet(msflxConsolFile, txtPrn, txtFormNo, txtQuarter, txtFinYr);
            if (AppName == "ETDSWIZARD")
            {
                // Turns the six-character year into display form, e.g. "201819" gives "2018" +
                // "-20" + "19" = "2018-2019"; a shorter value throws.
                txtFinYr.Text = c.strFinYear.Substring(0, 4) + "-20" + c.strFinYear.Substring(4, 2);
            }
        }
        /// <summary>
        /// Fills the challan fields for the chosen challan number. ETDSWIZARD reads c.dtCD and
        /// c.dtDD directly; other callers pass the grid row's quarter to the helper.
        /// </summary>
        private void cmbChallnSrno_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AppName == "ETDSWIZARD")
            {
                // If several c.dtCD rows share the chosen challan number, each is applied in turn
                // and the last one's values remain.
                var res1 = from cd in c.dtCD.AsEnumerable()
                           where cd.Field<string>("ChlnNo") == Convert.ToString(cmbChallnSrno.Text.ToString())
                           select new
                           {
                               ChlnSrNo = cd.Field<ushort>("ChlnSrNo"),
                               BSR = cd.Field<string>("Bsr"),
                               TotDedPaid = cd.Field<uint>("TotDedPaid"),
                               ChlnDT = cd.Field<string>("ChlnDT")
                           };
                foreach (var item in res1)
                {
                    txtBsrCode.Text = item.BSR.ToString();
                    txtChallamt.Text = item.TotDedPaid.ToString();
                    // Expects an eight-character date and splits it 2/2/4, e.g. "01022019" becomes
                    // "01/02/2019"; a shorter value throws.
                    txtDateofDeposit.Text = item.ChlnDT.ToString().Substring(0, 2) + "/" + item.ChlnDT.ToString().Substring(2, 2) + "/" + item.ChlnDT.ToString().Substring(4, 4);
                    // Detail rows must match both the challan serial number and its date. Distinct
                    // removes repeated PAN/amount pairs before they fill the slots.
                    var res2 = (from p in c.dtDD.AsEnumerable()
                                where (p.Field<ushort>("ChlnSrNo") == item.ChlnSrNo && p.Field<string>("ChlnDT") == item.ChlnDT)
                                select new
                                {
                                    pan = p.Field<string>("PAN"),
                                    totalTds = p.Field<double>("Tds")
                                }).Distinct().ToList();
                                // The counter restarts for each challan row, so the slots are
                                // always filled from the first one.
                                int j = 1;
                    foreach (var s in res2)
                    {
                        if (j == 1)
                        {
                            txtPan1.Text = s.pan;
                            txtDedAmt1.Text = s.totalTds.ToString();
                        }
                        if (j == 2)
                        {
                            txtPan2.Text = s.pan;
                            txtDedAmt2.Text = s.totalTds.ToString();
                        }
                        if (j == 3)
                        {
                            txtPan3.Text = s.pan;
                            txtDedAmt3.Text = s.totalTds.ToString();
                            // Leaving after the third pair also ends the outer loop, so any
                            // further pairs or challan rows are skipped. With fewer than three
                            // pairs the unused slots are not touched here.
                            return;
                        }
                        j++;
                    }
                }
            }
            else
            {
                // Column 0 of the current grid row is the quarter; no current row makes this
                // throw.
                c.procCmbInfoFill(cmbChallnSrno, msflxConsolFile.Rows[msflxConsolFile.CurrentRow.Index].Cells[0].Value.ToString(), txtBsrCode, txtChallamt, txtDateofDeposit, txtPan1, txtDedAmt1, txtPan2, txtDedAmt2, txtPan3, txtDedAmt3);
            }
        }
        #endregion
        #region 'Request Form16A'
        /// <summary>
        /// Works like the consolidated-statement click, but uses request type '2' and fills the
        /// Form 16A panel and its own controls.
        /// </summary>
        private void mshflxForm16a_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same guard as the consolidated grid: a 15-character column 2, a click on column
                // 4, and a non-empty value there. Convert.ToString turns a null cell into ""
                // instead of throwing.
                if (mshflxForm16a.Rows[e.RowIndex].Cells[2].Value.ToString().Length != 15)
                {
                    return;
                }
                if (e.ColumnIndex != 4 || Convert.ToString(mshflxForm16a.Rows[e.RowIndex].Cells[4].Value) == "")
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
            string strQuery = "";

            // Looks up earlier Form 16A requests for this form and quarter; the first row returned
            // supplies the date and number in the prompt.
            strQuery = "select max(RequestDt) as RequestDt1,RequestNo from RequestDetail Where RequestType='2' and FormNo='" + mshflxForm16a.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' And Quarter='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' Group by RequestNo";
            DataSet DsChallanSelection = c.DsConn(ArrOpenConn[0], strQuery);
            if (DsChallanSelection.Tables[0].Rows.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show("The last request no was sent on " + DsChallanSelection.Tables[0].Rows[0]["RequestDt1"].ToString() + " , request number " + DsChallanSelection.Tables[0].Rows[0]["RequestNo"].ToString() + ". Do you want to continue ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            fraReqForm16a.Visible = true;
            // The override order matches the consolidated screen: default, then saltds, then any
            // database type other than ACCESS, which wins.
            strQuery = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran,formverification where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') and  formverification.tdscode= tran.tdscd and formverification.formno='" + mshflxForm16a.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' group by challan.Challan,tran.period )";
            if (AppName == "saltds") strQuery = "select ChallanSrNo from (select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan From challan,Deduction  where challan.ChallanNo=Deduction.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.ScrollNo,Deduction.ChallanNo )";
            if (ArrOpenConn[0] != "ACCESS") strQuery = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions,tdscode  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y')  and tdscode.tdscode= Transactions.tdscode and tdscode.eformno='" + mshflxForm16a.Rows[e.RowIndex].Cells[1].Value?.ToString() + "' group by challan.BankChlnNo,Transactions.ChallanNo )a";
            cmbChallnSrno16a.Text = "";
            c.procClear(txtBsrCode16a, txtChallamt16a, txtDateofDeposit16a, txtPan116a, txtDedAmt116a, txtPan216a, txtDedAmt216a, txtPan316a, txtDedAmt316a);
            c.proCmbChallanSrno(cmbChallnSrno16a, strQuery, "");
            // Fallback when nothing matched: challans with fewer than three joined rows, without
            // the form-type restriction.
            if (cmbChallnSrno16a.Items.Count == 0)
            {
                strQuery = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                // For saltds this fallback query is the same tran-based text as the default just
                // above.
                if (AppName == "saltds") strQuery = "select ChallanSrNo from (select distinct challan.Challan as ChallanSrNo,(tran.period) as challan From challan,tran where challan.period=tran.period and challan.period is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.Challan,tran.period having count(tran.period)<3)";
                if (ArrOpenConn[0] != "ACCESS") strQuery = "select ChallanSrNo from (select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan From challan,Transactions  where challan.ChallanNo=Transactions.ChallanNo and challan.ChallanNo is not null and (challan.Quarter ='" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' or '" + mshflxForm16a.Rows[e.RowIndex].Cells[0].Value?.ToString() + "' ='Y') group by challan.BankChlnNo,Transactions.ChallanNo having count(Transactions.ChallanNo)<3)a";
                c.proCmbChallanSrno(cmbChallnSrno16a, strQuery, "");
            }
            c.procSendDet(mshflxForm16a, txtPrn16a, txtFormNo16a, txtQuarter16a, txtFinYr16a);
        }
        private void cmbChallnSrno16a_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the Form 16A challan fields through the helper, keyed by the quarter in column
            // 0 of the grid's current row.
            c.procCmbInfoFill(cmbChallnSrno16a, mshflxForm16a.Rows[mshflxForm16a.CurrentRow.Index].Cells[0].Value.ToString(), txtBsrCode16a, txtChallamt16a, txtDateofDeposit16a, txtPan116a, txtDedAmt116a, txtPan216a, txtDedAmt216a, txtPan316a, txtDedAmt316a);
        }
        #endregion

    }
}
