/*
 * Loads a return text file and its matching .fvu validation file into in-memory DataTables, and
 * keeps request and PAN-check records in a Jet database file (type token "ACCESS") or in SQL
 * Server (type token "SQL"). It also provides WinForms helpers that fill controls from those
 * sources. GetData first compares the opening FH and BH lines of both files. It then rereads the
 * return line by line and routes each '^'-separated record by its type token into FillData or
 * FillDataForSalary, which derive due dates and delay months through CalculateDueDate and
 * MonthDifference. The tables, the year, form and version strings, and the running totals are
 * instance fields shared by every method, so the BH line must be read before the records whose
 * layout depends on its year. The database helpers take a '~'-separated connection string, build
 * connections through OpenConn and run their commands on ConAccess or conSQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Drawing;
using System.IO;


namespace TRACES 
{
    /// <summary>
    /// One instance holds both the loaded return data and the connection objects, and its methods
    /// read and write each other's fields. The same instance must therefore be used from GetData
    /// through to the helpers that read dtDDRec, strDBType or strFinYr.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Set by OpenConn when the type token is "ACCESS"; every other method uses it as it
        /// stands, so OpenConn must have run first.
        /// </summary>
        public OleDbConnection ConAccess;
        /// <summary>
        /// Set by OpenConn for "SQL". OpenConn assigns only the field for the type it builds, so a
        /// later ACCESS call leaves this value in place.
        /// </summary>
        public SqlConnection conSQL;
        /// <summary>
        /// Six-digit year string taken from BH field 16 and compared as a number, e.g.
        /// Convert.ToInt64("201314") &gt;= 201314. The table builders read it to choose their
        /// layout, so it must be set before they run.
        /// </summary>
        public string strFinYear = "";
        public string strTdsQtr = "";
        /// <summary>
        /// Starts true and is changed only by GetData, which clears it when the validation file's
        /// FH field 3 is not "R".
        /// </summary>
        public bool blnValidFile = true;
        /// <summary>
        /// FH field 4 rebuilt as dd/mm/yyyy text; it is left unchanged when that field is not
        /// exactly eight characters.
        /// </summary>
        public string strSubmittedDate;
        /// <summary>
        /// Taken from BH field 4. CalculateDueDate and FillData branch on it (27EQ and 24Q), and
        /// FillDeducteeData copies it into every dtDDRec row.
        /// </summary>
        public string strFormNo;
        /// <summary>
        /// Field 11 of the validation file's FH line. ChallanDetails parses three characters from
        /// index 4 of it, so from year 201213 on it must hold at least seven characters.
        /// </summary>
        public string strFVUVersion = "";
        /// <summary>
        /// Set by BatchHeader to 61 or 69. In both layouts that is every column through RHash (60+1
        /// or 68+1), so FillData copies the whole BH line into dtBH.
        /// </summary>
        public int intBHColumnCount = 0;
        /// <summary>
        /// Set by ChallanDetails to 39, 40 or 41 depending on year and version. FillData copies
        /// that many leading fields, and columns beyond the count keep their defaults.
        /// </summary>
        public int intCDColumnCount = 0;
        /// <summary>
        /// Set by DeducteeDetails to 33 or 39, which in both layouts covers every column up to and
        /// including RHash (32+1 or 38+1). The derived columns after RHash are filled by FillData's
        /// own logic.
        /// </summary>
        public int intDDColumnCount = 0;
        /// <summary>
        /// Set by SalaryDetails to 34 or 43. It counts table columns rather than file fields,
        /// because FillDataForSalary skips four columns while walking them.
        /// </summary>
        public int intSalaryColumnCount = 0;
        /// <summary>
        /// FillData tells the tables apart by TableName, and only the name "DeducteeDetails"
        /// triggers its extra derivations.
        /// </summary>
        public System.Data.DataTable dtBH = new System.Data.DataTable("BatchHeader");
        public System.Data.DataTable dtCD = new System.Data.DataTable("ChallanDetails");
        public System.Data.DataTable dtDD = new System.Data.DataTable("DeducteeDetails");
        /// <summary>
        /// Holds one row per dtDD row, with verification columns. procCheckPANVal and
        /// UpdateDeducteeRecordData look rows up in it by PAN.
        /// </summary>
        public System.Data.DataTable dtDDRec = new System.Data.DataTable("DeducteeRecords");
        public System.Data.DataTable dtSD = new System.Data.DataTable("SalaryDetails");
        /// <summary>
        /// Shares the table name "DeducteeDetails" with dtDD but is never passed to FillData.
        /// FillDeducteeData adds rows to it, and nothing in this class clears it, so rows from
        /// earlier loads stay.
        /// </summary>
        public System.Data.DataTable dtCertValidation = new System.Data.DataTable("DeducteeDetails");
        /// <summary>
        /// Scratch row shared by FillData and FillDataForSalary. Each call replaces it with a new
        /// row, so it only ever refers to the last row built.
        /// </summary>
        public DataRow dr;
        /// <summary>
        /// Copied from dtBH column 12, which BatchHeader names "TAN".
        /// </summary>
        public string TANDeductor = "";
        public string strDeductorType ="";
        /// <summary>
        /// Running totals across CD lines: fees from field 38 and tax from field 32. Nothing in
        /// this class resets them, so loading a second file on the same instance adds to the first
        /// file's sums.
        /// </summary>
        public long lngFee = 0;
        public double dblTotTaxDeducted = 0;
        /// <summary>
        /// Set true once any CD line has "Y" in field 36; nothing here sets it back to false.
        /// </summary>
        public bool blnIsBookEntry = false;
        public int iRowIndex = 0;
        /// <summary>
        /// Set by FillDataGrid from parts 0 and 6 of its connection string. procCmbInfoFill calls
        /// ToUpper on strDBType, so FillDataGrid must run before it.
        /// </summary>
        string strDBType;
        string strFinYr;


        /// <summary>
        /// Only builds the connection objects and never opens them, so callers either open and
        /// close them explicitly or let a data adapter do it. The Jet file is looked up in the
        /// application's startup folder, and StrSQLPwd doubles as the Jet database password. A type
        /// other than "ACCESS" or "SQL" builds nothing.
        /// </summary>
        public void OpenConn(string strDataBaseType, string StrDbName, string StrSvrName, string StrAuthentication, string StrSQLUserId, string StrSQLPwd)
        {
            if (strDataBaseType == "ACCESS")
            {
                //variable for the Connection Object.
                this.ConAccess = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;data source="
                    + System.Windows.Forms.Application.StartupPath + "\\" + StrDbName + ";;Persist Security Info=False;Jet OLEDB:Database Password=" + StrSQLPwd + "");

            }
            if (strDataBaseType == "SQL")
            {
                //variable for the Connection Object.

                if (StrAuthentication == "Windows")
                {
                    // With integrated security=SSPI set, SqlClient authenticates with the Windows
                    // identity rather than with the user id and password also placed in the
                    // string.
                    this.conSQL = new System.Data.SqlClient.SqlConnection("user id=" + StrSQLUserId + ";Password=" + StrSQLPwd + ";" +
                    "integrated security=SSPI;" +
                     "initial catalog=" + StrDbName + ";" +
                    "data source=" + StrSvrName + ";");
                }
                else
                {
                    // SQL Server login: the user id and password are the credentials used.
                    this.conSQL = new System.Data.SqlClient.SqlConnection("user id=" + StrSQLUserId + ";Password=" + StrSQLPwd + ";" +
                   "initial catalog=" + StrDbName + ";" +
                   "data source=" + StrSvrName + ";");
                }
            }

        }
        /// <summary>
        /// Any type other than "SQL" (compared without case) takes the OleDb path on ConAccess.
        /// Both adapters open a closed connection for Fill and close it again afterwards, so the
        /// connection only needs to exist, not to be open. Query errors propagate to the caller.
        /// </summary>
        public System.Data.DataSet DsConn(string strDataBaseType, string strQuery)
        {

            System.Data.DataSet ds = new System.Data.DataSet();

            if (strDataBaseType.ToUpper() == "SQL")
            {

                System.Data.SqlClient.SqlDataAdapter daSQL = new System.Data.SqlClient.SqlDataAdapter(strQuery,
                this.conSQL);
                daSQL.Fill(ds);
                daSQL.Dispose();
            }
            else
            {

                System.Data.OleDb.OleDbDataAdapter daJet = new System.Data.OleDb.OleDbDataAdapter(strQuery,
                this.ConAccess);
                daJet.Fill(ds);
                daJet.Dispose();
            }

            return ds;
        }

        /// <summary>
        /// Procedure to Clear Controls value and Clear for Val_Grid Panel
        /// </summary>
        public  void procClear(TextBox ctrlBsrCode, TextBox ctrlChallAmt,TextBox ctrlDtDeposit, TextBox ctrlPan1, TextBox ctrlDedAmt1,
            TextBox ctrlPan2, TextBox ctrlDedAmt2, TextBox ctrlPan3,TextBox ctrlDedAmt3)
        {
            // Empties the deposit fields and the three PAN/amount pairs; procCmbInfoFill calls
            // this before filling them again.
            ctrlBsrCode.Text ="";
            ctrlChallAmt.Text ="";
            ctrlDtDeposit.Text ="";
            ctrlPan1.Text ="";
            ctrlDedAmt1.Text="";
            ctrlPan2.Text ="";
            ctrlDedAmt2.Text ="";
            ctrlPan3.Text ="";
            ctrlDedAmt3.Text ="";
        }

        /// <summary>
        /// Function for get Dataset.
        /// </summary>
        public System.Data.DataSet FillDataGrid (string strField,string strOpenConn)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            // strOpenConn is split on '~' into type, database name, server, authentication, user
            // id, password and a seventh part that is kept as strFinYr. With fewer than seven
            // parts, an IndexOutOfRangeException is thrown after the query has already run.
            string[] strConn = strOpenConn.Split('~');

            this.OpenConn(strConn[0], strConn[1], strConn[2], strConn[3], strConn[4], strConn[5]);

            //Open Database.
            ds = this.DsConn(strConn[0], strField);
            // Stored for procCmbInfoFill and procSendDet, which rely on this call having happened
            // first.
            strDBType = strConn[0];
            strFinYr= strConn[6];
            return ds;
        }

        /// <summary>
        /// Procedure to fill Starting Challan Number
        /// </summary>
        public  void proCmbChallanSrno(ComboBox ctlName, string strSQL,string AppName = "")
        {
            // The list is cleared first, so it holds only this query's results. strSQL runs
            // through DsConn with frmTRACES.dbtype, on whatever connection OpenConn last built.
            ctlName.Items.Clear();

            System.Data.DataSet ds = new System.Data.DataSet();
            int intCounter = 0;
            ds = this.DsConn(frmTRACES.dbtype, strSQL);

                //Fill Cmb
                for (intCounter = 0; intCounter <= ds.Tables[0].Rows.Count - 1; intCounter++)
                {
                    // Only the first column is used, and blank or whitespace-only values are
                    // skipped, so the list can have fewer entries than the result has rows.
                    if (ds.Tables[0].Rows[intCounter][0].ToString().Trim() != "")
                    {
                        ctlName.Items.Add(ds.Tables[0].Rows[intCounter][0].ToString());
                    }
                }

        }

        public  void procSendDet(DataGridView gridView, TextBox txtPRN,TextBox txtFormNo,TextBox txtQuarter,TextBox txtFinYr)
        {
                // The grid's current row supplies quarter, form number and request number from
                // cells 0, 1 and 2; a null CurrentRow or a null cell value throws. The year comes
                // from strFinYr, which FillDataGrid sets.
                txtPRN.Text ="";
                txtFormNo.Text ="";
                txtQuarter.Text ="";
                txtFinYr.Text ="";

                txtFinYr.Text = strFinYr ;
                txtQuarter.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[0].Value.ToString();
                txtFormNo.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[1].Value.ToString();
                txtPRN.Text = gridView.Rows[gridView.CurrentRow.Index].Cells[2].Value.ToString();
        }

        public void procCreateTable(string strConn)
        {
            // Creates RequestDetail with the same six columns, using Jet or SQL Server column
            // types. The connection is opened by hand around ExecuteNonQuery because commands,
            // unlike adapters, do not open it themselves.
            try
            {
                string[] strDbConn = strConn.Split('~');
                this.OpenConn(strDbConn[0], strDbConn[1], strDbConn[2], strDbConn[3], strDbConn[4], strDbConn[5]);
                if (strDbConn[0] == "ACCESS")
                {
                    string strOleDbQuery = "Create Table RequestDetail(RequestType Text(1),FormNo Text(10),Quarter Text(2),"
                                      + "RequestNo number,RequestDt Datetime,RequestNo1 Text(25))";

                    System.Data.OleDb.OleDbCommand OleDbcmd = new System.Data.OleDb.OleDbCommand(strOleDbQuery, ConAccess);
                    ConAccess.Open();
                    OleDbcmd.ExecuteNonQuery();
                    ConAccess.Close();
                }
                else
                {
                    string strSQLQuery = "Create Table RequestDetail(RequestType Varchar(1),FormNo Varchar(10),Quarter Varchar(2),"
                                      + "RequestNo numeric,RequestDt Datetime,RequestNo1 Varchar(25))";

                    System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(strSQLQuery, conSQL);
                    conSQL.Open();
                    SqlCmd.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // An error whose message contains this text leads to an attempt to add RequestNo1
                // through the OleDb connection, so an older table gains the column. If the column
                // already exists that attempt fails and is ignored, so repeated calls end quietly.
                // Any other error is ignored as well.
                if (ex.Message.Contains("Table 'RequestDetail' already exists"))
                {
                    try
                    {
                        string strOleDbQuery = "Alter Table RequestDetail Add RequestNo1 Text(25)";
                        System.Data.OleDb.OleDbCommand OleDbcmd = new System.Data.OleDb.OleDbCommand(strOleDbQuery, ConAccess);
                        // Closed first in case the failed CREATE left it open, because
                        // OleDbConnection.Open throws on a connection that is already open.
                        if (ConAccess.State == System.Data.ConnectionState.Open)
                            ConAccess.Close();
                        ConAccess.Open();
                        OleDbcmd.ExecuteNonQuery();
                        ConAccess.Close();

                    }
                    catch (Exception ex1) { }
                }
            }
        }
        public  void procCmbInfoFill(ComboBox ctrlName,string strQuarter, TextBox ctrlBsrCode,TextBox ctrlChallAmt,
            TextBox ctrlDtDeposit,TextBox ctrlPan1,TextBox ctrlDedAmt1,TextBox ctrlPan2,TextBox ctrlDedAmt2,
            TextBox ctrlPan3,TextBox ctrlDedAmt3)
        {
            // Looks up the payment chosen in ctrlName together with its payee rows and shows them.
            // strDBType must already be set by FillDataGrid. The quarter test passes every quarter
            // when strQuarter is "Y" and otherwise needs an exact match, and only payments of at
            // least 3 are returned.
            System.Data.DataSet dsn = new System.Data.DataSet();
            int i =0;

            if(strDBType.ToUpper()=="ACCESS")
            {
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("select distinct challan.Challan as ChallanSrNo,(tran.period) as challan,BSRCode,challan.chlndt as DateofDeposit,challan.amtpaid as ChallanAmt," +
                "payee.pan1,tran.tdsamt  From challan,tran,payee "  +
                "where challan.Challan = ? and challan.period=tran.period and tran.glcd = payee.glcd " +
                "and challan.period is not null and challan.amtpaid >=3 and " +
                " (challan.Quarter = ? or ? ='Y')", ConAccess);
                // For AppName "saltds" the first adapter is replaced with one over that schema's
                // tables. Its columns are aliased to the same names, so the code below can read
                // either result.
                if(frmTRACES.AppName =="saltds")
                    da = new System.Data.OleDb.OleDbDataAdapter("select distinct challan.ScrollNo as ChallanSrNo,(Deduction.ChallanNo) as challan,BSRCode,challan.PayDate as DateofDeposit,challan.chlnamt as ChallanAmt," +
                   "Employee.pan as pan1,Deduction.tdsamt as tdsamt  From challan,Deduction,Employee "  +
                   "where challan.ScrollNo = ? and challan.ChallanNo=Deduction.ChallanNo and Deduction.Ecode = Employee.Ecode " +
                   "and challan.ChallanNo is not null and challan.chlnamt >=3 and " +
                   " (challan.Quarter = ? or ? ='Y')", ConAccess);
                // OleDb binds '?' placeholders by position, not by name, so three values are added
                // in placeholder order: the payment id, then the quarter twice for the two quarter
                // placeholders.
                da.SelectCommand.Parameters.AddWithValue("@Challan", ctrlName.Text.ToString());
                da.SelectCommand.Parameters.AddWithValue("@Quarter", strQuarter ?? "");
                da.SelectCommand.Parameters.AddWithValue("@QuarterAll", strQuarter ?? "");
                da.Fill(dsn);
            }
            else
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("select distinct challan.BankChlnNo as ChallanSrNo,(Transactions.ChallanNo) as challan," +
                "BSRCode,challan.ChallanDate as DateofDeposit," +
                "challan.TotalTaxDeposited as ChallanAmt,DeducteeMaster.pan as pan1,Transactions.totaltds as tdsamt  From challan,Transactions,DeducteeMaster " +
                "where challan.BankChlnNo = @Challan and challan.ChallanNo=Transactions.ChallanNo and Transactions.Deducteecode = DeducteeMaster.Deducteecode " +
                "and challan.ChallanNo is not null and challan.TotalTaxDeposited >= 3 and " +
                " (challan.Quarter = @Quarter or @Quarter ='Y')", conSQL);
                // SqlClient binds by name, so one @Quarter value serves both places it appears in
                // the query.
                da.SelectCommand.Parameters.AddWithValue("@Challan", ctrlName.Text.ToString());
                da.SelectCommand.Parameters.AddWithValue("@Quarter", strQuarter ?? "");
                da.Fill(dsn);
            }
            // Cleared before filling so that fields for payee rows not returned do not keep values
            // from an earlier selection.
            procClear(ctrlBsrCode, ctrlChallAmt, ctrlDtDeposit, ctrlPan1, ctrlDedAmt1, ctrlPan2, ctrlDedAmt2, ctrlPan3,ctrlDedAmt3);

            if (dsn.Tables[0].Rows.Count > 0)
            {
                // The deposit fields come from the first row only; the join repeats them on every
                // row, once per payee.
                ctrlBsrCode.Text = dsn.Tables[0].Rows[0]["BsrCode"].ToString();
                ctrlChallAmt.Text = dsn.Tables[0].Rows[0]["ChallanAmt"].ToString();
                ctrlDtDeposit.Text = dsn.Tables[0].Rows[0]["DateofDeposit"].ToString();

                // Up to three payee rows fill the three PAN/amount pairs in order, and rows after
                // the third are not shown. Example: two rows fill pairs 1 and 2, and pair 3 stays
                // empty from procClear.
                for (i = 0; i <= dsn.Tables[0].Rows.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        ctrlPan1.Text = dsn.Tables[0].Rows[i]["pan1"].ToString();
                        ctrlDedAmt1.Text = dsn.Tables[0].Rows[i]["tdsamt"].ToString();
                    }
                    if (i == 1)
                    {
                        ctrlPan2.Text = dsn.Tables[0].Rows[i]["pan1"].ToString();
                        ctrlDedAmt2.Text = dsn.Tables[0].Rows[i]["tdsamt"].ToString();
                    }
                    if (i == 2)
                    {
                        ctrlPan3.Text = dsn.Tables[0].Rows[i]["pan1"].ToString();
                        ctrlDedAmt3.Text = dsn.Tables[0].Rows[i]["tdsamt"].ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Tab Lock
        /// </summary>
        public  void procTabLock(TabControl tblCtrl, string strTlbName,bool blnEnable)
        {
            // Walks only the direct child controls of the named tab page, graying disabled
            // controls and setting enabled ones to black. An unknown tab name makes TabPages[...]
            // return null, and the loop then throws.
            int intTabCnt;

            for (intTabCnt = 0; intTabCnt <= tblCtrl.TabPages[strTlbName].Controls.Count - 1; intTabCnt++)
            {
                tblCtrl.TabPages[strTlbName].Controls[intTabCnt].Enabled = blnEnable;
                if (blnEnable == false)
                {
                    tblCtrl.TabPages[strTlbName].Controls[intTabCnt].ForeColor = Color.DarkGray;
                }
                else
                {
                    tblCtrl.TabPages[strTlbName].Controls[intTabCnt].ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Get Fin Year Value
        /// </summary>
        public string GetFYValue(string txt)
        {
            // Returns the first four characters, e.g. "201314" gives "2013"; shorter input throws.
            return txt.Substring(0, 4);
        }
        public string GetQTR(string txt)
        {
            // Drops the first character, parses the rest and adds 2: "Q1" gives "3" and "Q4" gives
            // "6". A non-numeric or negative remainder throws.
            return (Convert.ToUInt32(txt.Trim().Substring(1)) + 2).ToString();
        }

        public string TextToDecimal(string txt)
        {
            // Blank input returns an empty string. Otherwise the text is parsed as a decimal and
            // printed with two places, e.g. "1234.5" gives "1234.50"; unparsable text throws
            // FormatException.
            if (txt.Trim() != "")
            {
                return string.Format("{0:0.00}", System.Convert.ToDecimal(txt));
            }
            else
            {
                return "";
            }
        }
        public void procFillGrid(DataGridView grdView)
        {
            // Makes every column read-only. Column 4 gets blue text once the grid has at least two
            // rows, because the second loop runs RowCount - 1 times and sets the same column style
            // on each pass.
            for (int intCols = 0; intCols <= grdView.Columns.Count - 1; intCols++)
            {
                grdView.Columns[intCols].ReadOnly = true;
            }
            for (int intRow = 1; intRow <= grdView.RowCount - 1; intRow++)
            {
                grdView.Columns[4].DefaultCellStyle.ForeColor = Color.Blue;
            }
        }
        public void procFillGridVal(DataGridView grdView, Panel pnlName, string strDbName, string strPwd,string strReqType, string dbtype)
        {
             // Hides the panel, then for each grid row shows the latest request date and highest
             // request number stored in RequestDetail for this request type, the form in cell 1
             // and the quarter in cell 0. The results go into cells 5 and 6.
             pnlName.Visible = false;
             for (int intRow = 0; intRow <= grdView.RowCount - 1; intRow++)
             {
                 // The new row has no request, and Mono's DataGridView can't take a value in it.
                 if (grdView.Rows[intRow].IsNewRow)
                     continue;
                 System.Data.DataTable dtt = new System.Data.DataTable();
                 if (dbtype == "ACCESS")
                 {
                     // The Jet adapter is given a connection string rather than ConAccess, so it
                     // opens and closes its own connection for each row. The SQL branch uses
                     // conSQL.
                     System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo " +
                     "From RequestDetail WHERE RequestType = ? and FormNo = ? And Quarter = ? and RequestNo is not null",
                     "Provider=Microsoft.Jet.OLEDB.4.0;data source="
                     + System.Windows.Forms.Application.StartupPath + "\\" + strDbName + ";Persist Security Info=False;Jet OLEDB:Database Password=" + strPwd + "");
                     if (frmTRACES.AppName == "saltds")
                         da = new System.Data.OleDb.OleDbDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo " +
                    "From RequestDetail WHERE RequestType = ? and FormNo = ? And Quarter = ? and RequestNo is not null",
                    "Provider=Microsoft.Jet.OLEDB.4.0;data source="
                    + System.Windows.Forms.Application.StartupPath + "\\" + strDbName + ";Persist Security Info=False;Jet OLEDB:Database Password=" + strPwd + "");
                     da.SelectCommand.Parameters.AddWithValue("@RequestType", strReqType ?? "");
                     // Null cells become empty strings, so the parameter always has a value.
                     da.SelectCommand.Parameters.AddWithValue("@FormNo", grdView.Rows[intRow].Cells[1].Value?.ToString() ?? "");
                     da.SelectCommand.Parameters.AddWithValue("@Quarter", grdView.Rows[intRow].Cells[0].Value?.ToString() ?? "");
                     da.Fill(dtt);
                 }
                 else
                 {
                     System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT max(RequestDt) AS RequestDt1, max(RequestNo) as RequestNo " +
                     "From RequestDetail WHERE RequestType = @RequestType and FormNo = @FormNo " +
                     "And Quarter = @Quarter and RequestNo is not null",conSQL);
                     da.SelectCommand.Parameters.AddWithValue("@RequestType", strReqType ?? "");
                     da.SelectCommand.Parameters.AddWithValue("@FormNo", grdView.Rows[intRow].Cells[1].Value?.ToString() ?? "");
                     da.SelectCommand.Parameters.AddWithValue("@Quarter", grdView.Rows[intRow].Cells[0].Value?.ToString() ?? "");
                     da.Fill(dtt);
                 }

                 // An aggregate query without GROUP BY always returns one row, so Rows[0] exists
                 // even when nothing matches. In that case the MAX values are DBNull and show as
                 // empty strings.
                 grdView.Rows[intRow].Cells[5].Value = dtt.Rows[0][0].ToString();
                 grdView.Rows[intRow].Cells[6].Value = dtt.Rows[0][1].ToString();
             }
        }
        public void procInsertInToTable(string strConn,string strReqType, string FormNo,string strQtr, string strReqNo, string strReqNo1)
        {
            try
            {
                // Rebuilds the connection from the '~' string, then inserts one request row
                // stamped with today's date as a yyyy/MM/dd literal. Any failure, including a
                // missing table, is caught and dropped without a message; procCreateTable is what
                // creates the table.
                string[] strDbConn = strConn.Split('~');
                this.OpenConn(strDbConn[0], strDbConn[1], strDbConn[2], strDbConn[3], strDbConn[4], strDbConn[5]);
                if(strDbConn[0]=="ACCESS")
                {
                string strOleDbQuery = "Insert into RequestDetail(RequestType,FormNo,Quarter,RequestNo,RequestDt,RequestNo1) " +
                                       " Values(?,?,?,?," +
                                       "'"+DateTime.Now.ToString("yyyy/MM/dd")+"',?)";
                
                System.Data.OleDb.OleDbCommand OleDbcmd = new System.Data.OleDb.OleDbCommand(strOleDbQuery, ConAccess);
                // OleDb binds by position, so the five values match the five '?' marks in order,
                // with the date literal sitting between RequestNo and RequestNo1. Reordering these
                // lines would store values in the wrong columns.
                OleDbcmd.Parameters.AddWithValue("@RequestType", strReqType.ToString());
                OleDbcmd.Parameters.AddWithValue("@FormNo", FormNo.ToString());
                OleDbcmd.Parameters.AddWithValue("@Quarter", strQtr.ToString());
                OleDbcmd.Parameters.AddWithValue("@RequestNo", strReqNo.ToString());
                OleDbcmd.Parameters.AddWithValue("@RequestNo1", strReqNo1.ToString());
                // Opened just for this insert and closed after it.
                ConAccess.Open();
                OleDbcmd.ExecuteNonQuery();
                ConAccess.Close();
                }
                else
                {
                    string strSQLQuery = "Insert into RequestDetail(RequestType,FormNo,Quarter,RequestNo,RequestDt,RequestNo1) " +
                  " Values(@RequestType,@FormNo,@Quarter,@RequestNo," +
                  "'" + DateTime.Now.ToString("yyyy/MM/dd") + "',@RequestNo1)";
                    
                    System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(strSQLQuery, conSQL);
                    SqlCmd.Parameters.AddWithValue("@RequestType", strReqType.ToString());
                    SqlCmd.Parameters.AddWithValue("@FormNo", FormNo.ToString());
                    SqlCmd.Parameters.AddWithValue("@Quarter", strQtr.ToString());
                    SqlCmd.Parameters.AddWithValue("@RequestNo", strReqNo.ToString());
                    SqlCmd.Parameters.AddWithValue("@RequestNo1", strReqNo1.ToString());
                    conSQL.Open();
                    SqlCmd.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void WriteLOG(string s)
        {
            try
            {
                // Appends "message|timestamp" and a newline to TRACESLOG.txt, a relative path
                // resolved against the current working directory, creating the file if needed. A
                // failed write shows a message box instead of throwing.
                File.AppendAllText("TRACESLOG.txt", s + "|" + DateTime.Now.ToString() + Environment.NewLine);
            }
            catch
            {
                MessageBox.Show("Fail to write LOG.");
            }
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        public string EncryptString(string inputString, int dwKeySize, string xmlString)
        {
            // Creat RSACryptoServiceProvider object to encrypt data.
            RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);
            // The key is loaded from the XML key string. dwKeySize is also used to size the
            // plaintext chunks, so it must equal the key's real size in bits.
            rsaCryptoServiceProvider.FromXmlString(xmlString);

            // Calculate PLAINTEXT chunk size according to key size.
            // WARNIING: length in bytes (does not contain padding)
            int keySize = dwKeySize / 8;
            // Text is encoded as UTF-32, four bytes per character, and DecryptString decodes it
            // the same way. Each chunk is at most keySize - 42 bytes: with a 1024-bit key that is
            // 128 - 42 = 86 bytes, about 21 characters.
            byte[] bytes = UTF32Encoding.UTF32.GetBytes(inputString);
            int maxLength = keySize - 42;
            int dataLength = bytes.Length;
            // iterations counts full chunks, and the loop runs once more for the remainder.
            // Example: 30 characters are 120 bytes, giving iterations 1 and chunks of 86 and 34
            // bytes. When the length is an exact multiple, e.g. 172 bytes, the last pass takes a
            // zero-length chunk.
            int iterations = dataLength / maxLength;

            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i <= iterations; i++)
            {
                byte[] tempBytes = new byte[(dataLength - maxLength * i > maxLength) ? maxLength : dataLength - maxLength * i];

                Buffer.BlockCopy(bytes, maxLength * i, tempBytes, 0, tempBytes.Length);

                // true selects OAEP padding. Every encrypted block is exactly keySize bytes
                // whatever the chunk length, which is what lets DecryptString cut the output into
                // fixed-size pieces.
                byte[] encryptedBytes = rsaCryptoServiceProvider.Encrypt(tempBytes, true);

                // Bytes are reversed before Base64 encoding and DecryptString reverses them back,
                // so both sides must keep this step. Blocks are concatenated with no separator.
                Array.Reverse(encryptedBytes);
                stringBuilder.Append(Convert.ToBase64String(encryptedBytes));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Decrypt String
        /// </summary>
        public string DecryptString(string inputString, int dwKeySize, string xmlString)
        {
            // Creat RSACryptoServiceProvider object to decrypt data.
            RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);
            rsaCryptoServiceProvider.FromXmlString(xmlString);

            int base64BlockSize;
            // Computes the Base64 length of one keySize-byte block, padding included. 1024 bits
            // gives 128 bytes; 128 % 3 = 2, so the length is 42*4 + 4 = 172 characters. 2048 bits
            // gives 256 bytes and 85*4 + 4 = 344.
            if ((dwKeySize / 8) % 3 != 0)
            {
                base64BlockSize = (((dwKeySize / 8) / 3) * 4) + 4;
            }
            else
            {
                base64BlockSize = ((dwKeySize / 8) / 3) * 4;
            }

            // Only whole blocks are decoded; trailing characters shorter than one block are
            // ignored.
            int iterations = inputString.Length / base64BlockSize;

            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < iterations; i++)
            {
                byte[] encryptedBytes = Convert.FromBase64String(inputString.Substring(base64BlockSize * i, base64BlockSize));

                Array.Reverse(encryptedBytes);
                // Decrypted chunks are appended in order and then turned back into text with
                // UTF-32, matching EncryptString.
                arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(encryptedBytes, true));
            }

            return UTF32Encoding.UTF32.GetString(arrayList.ToArray(Type.GetType("System.Byte")) as byte[]);
        }

        public void procCreatePanVerifyTable(string strConn)
        {
            try
            {
                // Creates PANVerificationDetail for the chosen database type. Any error, including
                // the table already existing, is swallowed, so this can be called on every run.
                string[] strDbConn = strConn.Split('~');
                this.OpenConn(strDbConn[0], strDbConn[1], strDbConn[2], strDbConn[3], strDbConn[4], strDbConn[5]);
                if (strDbConn[0] == "ACCESS")
                {
                    string strOleDbQuery = "Create Table PANVerificationDetail(VerifyDate Datetime,PAN Text(10),"
                                      + "Name Text(100),Status Text(10))";

                    System.Data.OleDb.OleDbCommand OleDbcmd = new System.Data.OleDb.OleDbCommand(strOleDbQuery, ConAccess);
                    ConAccess.Open();
                    OleDbcmd.ExecuteNonQuery();
                    ConAccess.Close();
                }
                else
                {
                    string strSQLQuery = "Create Table PANVerificationDetail(VerifyDate Datetime,PAN Varchar(10),"
                                      + "Name Varchar(100),Status Varchar(10))";

                    System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(strSQLQuery, conSQL);
                    conSQL.Open();
                    SqlCmd.ExecuteNonQuery();
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }
        public void procInsertInToPANVerifyTable(string strDBType,string strPAN, string strName, string strStatus)
        {
            try
            {
                // Runs on ConAccess or conSQL as they stand and neither opens nor closes them, so
                // the caller must have opened the matching connection first. The date is today's,
                // as a yyyy/MM/dd literal, and every exception is swallowed.
                if (strDBType == "ACCESS")
                {
                    string strOleDbQuery = "Insert into PANVerificationDetail(PAN,Name,Status,VerifyDate) " +
                                           " Values(?,?,?," +
                                           "'"+DateTime.Now.ToString("yyyy/MM/dd")+"')";

                    System.Data.OleDb.OleDbCommand OleDbcmd = new System.Data.OleDb.OleDbCommand(strOleDbQuery, ConAccess);
                    // OleDb binds by position: PAN, Name and Status fill the three '?' marks in
                    // order, and VerifyDate takes the literal.
                    OleDbcmd.Parameters.AddWithValue("@PAN", strPAN.ToString());
                    OleDbcmd.Parameters.AddWithValue("@Name", strName.ToString());
                    OleDbcmd.Parameters.AddWithValue("@Status", strStatus.ToString());
                    OleDbcmd.ExecuteNonQuery();
                }
                else
                {
                    string strSQLQuery = "Insert into PANVerificationDetail(PAN,Name,Status,VerifyDate) " +
                                         " Values(@PAN,@Name,@Status," +
                                         "'" + DateTime.Now.ToString("yyyy/MM/dd") + "')";

                    System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(strSQLQuery, conSQL);
                    SqlCmd.Parameters.AddWithValue("@PAN", strPAN.ToString());
                    SqlCmd.Parameters.AddWithValue("@Name", strName.ToString());
                    SqlCmd.Parameters.AddWithValue("@Status", strStatus.ToString());
                    SqlCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
            }
        }
        public void procCheckPANVal(DataGridView grdView, int iRow, string strPAN, string dbtype, string strAppNm)
        {
            // Apps other than "DNF" and "DNF1" look up a saved name in PANVerificationDetail;
            // those two use dtDDRec rows marked "Active" by UpdateDeducteeRecordData instead. A
            // match writes the name into cell 5 and "Already Verified" into cell 6 of row iRow. No
            // match leaves both cells as they were.
            if (strAppNm != "DNF" && strAppNm != "DNF1")
            {
                System.Data.DataTable dtt = new System.Data.DataTable();
                if (dbtype == "ACCESS")
                {
                    // Fill opens and closes the connection itself, so no explicit Open is needed
                    // here.
                    System.Data.OleDb.OleDbDataAdapter daJet = new System.Data.OleDb.OleDbDataAdapter("SELECT Name from PANVerificationDetail where PAN = ?",ConAccess);
                    daJet.SelectCommand.Parameters.AddWithValue("@PAN", strPAN ?? "");
                    daJet.Fill(dtt);
                }
                else
                {
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT Name from PANVerificationDetail where PAN = @PAN",conSQL);
                    da.SelectCommand.Parameters.AddWithValue("@PAN", strPAN ?? "");
                    da.Fill(dtt);

                }
                if (dtt.Rows.Count > 0)
                {
                    grdView.Rows[iRow].Cells[5].Value = dtt.Rows[0][0].ToString();
                    grdView.Rows[iRow].Cells[6].Value = "Already Verified";
                }
            }
            else if(strAppNm == "DNF" || strAppNm == "DNF1")
            {
                // Filters on both PAN and the status 'Active'. DataTable filters compare strings
                // without case unless CaseSensitive is set, and only the first match is used.
                DataRow[] dr = dtDDRec.Select("PAN ='" + strPAN + "' and status ='Active'");
                if (dr.Length != 0)
                {
                    grdView.Rows[iRow].Cells[5].Value = dr[0]["TracesName"].ToString();
                    grdView.Rows[iRow].Cells[6].Value = "Already Verified";
                }
            }
        }
        public string RQ(string StrVal)
        {

            // Doubles each single quote for use inside a quoted SQL literal, e.g. O'Neil becomes
            // O''Neil; null input throws.
            return StrVal.Replace("'", "''");

        }




        #region GetData

        /// <summary>
        /// Get Data from File
        /// </summary>
        /// <param name="strFilePath"></param>
        public void GetData(string strFilePath)
        {
            // A blank path does nothing. The validation file is found by replacing ".txt" with
            // ".fvu" in the path, so both files must sit side by side with the same base name.
            if (strFilePath.ToString().Trim() != "")
            {
                StreamReader srFVU = new StreamReader(strFilePath.Replace(".txt", ".fvu"));
                StreamReader sr = new StreamReader(strFilePath);


                #region Check Tokens

                try
                {
                    string strLine = "";
                    string[] strTot;
                    string[] strTot1;
                    int intLoop = 0;
                    bool blnHashOp = false;

                    // Only the first two lines of each file are compared: the FH line, then the BH
                    // line, which must come in that order in both files.
                    for (int i = 0; i <= 1; i++)
                    {
                        strLine = sr.ReadLine();
                        strTot = strLine.Split('^');

                        strLine = srFVU.ReadLine();
                        strTot1 = strLine.Split('^');

                        intLoop = 0;

                        // The two lines must split into the same number of '^' fields; field 1 is
                        // the record type.
                        if (strTot.Length == strTot1.Length)
                        {
                            if (strTot[1] == "FH" && strTot1[1] == "FH")
                            {
                                // For FH lines, fields 0 to 9 must be equal; the version is taken
                                // from field 11 of the validation file's line.
                                intLoop = 9;
                                strFVUVersion = strTot1[11]; //Check for 3.8 Version
                                // A validation FH line whose field 3 is not "R" marks the file
                                // invalid, and GetData ends before any data is loaded.
                                if (strTot1[3] == "R")
                                {
                                    blnValidFile = true;

                                }
                                else
                                {
                                    blnValidFile = false;
                                    blnHashOp = true;
                                    break;
                                }
                            }
                            else if (strTot[1] == "BH" && strTot1[1] == "BH")
                            {
                                // For BH lines, fields 0 to 17 must be equal, which covers the
                                // form number (4), year (16) and quarter (17).
                                intLoop = 17;
                            }
                            else
                            {
                                // Any other record type in the first two lines, or any differing
                                // field, ends the comparison loop at that point.
                                blnHashOp = true;
                                break;
                            }

                            for (int j = 0; j <= intLoop; j++)
                            {
                                if (strTot[j] != strTot1[j])
                                {
                                    blnHashOp = true;
                                    break;
                                }
                            }
                            Array.Resize(ref strTot, 0);
                            Array.Resize(ref strTot1, 0);
                            if (blnHashOp == true)
                            {
                                break;
                            }
                        }
                        else
                        {
                            blnHashOp = true;
                            break;
                        }

                    }

                    // Both readers are closed whether the comparison ends normally or by an
                    // exception. Files whose first two lines differ are invalid and nothing is
                    // loaded; otherwise loading starts from a fresh reader.
                    sr.Close();
                    sr.Dispose();

                    srFVU.Close();
                    srFVU.Dispose();
                    if (blnHashOp == true)
                    {
                        blnValidFile = false;
                        return;
                    }
                }
                catch (Exception exception)
                {
                    sr.Close();
                    sr.Dispose();

                    srFVU.Close();
                    srFVU.Dispose();
                }
                #endregion


                // Second pass: the return file is reread from the top, and each line is routed by
                // the type token in its field 1.
                StreamReader srTEMP = new StreamReader(strFilePath);
                try
                {

                    string strtext = "";
                    string strmodule = "";

                    while (!srTEMP.EndOfStream)
                    {
                        strtext = srTEMP.ReadLine();
                        string[] strTot = strtext.Split('^');
                        if (strTot.Length > 0)
                        {
                            // A line without '^' splits into a single field, so strTot[1] throws
                            // and the catch below ends the load.
                            strmodule = strTot[1];
                        }
                        else
                        {
                            break;
                        }

                        if (strmodule == "FH")
                        {
                            // An eight-character field is split 2/2/4 into dd/mm/yyyy text, e.g.
                            // "15072013" gives "15/07/2013".
                            if (strTot[4].Length == 8)
                            {
                                strSubmittedDate = strTot[4].Substring(0, 2) + "/" + strTot[4].Substring(2, 2) + "/" + strTot[4].Substring(4, 4);
                            }

                        }
                        else if (strmodule == "BH")
                        {
                            // Form, year and quarter must be set before the builders below run,
                            // because BatchHeader, ChallanDetails, DeducteeDetails and
                            // SalaryDetails read strFinYear to choose their layout.
                            strFormNo = strTot[4];
                            strFinYear = strTot[16];
                            strTdsQtr = strTot[17];

                            // Every BH line empties all tables, so a second BH line in one file
                            // discards the records loaded before it. Columns are added only when a
                            // table has none, so the layout chosen for the first file this
                            // instance reads stays for later files.
                            dtBH.Clear();
                            if (dtBH.Columns.Count == 0)
                            {
                                BatchHeader();
                            }
                            dtCD.Clear();
                            if (dtCD.Columns.Count == 0)
                            {
                                ChallanDetails();
                            }
                            dtDD.Clear();
                            if (dtDD.Columns.Count == 0)
                            {
                                DeducteeDetails();
                            }
                            dtDDRec.Clear();
                            if (dtDDRec.Columns.Count == 0)
                            {
                                DeducteeRecDetails();

                            }
                            dtSD.Clear();
                            if (dtSD.Columns.Count == 0)
                            {
                                SalaryDetails();
                            }

                            this.FillData(dtBH, strTot, intBHColumnCount);

                            // Column 12 is the one BatchHeader names "TAN"; Status is read by
                            // name.
                            TANDeductor = dtBH.Rows[0][12].ToString();
                            strDeductorType = dtBH.Rows[0]["status"].ToString();
                        }
                        else if (strmodule == "CD")
                        {
                            // CD rows must be loaded before their DD rows, because FillData looks
                            // up each DD row's payment in dtCD by ChlnSrNo.
                            this.FillData(dtCD, strTot, intCDColumnCount);
                            if (Convert.ToInt64(strFinYear) >= 201213)
                            {
                                if (strTot[38].ToString() != "")
                                {
                                    // Fees in field 38 are rounded to whole units before summing,
                                    // using Math.Round's default round-half-to-even: "150.50" adds
                                    // 150 and "151.50" adds 152.
                                    lngFee = lngFee + Convert.ToInt64(Math.Round(Convert.ToDecimal(strTot[38]), 0));
                                }
                            }
                            // Field 32 is added as a double with no rounding; a blank field adds
                            // nothing.
                            if (strTot[32] != "")
                            {
                                dblTotTaxDeducted = dblTotTaxDeducted + (Convert.ToDouble(strTot[32]));
                            }

                            if (strTot[36].ToString().ToUpper() == "Y")
                            {
                                blnIsBookEntry = true;
                            }

                        }
                        else if (strmodule == "DD")
                        {
                            // FillData also derives the due date, delay months and status columns
                            // for each DD row.
                            this.FillData(dtDD, strTot, intDDColumnCount);
                        }
                        else if (strmodule == "SD")
                        {
                            // Salary lines leave the 16(ii), 16(iii), 80CCE and OTHERS columns
                            // empty; the S16 and C6A lines that follow fill them.
                            this.FillDataForSalary(dtSD, strTot, intSalaryColumnCount);
                        }
                        else if (strmodule == "S16")
                        {
                            // The matching salary row is found by the serial number in field 3, so
                            // its SD line must come earlier; with no match, myDataView[0] throws
                            // and the catch ends the load. Field 5 picks the column and field 6
                            // supplies the amount, and other field 5 values are ignored.
                            DataView myDataView = new DataView(dtSD);
                            myDataView.RowFilter = "SalSrNo = '" + strTot[3] + "'";

                            if (strTot[5] == "16(ii)")
                            {
                                myDataView[0]["16(ii)"] = strTot[6];
                            }
                            else if (strTot[5] == "16(iii)")
                            {
                                myDataView[0]["16(iii)"] = strTot[6];
                            }
                        }
                        else if (strmodule == "C6A")
                        {
                            // Same lookup as for S16 lines, this time for the 80CCE and OTHERS
                            // columns.
                            DataView myDataView = new DataView(dtSD);
                            myDataView.RowFilter = "SalSrNo = '" + strTot[3] + "'";

                            if (strTot[5] == "80CCE")
                            {
                                myDataView[0]["80CCE"] = strTot[6];
                            }
                            else if (strTot[5] == "OTHERS")
                            {
                                myDataView[0]["OTHERS"] = strTot[6];
                            }
                        }
                        Array.Resize(ref strTot, 0);
                    }

                    // FillDeducteeData runs only after the whole file has loaded without an
                    // exception. The catch below disposes the reader and skips it, leaving the
                    // tables partly filled.
                    srTEMP.Dispose();
                    FillDeducteeData();

                }
                catch (Exception exception)
                {
                    srTEMP.Dispose();
                }
            }
        }
        public void BatchHeader()
        {
            // Columns are untyped strings in BH field order, so FillData copies field n into
            // column n. From year 201314 on, TANRegNo is inserted after the ministry columns and
            // seven contact columns follow DDO No, which moves every later field along.
            dtBH.Columns.Add("Line");
            dtBH.Columns.Add("RT");
            dtBH.Columns.Add("Batch");
            dtBH.Columns.Add("TotChaln");
            dtBH.Columns.Add("Form");
            dtBH.Columns.Add("Tran Type");
            dtBH.Columns.Add("Batch Ind");
            dtBH.Columns.Add("OG RRR");
            dtBH.Columns.Add("Pr RRR");
            dtBH.Columns.Add("RRR No.");
            dtBH.Columns.Add("RRR Date");
            dtBH.Columns.Add("Last Tan ");
            dtBH.Columns.Add("TAN");
            dtBH.Columns.Add("Expected CH");

            dtBH.Columns.Add("PAN");	
            dtBH.Columns.Add("Ass. Yr");
            dtBH.Columns.Add("Fin Yr");
            dtBH.Columns.Add("Period");
            dtBH.Columns.Add("Name");	
            dtBH.Columns.Add("Branch");
            dtBH.Columns.Add("Add1");
            dtBH.Columns.Add("Add2");
            dtBH.Columns.Add("Add3");
            dtBH.Columns.Add("Add4");
            dtBH.Columns.Add("Add5");
            dtBH.Columns.Add("StCode");	
            dtBH.Columns.Add("Pin");
            dtBH.Columns.Add("Email");	
            dtBH.Columns.Add("STD");
            dtBH.Columns.Add("Phone");
            dtBH.Columns.Add("Changed");
            dtBH.Columns.Add("Status");
            dtBH.Columns.Add("ResPerson");
            dtBH.Columns.Add("Design");

            dtBH.Columns.Add("RAdd1");
            dtBH.Columns.Add("RAdd2");
            dtBH.Columns.Add("RAdd3");
            dtBH.Columns.Add("RAdd4");
            dtBH.Columns.Add("RAdd5");
            dtBH.Columns.Add("RStCode");
            dtBH.Columns.Add("RPin");
            dtBH.Columns.Add("REmail");	
            dtBH.Columns.Add("Expected salary"); 	
            dtBH.Columns.Add("RSTD");
            dtBH.Columns.Add("RPhone");
            dtBH.Columns.Add("TotChlnAmt");	
            dtBH.Columns.Add("Mobile No");
            dtBH.Columns.Add("SalRdCnt");	
            dtBH.Columns.Add("TotSTrnAmt");
            dtBH.Columns.Add("AO");	
            dtBH.Columns.Add("AO No.");	
            dtBH.Columns.Add("Deductor Type");
            dtBH.Columns.Add("State ");	
            dtBH.Columns.Add("PAO Code");
            dtBH.Columns.Add("DDO Code");
            dtBH.Columns.Add("Ministry Name");
            dtBH.Columns.Add("Ministry Name (Other)");
            if (Convert.ToInt64(strFinYear) >= 201314)
            {
                dtBH.Columns.Add("TANRegNo");
            }

            dtBH.Columns.Add("Reg.Id");
            dtBH.Columns.Add("PAO No");
            dtBH.Columns.Add("DDO No");
            // Set before the optional block, so the earlier layout keeps 61; the block raises the
            // count to 69.
            intBHColumnCount = 61;
            if (Convert.ToInt64(strFinYear) >= 201314)
            {
                dtBH.Columns.Add("EmpStdCode");
                dtBH.Columns.Add("EmpTelNo");
                dtBH.Columns.Add("EmpEmailId");
                dtBH.Columns.Add("ResPerStdCode");
                dtBH.Columns.Add("ResPerTelNo");
                dtBH.Columns.Add("ResPerEmailId");
                dtBH.Columns.Add("AOCode");	
                intBHColumnCount = 69;

            }
            dtBH.Columns.Add("RHash");
        }
        public void ChallanDetails()
        {
            // Typed columns in CD field order. There are 38 fixed columns (indexes 0 to 37), so
            // field 38 lands in Fees when that column is added, which is the same field GetData
            // sums into lngFee. Whole-number columns are unsigned, so FillData rounds their values
            // first.
            dtCD.Columns.Add("Line",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("RT",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Batch",System.Type.GetType("System.UInt16"));
            dtCD.Columns.Add("ChlnSrNo",System.Type.GetType("System.UInt16"));
            dtCD.Columns.Add("CntDedRd",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("NILInd",System.Type.GetType("System.String"));
            dtCD.Columns.Add("UpdateInd",System.Type.GetType("System.String"));
            dtCD.Columns.Add("DedSrno",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("MatchInd",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler1",System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtChlnNo",System.Type.GetType("System.String"));
            dtCD.Columns.Add("ChlnNo",System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtTfrNo",System.Type.GetType("System.String"));
            dtCD.Columns.Add("TfrNo",System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtBSR",System.Type.GetType("System.String"));
            dtCD.Columns.Add("BSR",System.Type.GetType("System.String"));
            dtCD.Columns.Add("LtChlnDT",System.Type.GetType("System.String"));
            dtCD.Columns.Add("ChlnDT",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler2",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Filler3",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Section",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Tds",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Surcharge",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("EduCess",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Interest",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Others",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Total",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("LtTotPaid",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedPaid",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedTds",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedSur",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedCess",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("TotDedTax",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("IntAmt",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("Others1",System.Type.GetType("System.UInt32"));
            dtCD.Columns.Add("ChqNo",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Book Entry",System.Type.GetType("System.String"));
            dtCD.Columns.Add("Remark",System.Type.GetType("System.String"));
            intCDColumnCount = 39;

            if (Convert.ToInt64(strFinYear) >= 201213)
            {
                // Fees is added only from year 201213 on, and only when the three characters at
                // index 4 of strFVUVersion, read as a number and rounded to one decimal, are at
                // least 3.8. A version string shorter than seven characters throws here.
                if (Math.Round(Convert.ToDouble(strFVUVersion.Substring(4, 3)), 1) >= 3.8)
                {
                    intCDColumnCount = 40;
                    dtCD.Columns.Add("Fees",System.Type.GetType("System.UInt32"));
                }

                // MinorHead follows Fees; with both present, 38 + 2 columns plus RHash make the 41
                // fields FillData copies.
                if (Convert.ToInt64(strFinYear) >= 201314)
                {
                    intCDColumnCount = 41;
                    dtCD.Columns.Add("MinorHead",System.Type.GetType("System.String"));
                }
            }

            // IsChallanMatched and Reason1 are never read from the file, and IsChallanMatched
            // starts false on every new row.
            dtCD.Columns.Add("RHash",System.Type.GetType("System.String"));
            dtCD.Columns.Add("IsChallanMatched",System.Type.GetType("System.Boolean"));
            dtCD.Columns.Add("Reason1",System.Type.GetType("System.String"));

            dtCD.Columns["IsChallanMatched"].DefaultValue = false;


            DataColumn[] keys = new DataColumn[1];

            keys[0] = dtCD.Columns["ChlnSrNo"];
            // ChlnSrNo is the key, so a second CD line with the same serial number makes Rows.Add
            // throw. FillData catches that, shows the message and drops the second row.
            dtCD.PrimaryKey = keys;
        }
        public void DeducteeDetails()
        {
            try
            {
                // Columns 0 to 31 follow DD field order. PAN sits at index 9 and DateDeducted at
                // index 23, the two positions FillData treats specially. Dcode is a Char column
                // that FillData sets to "2" when it is blank on form 24Q.
                dtDD.Columns.Add("Line",System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("RT",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Batch",System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("ChlnSrNo",System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("Record",System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("Mode",System.Type.GetType("System.String"));
                dtDD.Columns.Add("SalRdNo",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Dcode",System.Type.GetType("System.Char"));
                dtDD.Columns.Add("LPAN",System.Type.GetType("System.String"));
                dtDD.Columns.Add("PAN",System.Type.GetType("System.String"));
                dtDD.Columns.Add("LRefNo",System.Type.GetType("System.String"));
                dtDD.Columns.Add("RefNo",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Name",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Tds",Type.GetType("System.Double"));
                dtDD.Columns.Add("Sur", Type.GetType("System.Double"));
                dtDD.Columns.Add("Cess",Type.GetType("System.Double"));
                dtDD.Columns.Add("TotTds", Type.GetType("System.Double"));
                dtDD.Columns.Add("LTotTds", Type.GetType("System.Double"));
                dtDD.Columns.Add("Deposit", Type.GetType("System.Double"));
                dtDD.Columns.Add("LDeposit", Type.GetType("System.Double"));
                dtDD.Columns.Add("PurValue", Type.GetType("System.Double"));
                dtDD.Columns.Add("DocAmt", Type.GetType("System.Double"));
                dtDD.Columns.Add("DatePayment",System.Type.GetType("System.String"));
                dtDD.Columns.Add("DateDeducted",System.Type.GetType("System.String"));
                dtDD.Columns.Add("PaidON",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Rate",System.Type.GetType("System.Single"));
                dtDD.Columns.Add("GrossInd",System.Type.GetType("System.String"));
                dtDD.Columns.Add("BookEntry",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Furnish",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark1",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark2",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Remark3", System.Type.GetType("System.String"));

                intDDColumnCount = 33;
                // From year 201314 on, six more file columns extend the layout to 38 columns
                // before RHash.
                if (Convert.ToInt64(strFinYear) >= 201314)
                {
                    dtDD.Columns.Add("Section",System.Type.GetType("System.String"));
                    dtDD.Columns.Add("AOCertNo",System.Type.GetType("System.String"));
                    dtDD.Columns.Add("DTTA",System.Type.GetType("System.String"));
                    dtDD.Columns.Add("Remitance",System.Type.GetType("System.String"));
                    dtDD.Columns.Add("15CA",System.Type.GetType("System.String"));
                    dtDD.Columns.Add("CountryCode",System.Type.GetType("System.String"));
                    intDDColumnCount = 39;
                }
                dtDD.Columns.Add("RHash",System.Type.GetType("System.String"));

                // Columns from ChlnDT onward are never read from the file: FillData derives some
                // of them, and the rest keep their defaults.
                dtDD.Columns.Add("ChlnDT",System.Type.GetType("System.String"));
                dtDD.Columns.Add("PANStatus",System.Type.GetType("System.Char"));
                dtDD.Columns.Add("PrescribedRate",System.Type.GetType("System.Single"));
                dtDD.Columns.Add("AmountDeductible",System.Type.GetType("System.Double"));
                dtDD.Columns.Add("ShortDedAmount",System.Type.GetType("System.Double"));
                dtDD.Columns.Add("DelayedDedMonth",System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("DelayedDedAmt",System.Type.GetType("System.Single"));
                dtDD.Columns.Add("DelayedDepMonth",System.Type.GetType("System.UInt16"));
                dtDD.Columns.Add("DelayedDepAmt",System.Type.GetType("System.Single"));
                dtDD.Columns.Add("DeducteeStatus",System.Type.GetType("System.Char"));
                dtDD.Columns.Add("Reason1",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Reason2",System.Type.GetType("System.String"));
                dtDD.Columns.Add("Reason3",System.Type.GetType("System.String"));
                dtDD.Columns.Add("IsPANValidationReq",System.Type.GetType("System.Boolean"));
                dtDD.Columns.Add("IntShortDed",System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("TotInterest",System.Type.GetType("System.UInt32"));
                dtDD.Columns.Add("ChallanDueDate",System.Type.GetType("System.String"));


                // Every new row starts with PANStatus "V" and validation required; FillData
                // changes both only for the three placeholder PAN values.
                dtDD.Columns["PANStatus"].DefaultValue = "V";
                dtDD.Columns["IsPANValidationReq"].DefaultValue = true;

                DataColumn[] keys = new DataColumn[2];

                keys[0] = dtDD.Columns["ChlnSrNo"];
                keys[1] = dtDD.Columns["Record"];
                // The key is the payment serial plus the record number, so a repeated pair within
                // one load makes Rows.Add throw, and FillData drops that row after showing the
                // message.
                dtDD.PrimaryKey = keys;


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public void SalaryDetails()
        {
            // Columns follow SD order except for four that the file does not carry at this
            // position: 16(ii), 16(iii), 80CCE and OTHERS. FillDataForSalary skips these, and the
            // S16 and C6A lines fill them.
            dtSD.Columns.Add("Line",System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("Rec Type",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Batch",System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("SalSrNo",System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("Mode",System.Type.GetType("System.Char"));
            dtSD.Columns.Add("Filler",System.Type.GetType("System.String"));
            dtSD.Columns.Add("PAN",System.Type.GetType("System.String"));
            dtSD.Columns.Add("RefNo",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Name",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Category",System.Type.GetType("System.Char"));
            dtSD.Columns.Add("FromDt",System.Type.GetType("System.String"));
            dtSD.Columns.Add("ToDt",System.Type.GetType("System.String"));
            dtSD.Columns.Add("TotSalAmt",Type.GetType("System.Double"));
            dtSD.Columns.Add("Filler1",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Cnt 16",System.Type.GetType("System.UInt32"));
            dtSD.Columns.Add("16(ii)", Type.GetType("System.Double"));
            dtSD.Columns.Add("16(iii)", Type.GetType("System.Double"));
            dtSD.Columns.Add("Tot 16", Type.GetType("System.Double"));
            dtSD.Columns.Add("TotSalAmt-Tot 16", Type.GetType("System.Double"));
            dtSD.Columns.Add("OthrInc", Type.GetType("System.Double"));
            dtSD.Columns.Add("GrossInc", Type.GetType("System.Double"));
            dtSD.Columns.Add("LGrossInc", System.Type.GetType("System.String"));
            dtSD.Columns.Add("Cnt VIA",Type.GetType("System.Double"));
            dtSD.Columns.Add("80CCE", Type.GetType("System.Double"));
            dtSD.Columns.Add("OTHERS", Type.GetType("System.Double"));
            dtSD.Columns.Add("Gross VIA", Type.GetType("System.Double"));
            dtSD.Columns.Add("TotIncome", Type.GetType("System.Double"));
            dtSD.Columns.Add("GrossTax", Type.GetType("System.Double"));
            dtSD.Columns.Add("Surcharge", Type.GetType("System.Double"));
            dtSD.Columns.Add("Educess", Type.GetType("System.Double"));
            dtSD.Columns.Add("Relief89", Type.GetType("System.Double"));
            dtSD.Columns.Add("NetTax", Type.GetType("System.Double"));
            dtSD.Columns.Add("FYearTax", Type.GetType("System.Double"));
            dtSD.Columns.Add("Shortfall/Excess", Type.GetType("System.Double"));
            dtSD.Columns.Add("Remark1",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Remark2",System.Type.GetType("System.String"));
            dtSD.Columns.Add("Remark3",System.Type.GetType("System.String"));
            // 34 is a column count that is reached by reading 30 file fields, because four columns
            // are skipped; 43 adds the nine later columns.
            intSalaryColumnCount = 34;

            if (Convert.ToInt64(strFinYear) >= 201314)
            {
                dtSD.Columns.Add("Section",System.Type.GetType("System.String"));
                dtSD.Columns.Add("AOCertNo",System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler2",System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler3",System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler4",System.Type.GetType("System.String"));
                dtSD.Columns.Add("Filler5",System.Type.GetType("System.String"));
                intSalaryColumnCount = 43;
            }


            dtSD.Columns.Add("RHash",System.Type.GetType("System.String"));
            DataColumn[] keys = new DataColumn[1];

            keys[0] = dtSD.Columns["SalSrNo"];
            // SalSrNo is the key, and it is also the value S16 and C6A lines use to find their
            // row; a duplicate serial makes the second row fail to add.
            dtSD.PrimaryKey = keys;

        }
        public void FillData(System.Data.DataTable dtTemp, string[] value, long ColCount)
        {
            try
            {
                // Copies value[0..ColCount-1] into a new row column by column, then, for deductee
                // rows only, adds the payment date, PAN status and delay months before the row is
                // added. Any exception, such as too few fields or a failed conversion, shows a
                // message box and the row is not added; GetData then goes on with the next line.
                dr = dtTemp.NewRow();
                for (int i = 0; i <= ColCount - 1; i++)
                {
                    if (value[i].ToString() == "")
                    {
                        // Blank fields: decimal and signed integer columns get 0, and string and
                        // Char columns get an empty string. Blank fields in unsigned, floating or
                        // Boolean columns match neither test and keep the column default, which is
                        // DBNull unless one is set.
                        if (dtTemp.Columns[i].DataType.ToString() == "System.Decimal" || dtTemp.Columns[i].DataType.ToString() == "System.Int32"
                            || dtTemp.Columns[i].DataType.ToString() == "System.Int64")
                        {
                            dr[i] = 0;
                        }
                        else if (dtTemp.Columns[i].DataType.ToString() == "System.Char" || dtTemp.Columns[i].DataType.ToString() == "System.String")
                        {
                            // A blank Dcode on form 24Q becomes "2".
                            if (dtTemp.Columns[i].Caption == "Dcode" && strFormNo == "24Q")
                            {
                                dr[i] = "2";
                            }
                            else
                            {
                                dr[i] = "";
                            }
                        }
                    }
                    else
                    {
                        if (dtTemp.Columns[i].DataType.ToString() == "System.UInt32" || dtTemp.Columns[i].DataType.ToString() == "System.UInt16")
                        {
                            // Unsigned columns take the value rounded to a whole number, e.g.
                            // "1234.56" becomes 1235 and "2.5" becomes 2 under round-half-to-even.
                            // Other columns take the text, and the DataColumn converts it to its
                            // type.
                            dr[i] = (Math.Round(Convert.ToDouble(value[i]), 0));
                        }
                        else
                        {
                            dr[i] = value[i];
                        }
                    }

                    //Completing Data Of Deductee Details
                    //Set ChallanDueDate for Deductee Details
                    //Set Status

                    if (dtTemp.TableName == "DeducteeDetails")
                    {
                        //Completing
                        if (i == 23)
                        {
                            //Set ChallanDueDate
                            if (value[i] != "")
                            {
                                // In the deductee branch, a non-blank field 23 (DateDeducted)
                                // gives ChallanDueDate through CalculateDueDate. Field 9 gives
                                // DeducteeStatus as the fourth character of the PAN field, the
                                // holder's status, so a PAN field shorter than four characters
                                // throws and the row is dropped.
                                dr["ChallanDueDate"] = CalculateDueDate(value[i]);
                            }
                        }
                        else if (i == 9)
                        {
                            //Set Status
                            dr["DeducteeStatus"] = value[i].Substring(3, 1);
                        }
                    }
                }
                if (dtTemp.TableName == "DeducteeDetails")
                {
                    // The payment row is found by ChlnSrNo; with no CD row for that serial,
                    // drCD[0] throws and the deductee row is dropped. Its ChlnDT, and from 201314
                    // on its Section, are copied onto the deductee row.
                    DataRow[] drCD = dtCD.Select("ChlnSrNo ='" + dr["ChlnSrNo"] + "'");

                    dr["ChlnDT"] = drCD[0]["ChlnDT"].ToString();

                    if (Convert.ToInt64(strFinYear) >= 201314)
                    {
                        dr["Section"] = drCD[0]["Section"].ToString();
                    }
                    Array.Resize(ref drCD, 0);


                    //Set PAN Status and IsPanRequired

                    if ((dr["PAN"].ToString() == "PANAPPLIED") || (dr["PAN"].ToString() == "PANINVALID") || (dr["PAN"].ToString() == "PANNOTAVBL"))
                    {
                        // The three placeholder PAN values turn off validation, set PANStatus to
                        // "N" and replace the status just taken from the PAN's fourth character
                        // with "Z".
                        dr["IsPANValidationReq"] = false;
                        dr["PANStatus"] = "N";
                        dr["DeducteeStatus"] = "Z"; //New for the deductee detail as per circular of PAN is not valid 
                    }

                    //Set DelayedDedMonthNo and DelayedDepMonthNo
                    if (dr["DateDeducted"].ToString() == "")
                    {
                        // A blank DateDeducted gives zero delay both ways. CalculateDueDate was
                        // not called in that case, so ChallanDueDate stays empty.
                        dr["DelayedDedMonth"] = 0;
                        dr["DelayedDepMonth"] = 0;
                    }
                    else
                    {
                        // Deduction delay runs from the payment date to the deduction date, with
                        // no due date. Deposit delay runs from the deduction date to the challan
                        // date and is 0 unless the challan date falls after ChallanDueDate.
                        dr["DelayedDedMonth"] = MonthDifference(dr["DatePayment"].ToString(), dr["DateDeducted"].ToString());
                        dr["DelayedDepMonth"] = MonthDifference(dr["DateDeducted"].ToString(), dr["ChlnDT"].ToString(), dr["ChallanDueDate"].ToString());
                    }

                    // Zero months force the matching amount to 0; otherwise this method leaves the
                    // amounts unset.
                    if (dr["DelayedDedMonth"].ToString() == "0")
                    {
                        dr["DelayedDedAmt"] = 0;
                    }
                    if (dr["DelayedDepMonth"].ToString() == "0")
                    {
                        dr["DelayedDepAmt"] = 0;
                    }
                    if (dr["DelayedDedMonth"].ToString() == "0" && dr["DelayedDepMonth"].ToString() == "0")
                    {
                        // TotInterest is set to 0 only when both delays are zero.
                        dr["TotInterest"] = 0;
                    }
                }
                dtTemp.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }

        }
        public int MonthDifference(string FirstDate, string SecondDate, string strChlDueDate="")
        {
            // Dates are ddmmyyyy strings, and identical strings return 0 at once. Otherwise each
            // date is rebuilt as dd/mm/yyyy and parsed with Convert.ToDateTime, which reads it in
            // the day-month order of the current culture.
            if (FirstDate.ToString() == SecondDate.ToString())
            {
                return 0;
            }
            else
            {
                DateTime first = Convert.ToDateTime(FirstDate.Substring(0, 2).ToString() + "/" + FirstDate.Substring(2, 2).ToString() + "/" + FirstDate.Substring(4, 4).ToString());
                DateTime second = Convert.ToDateTime(SecondDate.Substring(0, 2).ToString() + "/" + SecondDate.Substring(2, 2).ToString() + "/" + SecondDate.Substring(4, 4).ToString());
                int length;

                if (strChlDueDate != "")
                {
                    // With a due date, the result is 0 unless the second date is after the due
                    // date; otherwise it is the months between the two dates counting both end
                    // months, plus one. Example: 10052013 and 20062013 with due date 07062013 give
                    // 6 - 5 + 1 = 2, then 3.
                    DateTime DueDt = Convert.ToDateTime(strChlDueDate.Substring(0, 2) + "/" + strChlDueDate.Substring(2, 2).ToString() + "/" + strChlDueDate.Substring(4, 4).ToString());
                    if (second > DueDt)
                    {
                        length = (second.Month + second.Year * 12) - (first.Month + first.Year * 12) + 1;
                        length = length + 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    // Without a due date, the result is the month difference plus one, then one
                    // more if positive. Examples: 15042013 to 10062013 gives 2 + 1 = 3, then 4;
                    // two dates in April give 1, then 2; a second date one month earlier gives 0,
                    // and two or more months earlier returns 0.
                    length = (second.Month + second.Year * 12) - (first.Month + first.Year * 12) + 1;
                    if(length < 0)
                    {
                        return 0;
                    }
                    if (length > 0)
                    {
                        length = length + 1;
                    }
                }
                return length;
            }
        }
        public string CalculateDueDate(string strDedDate)
        {
            string strDay = null;
            string strMonth = null;
            string strYear = null;
            string strDueDate = null;

            // Takes a ddmmyyyy date and returns its due date in the same form. March, except on
            // form 27EQ, is due on 30 April of the same year; December is due on 7 January of the
            // next year; any other month is due on the 7th of the following month.
            strDay = strDedDate.Substring(0, 2);
            strMonth = strDedDate.Substring(2, 2);
            strYear = strDedDate.Substring(4, 4);


            if (strMonth == "03" & strFormNo != "27EQ")
            {
                strDueDate = "3004" + strYear;
            }
            else
            {
                if (strMonth == "12")
                {
                    // Example: 15122013 gives "0701" + 2014 = "07012014".
                    strDueDate = "0701" + (Convert.ToInt32(strYear) + 1);
                }
                else
                {
                    // Months 09 to 11 give a two-digit next month, so no leading zero is added:
                    // 20102013 gives "07112013". Earlier months get "070", e.g. 05042013 gives
                    // "07052013". On form 27EQ, March also falls here: 15032014 gives "07042014".
                    if (Convert.ToInt32(strMonth) > 8)
                    {
                        strDueDate = "07" + (Convert.ToInt32(strMonth) + 1) + strYear;
                    }
                    else
                    {
                        strDueDate = "070" + (Convert.ToInt32(strMonth) + 1) + strYear;
                    }
                }
            }

            strDay = strDueDate.Substring(0, 2);
            strMonth = strDueDate.Substring(2, 2);
            strYear = strDueDate.Substring(4, 4);

            DateTime dt;
            dt = new DateTime();
            // Parsed as yyyy/MM/dd only to find the weekday.
            dt = Convert.ToDateTime(strYear + "/" + strMonth + "/" + strDay);

            //If Due Date is Sunday then Add 1 day
            if (dt.DayOfWeek.ToString() == "Sunday")
            {
                // A Sunday due date moves forward one day: a 7th becomes the 8th of the same
                // month, and 30 April becomes 1 May.
                if (strDay == "07") //For Apr-Aug month
                {
                    strDueDate = "08" + strMonth + strYear;
                }
                else if (strDay == "30") //For Sep-Mar month
                {
                    strDueDate = "0105" + strYear;
                }
            }
            return strDueDate;
        }
        public void FillDataForSalary(System.Data.DataTable dtTemp, string[] value, int ColCount = 0)
        {
            try
            {
                dr = dtTemp.NewRow();
                // Walks table columns with i and file fields with k. After columns 14 and 22, i
                // jumps two extra, so the 16(ii)/16(iii) and 80CCE/OTHERS columns get no file
                // value. Field k therefore lands in column k up to field 14, in column k + 2 for
                // fields 15 to 20, and in column k + 4 after that, e.g. field 21 in Gross VIA
                // (column 25).
                int k = 0;
                for (int i = 0; i <= ColCount - 1; i++)
                {
                    if (value[k].ToString() == "")
                    {
                        // Blank fields are handled as in FillData, but without the Dcode rule.
                        if (dtTemp.Columns[i].DataType.ToString() == "System.Decimal" || dtTemp.Columns[i].DataType.ToString() == "System.Int32"
                            || dtTemp.Columns[i].DataType.ToString() == "System.Int64")
                        {
                            dr[i] = 0;
                        }
                        else if (dtTemp.Columns[i].DataType.ToString() == "System.Char" || dtTemp.Columns[i].DataType.ToString() == "System.String")
                        {
                            dr[i] = "";
                        }
                    }
                    else
                    {
                        if (dtTemp.Columns[i].DataType.ToString() == "System.UInt32" || dtTemp.Columns[i].DataType.ToString() == "System.UInt16")
                        {
                            // Unsigned columns take Convert.ToInt64 of the text, so a field with a
                            // decimal point throws and, through the catch, the row is not added;
                            // FillData rounds such values instead.
                            dr[i] = Convert.ToInt64(value[k]);
                        }
                        else
                        {
                            dr[i] = value[k];
                        }
                    }
                    k = k + 1;
                    if (i == 14 || i == 22)
                    {
                        i = i + 2;
                    }
                }

                dtTemp.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }

        }

        public void DeducteeRecDetails()
        {
            try
            {
                // dtDDRec's eight columns match the order of the object array FillDeducteeData
                // adds: line, name, form, PAN, verify prompt, the name and status that
                // UpdateDeducteeRecordData fills, and the year.
                dtDDRec.Columns.Add("Line",System.Type.GetType("System.UInt32"));
                dtDDRec.Columns.Add("Name",System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("FormNo",Type.GetType("System.String"));
                dtDDRec.Columns.Add("PAN",System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("Verify",System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("TracesName",System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("Status",System.Type.GetType("System.String"));
                dtDDRec.Columns.Add("FinYear", System.Type.GetType("System.String"));

                // dtCertValidation's seven base columns match the array FillDeducteeData adds.
                // GetData calls this method only when dtDDRec has no columns, so these columns are
                // added once per instance.
                dtCertValidation.Columns.Add("DeducteeCode");
                dtCertValidation.Columns.Add("DeducteeName");
                dtCertValidation.Columns.Add("AOCert");
                dtCertValidation.Columns.Add("PAN");
                dtCertValidation.Columns.Add("Verify");
                dtCertValidation.Columns.Add("FY");
                dtCertValidation.Columns.Add("Reason");
                // For AppName "DNF1", eleven more columns are added. The first nine are renamed to
                // spaced names such as "Valid From", so code must look them up by those names; the
                // last two keep the names they were created with.
                if (frmTRACES.AppName == "DNF1")
                {
                    dtCertValidation.Columns.Add("TracesCertificateNumber").ColumnName = "Traces Certificate Number";
                    dtCertValidation.Columns.Add("TracesDeducteeName").ColumnName = "Traces Deductee Name";
                    dtCertValidation.Columns.Add("ValidFrom").ColumnName = "Valid From";
                    dtCertValidation.Columns.Add("CancelDate").ColumnName = "Cancel Date";
                    dtCertValidation.Columns.Add("ValidUpto").ColumnName = "Valid Upto";
                    dtCertValidation.Columns.Add("Section").ColumnName = "Section";
                    dtCertValidation.Columns.Add("TDSRate").ColumnName = "TDS Rate";
                    dtCertValidation.Columns.Add("CertificateLimit").ColumnName = "Certificate Limit";
                    dtCertValidation.Columns.Add("TracesAmountConsumed").ColumnName = "Traces Amount Consumed";
                    dtCertValidation.Columns.Add("AmountConsumed");
                    dtCertValidation.Columns.Add("BalanceAmount");
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Complete the Data for the Deductee Table.
        /// </summary>
        public void FillDeducteeData()
        {
            try
            {
                // Adds one dtDDRec row per dtDD row, with the year shown as "2013-14" for
                // strFinYear "201314". Rows whose Remark1 is "A" (in any case) also go into
                // dtCertValidation, and from 201314 on only when no row with the same PAN and
                // AOCert is already there.
                for (int i = 0; i <= dtDD.Rows.Count - 1; i++)
                {

                    dtDDRec.Rows.Add(new object[] { dtDD.Rows[i]["Line"], dtDD.Rows[i]["Name"], strFormNo, dtDD.Rows[i]["PAN"],"<<Click Here>>", "","",strFinYear.Substring(0,4)+"-"+strFinYear.Substring(4,2) });
                    if (Convert.ToInt64(strFinYear) >= 201314)
                    {
                        DataRow[] drDD = dtCertValidation.Select("PAN = '" + dtDD.Rows[i]["PAN"].ToString() + "' and  AOCert = '" + dtDD.Rows[i]["AOCertNo"].ToString() + "'");
                        if (drDD.Length == 0)
                        {
                            if (dtDD.Rows[i]["Remark1"].ToString().ToUpper() == "A")
                            {
                                dtCertValidation.Rows.Add(new object[] { "",dtDD.Rows[i]["Name"], dtDD.Rows[i]["AOCertNo"], dtDD.Rows[i]["PAN"], "<<Click Here>>", strFinYear.Substring(0, 4) + "-" + strFinYear.Substring(4, 2), "" });
                            }
                        }
                    }
                    else
                    {
                        // Returns before 201314 have no AOCertNo column: the certificate number is blank.
                        if (dtDD.Rows[i]["Remark1"].ToString().ToUpper() == "A")
                        {
                            dtCertValidation.Rows.Add(new object[] { "",dtDD.Rows[i]["Name"], "", dtDD.Rows[i]["PAN"], "<<Click Here>>", strFinYear.Substring(0, 4) + "-" + strFinYear.Substring(4, 2) ,""});
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }

        }

        public void UpdateDeducteeRecordData(string FileNm)
        {
            try
            {
                string[] strFile;
                DataRow[] dr;
                // Reads a ';'-separated file line by line: field 1 is the PAN, field 2 the name
                // and field 3 the status. A line whose PAN matches dtDDRec rows updates all of
                // them, unless the first match already has status "Active", so a PAN once marked
                // Active keeps its name and status against later lines.
                StreamReader srFile = new StreamReader(FileNm);

                while (!(srFile.Peek() == -1))
                {
                    try
                    {
                        strFile = srFile.ReadLine().Split(';');
                        dr = dtDDRec.Select("PAN ='" + strFile[1] + "'");
                        if (dr.Length != 0)
                        {
                            // ItemArray[6] is the Status column.
                            if (dr[0].ItemArray[6].ToString() != "Active")
                            {
                                for (int i = 0; i < dr.Length; i++)
                                {
                                    dr[i]["TracesName"] = strFile[2].ToString();
                                    dr[i]["Status"] = strFile[3].ToString();
                                }
                                if (dr.Length != 0)
                                {
                                    // AcceptChanges commits the edits across the whole table, so
                                    // the rows no longer show as modified.
                                    dtDDRec.AcceptChanges();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A bad line, such as one with fewer than four fields, shows a message,
                        // and reading goes on with the next line.
                        MessageBox.Show(ex.Message, "Traces");
                    }
                }
                srFile.Close();
                srFile.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Traces");
            }
        }


        #endregion
        #region PAN Validation Methods
        public bool IsValidPAN(string strPAN)
        {
            // Requires exactly ten characters and none of the three placeholder values, compared
            // without case. After uppercasing, positions 0-2, 4 and 9 must be letters, position 3
            // one of A B C F G H J L P T, and positions 5-8 digits. "ABCPX1234Z" passes and
            // "ABCDX1234Z" fails at position 3. Lowercase input passes like its uppercase form,
            // and null throws at the Length check.
            bool blnVal = true;

            string alpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string forthCharacter = "ABCFGHJLPT";
            string number = "1234567890";

            if (strPAN == "")
            {
                blnVal = false;
            }
            else if (strPAN.Length != 10)
            {
                blnVal = false;
            }
            else if (strPAN.ToUpper() == "PANAPPLIED" || strPAN.ToUpper() == "PANNOTAVBL" || strPAN.ToUpper() == "PANINVALID")
            {
                blnVal = false;
            }
            else
            {
                char[] charArr = strPAN.ToUpper().ToCharArray();

                if (!alpha.Contains(charArr[0]) || !alpha.Contains(charArr[1]) || !alpha.Contains(charArr[2])
                  || !forthCharacter.Contains(charArr[3]) || !alpha.Contains(charArr[4]) || !alpha.Contains(charArr[9]))
                {
                    blnVal = false;
                }
                if (!number.Contains(charArr[5]) || !number.Contains(charArr[6]) || !number.Contains(charArr[7])
                    || !number.Contains(charArr[8]))
                {
                    blnVal = false;
                }
            }

            return blnVal;
        }
        #endregion

        #region User Defined Methods
        public DataTable LoadingConfigFiles(string filename)
        {
            // Reads an XML file into a DataSet and returns a copy of its first table, so the
            // result outlives the disposed DataSet. A file that yields no table makes Tables[0]
            // throw.
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(filename);
                DataTable dtNew = new DataTable();
                dtNew = ds.Tables[0].Copy();
                return dtNew;
            }
        }
        #endregion
    }
}
