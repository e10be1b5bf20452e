/*
 * Declares the main portal form: its designer controls, session flags and the login/logout handler
 * that drives webBrowser1. Login writes the user ID, password, TAN and captcha into the page's
 * fields and clicks login. It then pumps messages until an error summary or a completed document
 * appears. Based on AppName and ArrOpenConn[8], it unlocks tabs through c.procTabLock. It loads
 * the grids either from SQL through c.FillDataGrid or from c's in-memory tables, and can save the
 * credentials encrypted. Every wait relies on webBrowser1_DocumentCompleted setting DocComplete.
 * AppName, ArrOpenConn, strTAN and strOpConn must be set before login runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region Private Declarations

        /// <summary>
        /// Set to true by webBrowser1_DocumentCompleted; callers reset it to false before or after
        /// a navigation and then poll it.
        /// </summary>
        bool DocComplete = false;
        bool DocComplete1 = false;
        /// <summary>
        /// Settings array indexed by position. Index 0 is the database kind ("ACCESS" or other), 1
        /// and 5 are passed to grid setup, 6 is the financial year, 7 is the base path of the
        /// remember-me file, and 8 is the product name. Login indexes into it without a null check.
        /// </summary>
        public string[] ArrOpenConn = null;
        /// <summary>
        /// Cleared on logout.
        /// </summary>
        public bool blnPanPageLoaded = false;
        bool blnBulkVerification = false;

        /// <summary>
        /// Set to true after a successful login.
        /// </summary>
        private bool blnLoginSuccess = true;
        /// <summary>
        /// Set to false once a login succeeds.
        /// </summary>
        private bool blnLoginClick = true;
        private bool blnViewClick = false;
        private bool blnLogOut = false;
        /// <summary>
        /// Connection string handed to c.FillDataGrid for every SQL grid load during login.
        /// </summary>
        private string strOpConn = "";

        /// <summary>
        /// Shared helper instance. It supplies dtBH, strSubmittedDate, dtDDRec and
        /// dtCertValidation, plus the grid-filling and tab-locking routines used by both partial
        /// files.
        /// </summary>
        private Common c = new Common();
        int lngVal = 0;
        string strDownLoadID = "";
        string strIDVal = "";
        private ArrayList ArryExcel = new ArrayList();
        string strStoreProcessId = "";

        public bool BlnIgnoreTransactions = false;
        /// <summary>
        /// Static mode switch. DNF, DNF1 and ETDSWIZARD each change which tabs login unlocks and
        /// where the grid data comes from; any other value takes the SQL path.
        /// </summary>
        public static string AppName = "";
        public static string dbtype = "";
        /// <summary>
        /// Company code placed into the TDSPACSQL certificate query after its quotes are doubled.
        /// </summary>
        private string CoCd;
        /// <summary>
        /// TAN sent in the login form's tanpan field and used to name the request-history XML file.
        /// </summary>
        private string strTAN = "";
        private string ExcelFileNm = "";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls; the grids declared public are also filled through c.
        /// </summary>
        private Button btnLogin;
        private TabControl tabMain;
        private TabPage TDSLogin;
        private TabPage RequestConsolidatedTDSTCSStatement;
        internal Panel fraReqCon;
        internal Panel Panel8;
        internal Panel Panel7;
        internal Panel Panel6;
        internal Panel Panel5;
        internal Panel Panel4;
        internal Panel Panel3;
        internal Panel Panel2;
        internal Button cmdConfirm;
        internal Button cmdBack;
        internal Label Label18;
        internal Label Label16;
        internal Label Label15;
        internal TextBox txtPan2;
        internal TextBox txtDedAmt3;
        internal TextBox txtDedAmt1;
        internal TextBox txtPan3;
        internal TextBox txtDedAmt2;
        internal TextBox txtPan1;
        internal Label Label14;
        internal Label Label13;
        internal Label Label12;
        internal TextBox txtDateofDeposit;
        internal TextBox txtChallamt;
        internal TextBox txtBsrCode;
        internal ComboBox cmbChallnSrno;
        internal Label Label11;
        internal Label Label10;
        internal Label Label9;
        internal Label Label8;
        internal Label Label7;
        internal TextBox txtPrn;
        internal TextBox txtFormNo;
        internal TextBox txtQuarter;
        internal TextBox txtFinYr;
        internal Label Label6;
        internal Label Label5;
        internal Label Label4;
        internal Label Label3;
        internal Label label17;
        internal Label label19;
        public DataGridView msflxConsolFile;
        private TextBox txtUserID;
        private TextBox txtPassword;
        private Label label2;
        private Label label1;
        private WebBrowser webBrowser1;
        internal LinkLabel lblTanlink;
        private TabPage fraForm16ARequest;
        public DataGridView mshflxForm16a;
        internal Panel fraReqForm16a;
        internal Panel Panel15;
        internal Panel Panel13;
        internal Panel Panel14;
        internal Panel Panel9;
        internal Panel Panel10;
        internal Panel Panel11;
        internal Panel Panel12;
        internal Label Label52;
        internal Button cmdConfirm16a;
        internal Button cmdBack16a;
        internal Label label20;
        internal Label label21;
        internal Label label22;
        internal TextBox txtPan216a;
        internal TextBox txtDedAmt316a;
        internal TextBox txtDedAmt116a;
        internal TextBox txtPan316a;
        internal TextBox txtDedAmt216a;
        internal TextBox txtPan116a;
        internal Label label23;
        internal Label label24;
        internal Label label25;
        internal TextBox txtDateofDeposit16a;
        internal TextBox txtChallamt16a;
        internal TextBox txtBsrCode16a;
        internal ComboBox cmbChallnSrno16a;
        internal Label label26;
        internal Label label27;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal TextBox txtPrn16a;
        internal TextBox txtFormNo16a;
        internal TextBox txtQuarter16a;
        internal TextBox txtFinYr16a;
        internal Label label31;
        internal Label label32;
        internal Label label33;
        internal Label label34;
        internal Label label35;
        private TabPage tabDownload;
        private TabPage tblJustrpt;
        internal Panel pnlJS;
        internal Panel Panel16;
        internal Panel Panel17;
        internal Panel Panel18;
        internal Panel Panel19;
        internal Panel Panel20;
        internal Panel Panel21;
        internal Panel Panel22;
        internal Button btnSubmitJS;
        internal Button btnBackJS;
        internal Label label36;
        internal Label label37;
        internal Label label38;
        internal TextBox txtPan2JS;
        internal TextBox txtAmt3JS;
        internal TextBox txtAmt1JS;
        internal TextBox txtPan3JS;
        internal TextBox txtAmt2JS;
        internal TextBox txtPan1JS;
        internal Label label39;
        internal Label label40;
        internal Label label41;
        internal TextBox txtDepositDateJS;
        internal TextBox txtDepositAmtJS;
        internal TextBox txtBSRJS;
        internal ComboBox cmbChlnSRJS;
        internal Label label42;
        internal Label label43;
        internal Label label44;
        internal Label label45;
        internal Label label46;
        internal TextBox txtPRNJS;
        internal TextBox txtFrNoJS;
        internal TextBox txtQrtJS;
        internal TextBox txtFYJS;
        internal Label label47;
        internal Label label48;
        internal Label label49;
        internal Label label50;
        internal Label label51;
        internal Label label53;
        public DataGridView msflxJustReport;
        private DataGridView dgvDownload;
        private TabPage tabPage1;
        private Button btnDownLoad;
        private Button btnView;
        private CheckBox chkRemember;
        private GroupBox groupBox1;
        internal Panel fraReqForm16;
        internal Panel panel23;
        internal Panel panel24;
        internal Panel panel25;
        internal Panel panel26;
        internal Panel panel27;
        internal Panel panel28;
        internal Panel panel29;
        internal Button cmdConfirm16;
        internal Button cmdBack16;
        internal Label label55;
        internal Label label56;
        internal Label label57;
        internal TextBox txtPan216;
        internal TextBox txtDedAmt316;
        internal TextBox txtDedAmt116;
        internal TextBox txtPan316;
        internal TextBox txtDedAmt216;
        internal TextBox txtPan116;
        internal Label label58;
        internal Label label59;
        internal Label label60;
        internal TextBox txtDateofDeposit16;
        internal TextBox txtChallamt16;
        internal TextBox txtBsrCode16;
        internal ComboBox cmbChallnSrno16;
        internal Label label61;
        internal Label label62;
        internal Label label63;
        internal Label label64;
        internal Label label65;
        internal TextBox txtPrn16;
        internal TextBox txtFinYr16;
        internal Label label66;
        internal Label label68;
        internal Label label69;
        internal Label label70;
        public DataGridView mshflxForm16;
        private Label label54;
        private Button btnRefresh;
        private Label label67;
        private TextBox txtCode;
        private WebBrowser wbCaptcha;
        private Label label71;
        internal Label lblPlsWait;
        private Label lblTAN;
        private Label label72;
        private TabPage tblValidate197;
        private DataGridView dtGridCertificate;
        private TabPage tblPANVerify;
        private DataGridView dtGridPanVerify;
        private Button btnVerify;
        private Button btnExportExcel;
        private Label lblTotPan;
        private Label lblCurrRow;
        private Label label73;
        private Button btnLowerRateExport;
        private GroupBox grpInfo;
        private Label label77;
        private Label label76;
        private Label label75;
        private Label label74;
        private Label label78;
        private Label label79;
        private Label label80;
        private Label label81;
        private GroupBox grpDBorExcelFile;
        private RadioButton rdBasedOnExcel;
        private RadioButton rdDeducteeCertificate;
        private TextBox txtFile;
        private Button btnOpen;
        private OpenFileDialog openFile;
        private Label lblBasedOnExcel;
        private Panel pnletdConsoFile;
        private Button btnBrowseTxtFile;
        internal Button btnBrowseFile;
        internal TextBox txtTdsPRNNo;
        internal TextBox txtTdsFormNo;
        internal TextBox txtTdsQTR;
        internal TextBox txtTdsFile;
        internal Label label82;
        internal Label label83;
        internal Label label84;
        internal Label label85;
        internal Label label86;
        private TabPage tblReturnStatus;
        private DataGridView dgvReturnStatus;
        private GroupBox grpReturnStatus;
        private RadioButton rbThreeMonths;
        private RadioButton rbStatement;
        private GroupBox gbStatement;
        private Label label87;
        private Label label89;
        private Label label88;
        private ComboBox cmbFormType;
        private ComboBox cmbQtr;
        private ComboBox cmbFinYear;
        private Button btnReturnView;
        private Button btnBulkVerification;
        private Button btnDisplay;
        private Button btnValidate;
        private Label lblWaitPeriod;
        private PictureBox pictureBox1;



        #endregion Private Declarations

        #region Constructor

        /// <summary>
        /// All controls are built by InitializeComponent; no session state is set here.
        /// </summary>
        public frmTRACES()
        {
            InitializeComponent();

        }
        #endregion Constructor
        /// <summary>
        /// Runs only when the TDSLogin tab is selected, and the button caption picks the action:
        /// "Logout" logs out, anything else attempts a login.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (tabMain.SelectedTab.Name == "TDSLogin")
            {
                if (btnLogin.Text == "Logout")
                {
                    // Logout: closes the request panels, loads the portal logout page and waits,
                    // then resets the form to its logged-out state.
                    disableAll(true);
                    fraReqCon.Visible = false;
                    fraReqForm16a.Visible = false;
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/logout.xhtml");
                    Loading();
                    Wait(10);
                    blnLogOut = true;
                    btnDownLoad.Visible = false;
                    btnView.Enabled = false;
                    blnViewClick = false;
                    MessageBox.Show("You have successfully logged out of TRACES!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnLogin.Text = "Login";
                    // Credentials stay in the boxes only when Remember is checked; the captcha
                    // text is always cleared.
                    if (!chkRemember.Checked)
                    {
                        txtUserID.Text = "";
                        txtPassword.Text = "";
                    }

                    txtCode.Text = "";
                    txtUserID.Enabled = true;
                    txtPassword.Enabled = true;
                    chkRemember.Enabled = true;
                    // Binding a new empty table to each grid clears what the previous session
                    // loaded.
                    dgvDownload.DataSource = new DataTable("Close");
                    msflxConsolFile.DataSource = new DataTable("Close");
                    msflxJustReport.DataSource = new DataTable("Close");
                    mshflxForm16a.DataSource = new DataTable("Close");
                    blnPanPageLoaded = false;
                    dtGridCertificate.DataSource = new DataTable("Close");
                    dtGridPanVerify.DataSource = new DataTable("Close");
                }
                else
                {
                    if (txtUserID.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter UserID", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (txtPassword.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter Password", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // If the browser is no longer on the login page, the captcha the user typed
                    // cannot match. The login page is loaded again, the code box is cleared, and
                    // SetImage refreshes the captcha before returning.
                    if (webBrowser1.Url.ToString().Contains("https://www.tdscpc.gov.in/app/login.xhtml") == false)
                    {
                        webBrowser1.Refresh();
                        webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
                        Loading();
                        webBrowser1.Navigate("https://www.tdscpc.gov.in/app/login.xhtml");
                        Loading();
                        txtCode.Text = "";
                        MessageBox.Show("Your Verification Code has expired,Please enter Verification Code in the textbox", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCode.Focus();
                        SetImage();
                        return;
                    }

                    // A captcha code is required before any page fields are written.
                    if (txtCode.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter verification code.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtCode.Focus();
                        return;
                    }

                    if (txtCode.Text == "")
                    {
                        return;
                    }
                    // Stops with a message if the loaded page has no userId field, e.g. when the
                    // site returned an error page.
                    if (IsElementExist("userId") == false)
                    {
                        MessageBox.Show("No response from website.Please try after sometime.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    HtmlElement element = webBrowser1.Document.GetElementById("captchaImg");
                    // Values are written straight into the page's input elements by id; the page's
                    // own login button then submits them.
                    webBrowser1.Document.GetElementById("userId").InnerText = txtUserID.Text;
                    webBrowser1.Document.GetElementById("psw").InnerText = txtPassword.Text;
                    webBrowser1.Document.GetElementById("tanpan").InnerText = strTAN;
                    webBrowser1.Document.GetElementById("captcha").InnerText = txtCode.Text;
                    webBrowser1.Document.GetElementById("clickLogin").InvokeMember("click");
                    // The button is disabled during the wait loop. It is re-enabled on a portal
                    // error or after success, but not on the "Invalid details!" path.
                    btnLogin.Enabled = false;
                    DocComplete = false;
                    // Pumps the message loop until DocComplete becomes true, either from
                    // DocumentCompleted or from finding an empty err_Summary. A non-empty
                    // err_Summary shows the error and returns. Exceptions from reading the page
                    // mid-load are ignored and polling continues.
                    while (DocComplete == false)
                    {
                        Application.DoEvents();
                        try
                        {

                            if (webBrowser1.Document.GetElementById("err_Summary") != null)
                            {
                                if (webBrowser1.Document.GetElementById("err_Summary").InnerText.Trim() != "")
                                {
                                    MessageBox.Show(webBrowser1.Document.GetElementById("err_Summary").InnerText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnLogin.Enabled = true;
                                    // User ID and password are kept only when the error is the
                                    // captcha-mismatch text; any other portal error clears them
                                    // too. The captcha is always cleared and reloaded.
                                    if (webBrowser1.Document.GetElementById("err_Summary").InnerText.ToString().Trim() != "Text entered does not match with image data")
                                    {
                                        txtUserID.Text = "";
                                        txtPassword.Text = "";
                                    }
                                    txtCode.Text = "";
                                    SetImage();
                                    return;
                                }
                                else
                                {
                                    DocComplete = true;
                                }
                            }

                        }
                        catch
                        {
                        }
                    }
                    DocComplete = false;
                    lblPlsWait.Visible = false;
                    // Tabs unlocked per mode. For example, AppName "" with product "TdsPac"
                    // unlocks the consolidated, Form 16A, justification and download tabs, but not
                    // validate197 or PAN verify. ETDSWIZARD instead unlocks the consolidated,
                    // download and return status tabs and shows the file panel.
                    if (AppName != "DNF" && AppName != "DNF1" && AppName != "ETDSWIZARD")
                    {
                        c.procTabLock(tabMain, "RequestConsolidatedTDSTCSStatement", true);
                        c.procTabLock(tabMain, "fraForm16ARequest", true);
                        c.procTabLock(tabMain, "tblJustrpt", true);
                        c.procTabLock(tabMain, "tabDownload", true);
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds")
                        {
                            c.procTabLock(tabMain, "tblValidate197", true);
                        }
                    }
                    if (AppName == "ETDSWIZARD")
                    {
                        c.procTabLock(tabMain, "RequestConsolidatedTDSTCSStatement", true);
                        c.procTabLock(tabMain, "tabDownload", true);
                        c.procTabLock(tabMain, "tblReturnStatus", true);
                        pnletdConsoFile.Visible = true;
                        pnletdConsoFile.BringToFront();
                    }
                    // PAN verification is unlocked for every product except TdsPac and saltds, and
                    // never in ETDSWIZARD mode.
                    if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds" && AppName != "ETDSWIZARD")
                    {
                        c.procTabLock(tabMain, "tblPANVerify", true);
                        if (ArrOpenConn[8] == "DNF1")
                        {
                            c.procTabLock(tabMain, "tblValidate197", true);
                        }
                    }
                    // Loads the portal home and waits for DocumentCompleted. Success is then
                    // judged only by the URL no longer containing /login.xhtml.
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/");
                    DocComplete = false;
                    while (DocComplete == false)
                    {
                        Application.DoEvents();
                    }

                    if (webBrowser1.Url.ToString().Contains("/login.xhtml") == false)
                    {
                        MessageBox.Show("Login successful", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Consolidated-request rows: SendRequest shows "<<Click Here>>" only for a
                        // 15-character PRN, otherwise "-". The Access query reads eTdsTotals with
                        // iif; other databases read etdsFile with CASE and different column names.
                        string strQuery = "Select Quarter,FormNo as 'Form Number',RRRNo as 'PRN / Token Number',RRRDate as 'PRN / Token Date',iif(len(RRRNo)=15,'<<Click Here>>','-') as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from eTdsTotals";
                        if (ArrOpenConn[0] != "ACCESS")
                            strQuery = "Select [Quarter],FormNo as 'Form Number',PRNNo as 'PRN / Token Number',RDate as 'PRN / Token Date',case when len( eTdsFile.PRNNo )=15 then '<<Click Here>>' else '-' end as SendRequest,'' as 'Last Requested Date','' as 'Last Requested Number' from etdsFile";

                        // Single quotes are doubled so these values can sit inside single-quoted
                        // SQL literals, e.g. AB'C becomes AB''C.
                        string strFinYear = ArrOpenConn[6] == null ? null : ArrOpenConn[6].Replace("'", "''");
                        string strCoCd = CoCd == null ? null : CoCd.Replace("'", "''");

                        // SQL path: each of the four request grids gets its own table from a
                        // separate query call, so no two grids share a DataTable.
                        if (AppName != "DNF" && AppName != "DNF1" && AppName != "ETDSWIZARD")
                        {
                            msflxConsolFile.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                            mshflxForm16a.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                            mshflxForm16.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                            msflxJustReport.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                            // The certificate query depends on both the database kind and the
                            // product: Access with TDSPAC reads Payee, and non-Access with
                            // TDSPACSQL joins DeducteeMaster to LowerRate for the current company.
                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                strQuery = "Select GLCD as DeducteeCode,ACNAME as DeducteeName,SPLREFNO as CertificateNo,Pan1 as PAN,'<<Click Here>>' as Verify,'" + strFinYear + "' as FY,'' as Reason from Payee where SPLREFNO is not null and splsection not in ('197A','Transport','Penal Rate','Threshold','S')";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                // The empty Traces columns are placeholders in the grid, to be
                                // filled per row after verification.
                                strQuery = "Select DeducteeMaster.DeducteeCode,DeducteeName,AOCert as CertificateNo,PAN," +
                                "'<<Click Here>>' as Verify,'" + strFinYear + "' as FY,'' as Reason," +
                                "'' as [Traces Certificate Number],'' as [Traces Deductee Name],'' as [Valid From],'' as CancelDate,'' as [ValidUp to],'' as Section,'' as TDSRate," +
                                "'' as [Certificate Limit],'' as [TracesAmount Consumed],'' as [Amount Consumed],'' as [Balance Amount] from DeducteeMaster " +
                                "inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where ReasonLN ='A' and DeducteeMaster.cocd='" + strCoCd + "'";
                            }
                            dtGridCertificate.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                            if (ArrOpenConn[0] == "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPAC")
                            {
                                // PAN rows exclude blank PANs and the placeholder values
                                // PANNOTAVBL, PANAPPLIED and PANINVALID.
                                strQuery = "Select p.GLCD as DeducteeCode,p.ACNAME as DeducteeName,FormNo,p.Pan1 as PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + strFinYear + "' as FinancialYear from Payee p inner join FormVerification f on p.tdscode=f.TDSCODE where (p.Pan1 is not null and p.Pan1 not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))";
                            }
                            else if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                            {
                                // With BlnIgnoreTransactions set, every deductee with a usable PAN
                                // is listed. Otherwise only deductees with at least one
                                // Transactions row are listed, with DISTINCT removing the
                                // duplicates the join produces.
                                if (BlnIgnoreTransactions == true)
                                {
                                    strQuery = "Select DeducteeCode,DeducteeName,eFormNo as 'Form Number',PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + strFinYear + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))";
                                }
                                else
                                {
                                    strQuery = "Select distinct p.DeducteeCode,p.DeducteeName,eFormNo as 'Form Number',p.PAN,'<<Click Here>>' as Verify,'' as Name,'' as Status,'" + strFinYear + "' as FinancialYear from DeducteeMaster p inner join TdsCode f on p.tdscode=f.TDSCODE inner join Transactions t on p.deducteecode=t.deducteecode" +
                                               "  where (p.Pan is not null and p.PAN <>'' and p.Pan not in ('PANNOTAVBL','PANAPPLIED','PANINVALID'))";
                                }
                            }
                            dtGridPanVerify.DataSource = c.FillDataGrid(strQuery, strOpConn).Tables[0];
                        }
                        else
                        {
                            // DNF and DNF1 take PAN rows from c.GetData into c.dtDDRec instead of
                            // SQL; DNF1 also binds c.dtCertValidation and hides the database/Excel
                            // choice.
                            if (AppName != "ETDSWIZARD")
                            {
                                c.GetData(ArrOpenConn[1]);
                                dtGridPanVerify.DataSource = c.dtDDRec;
                            }
                            if (AppName == "DNF1")
                            {
                                dtGridCertificate.DataSource = c.dtCertValidation;
                                grpDBorExcelFile.Visible = false;
                            }
                        }
                        // Shows one less than the grid's row count, e.g. 11 grid rows display
                        // "Total PAN : 10".
                        lblTotPan.Text = "Total PAN : " + Convert.ToString(dtGridPanVerify.Rows.Count - 1);
                        btnExportExcel.Enabled = false;
                        // Column widths assume the PAN grid has at least eight columns. Columns 2
                        // and 7 are sized for DNF and DNF1 and hidden in every other mode.
                        if (ArrOpenConn[8] != "TdsPac" && ArrOpenConn[8] != "saltds" && AppName != "ETDSWIZARD")
                        {
                            dtGridPanVerify.Columns[0].Width = 75;
                            dtGridPanVerify.Columns[1].Width = 175;
                            if (AppName == "DNF" || AppName == "DNF1")
                            {
                                dtGridPanVerify.Columns[2].Width = 75;
                                dtGridPanVerify.Columns[7].Width = 75;
                            }
                            dtGridPanVerify.Columns[3].Width = 75;
                            dtGridPanVerify.Columns[4].Width = 100;
                            dtGridPanVerify.Columns[5].Width = 175;
                            if (AppName != "DNF" && AppName != "DNF1")
                            {
                                dtGridPanVerify.Columns[2].Visible = false;
                                dtGridPanVerify.Columns[7].Visible = false;
                            }
                        }
                        Application.DoEvents();

                        if (AppName != "DNF" && AppName != "DNF1" && AppName != "ETDSWIZARD")
                        {
                            // Each request grid is paired with its panel and a type code "1" to
                            // "4"; it also gets the settings at indices 1, 5 and 0.
                            c.procFillGridVal(msflxConsolFile, fraReqCon, ArrOpenConn[1], ArrOpenConn[5], "1", ArrOpenConn[0]);
                            c.procFillGridVal(mshflxForm16a, fraReqForm16a, ArrOpenConn[1], ArrOpenConn[5], "2", ArrOpenConn[0]);
                            c.procFillGridVal(msflxJustReport, pnlJS, ArrOpenConn[1], ArrOpenConn[5], "3", ArrOpenConn[0]);
                            c.procFillGridVal(mshflxForm16, fraReqForm16, ArrOpenConn[1], ArrOpenConn[5], "4", ArrOpenConn[0]);
                            c.procFillGrid(msflxConsolFile);
                            c.procFillGrid(mshflxForm16a);
                            c.procFillGrid(msflxJustReport);

                            c.procFillGrid(mshflxForm16);
                            c.procFillGrid(dtGridCertificate);
                        }
                        c.procFillGrid(dtGridPanVerify);
                        if (AppName == "DNF1")
                        {
                            c.procFillGrid(dtGridCertificate);
                        }

                        // The remember-me file is deleted on every successful login and recreated
                        // only when Remember is checked, so unchecking it removes the saved
                        // credentials.
                        if (File.Exists(ArrOpenConn[7] + ".sys") == true)
                        {
                            File.Delete(ArrOpenConn[7] + ".sys");
                        }

                        if (chkRemember.Checked == true)
                        {
                            try
                            {
                                // Creates and closes the file, then writes "userId,password"
                                // encrypted with Crypto.EncryptStringAES; any failure is ignored
                                // and login still completes.
                                FileStream fs = File.Create(ArrOpenConn[7] + ".sys");
                                fs.Close();
                                File.WriteAllText(ArrOpenConn[7] + ".sys", Crypto.EncryptStringAES(txtUserID.Text + "," + txtPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
                            }
                            catch
                            {
                            }
                        }
                        // Credential fields stay locked until logout re-enables them.
                        txtUserID.Enabled = false;
                        txtPassword.Enabled = false;
                        chkRemember.Enabled = false;
                        btnLogin.Text = "Logout";
                        btnLogin.Enabled = true;
                        blnLoginClick = false;
                        // The grids are formatted again after all bindings and the file work,
                        // whatever the mode.
                        c.procFillGrid(msflxConsolFile);
                        c.procFillGrid(mshflxForm16a);
                        c.procFillGrid(msflxJustReport);
                        c.procFillGrid(dtGridCertificate);
                        c.procFillGrid(dtGridPanVerify);
                        blnLoginSuccess = true;
                    }
                    else
                    {
                        // Reached when the portal still shows the login page after the home
                        // navigation.
                        MessageBox.Show("Invalid details!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Application.DoEvents();

                }
            }
        }
        /// <summary>
        /// Signals the polling loops. WebBrowser raises this event once per completed document, so
        /// pages with frames can set it before the whole page is done.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            DocComplete = true;
        }

    }
}
