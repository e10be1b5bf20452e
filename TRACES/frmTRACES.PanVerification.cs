/*
 * Looks up PANs on an embedded web page and runs the bulk-verification tab of the same form.
 * PanVerification fills the page's form for each grid row, waits, then reads back the name and
 * status. Within one run it caches repeated PANs. Active results go to a per-strTAN text file, a
 * MSG_ result file and an Excel workbook when AppName is DNF or DNF1, and to a database table for
 * any other AppName. A config text file sets how many rows run between pauses and how long each
 * pause lasts. Other handlers load the page when its tab is selected, build the certificate grid
 * from a database or an Excel sheet, export grids as tab-separated text, and track the Excel
 * process they start so it can be ended afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace TRACES
{
    public partial class frmTRACES : Form
    {
        #region PAN VERIFICATION
        /// <summary>
        /// method to verify PAN number
        /// </summary>
        /// <param name="blnBulk"></param>
        /// <param name="iRow"></param>
        public void PanVerification(bool blnBulk, int iRow = 0)
        {
            // strOpConn is split on '~'. Element 0 picks the database kind ("ACCESS" or other) and
            // is also passed to the insert call below.
            string[] strConnOpen = strOpConn.Split('~');
            string strContent = "";
            int iEndRow = 0;
            string strFilename = "";
            int Sleepcount = 0;
            int SleepTime = 0;
            int cntPan = 0;
            // For DNF and DNF1, results go to a text file in the startup folder named from strTAN.
            // The header line is written only when the file is new, so later runs append under the
            // same header.
            if (AppName == "DNF" || AppName == "DNF1")
            {
                strFilename = strTAN.ToString() + "_PanVerification.txt";
                if (!File.Exists(Application.StartupPath + "/" + strFilename))
                {
                    strContent = "Date" + ";" + "PAN" + ";" + "Name" + ";" + "Status" + ";";
                    strContent = strContent + "\r\n";
                    // Code page 1254 is used for every file this form writes, so anything reading
                    // these files must decode them the same way.
                    Encoding enc = Encoding.GetEncoding(1254);
                    Byte[] buffer = enc.GetBytes(strContent);
                    string uploadpath = Application.StartupPath + "/" + strFilename;
                    FileStream fs = new FileStream(uploadpath, FileMode.Create, FileAccess.Write);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(buffer, 0, buffer.Length);
                    bw.Flush();
                    bw.Close();
                    fs.Close();
                    fs.Dispose();
                    strContent = "";
                }
            }

            // The config holds "batch,pause" on one line and is created with 25,30 when missing.
            // SleepTime gets the first value, which is compared with the row counter. Sleepcount
            // gets the second, which is passed to Wait. So the default pauses after every 25 rows.
            if (!File.Exists(Application.StartupPath + @"\PanVerificationConfig.txt"))
            {
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + @"\PanVerificationConfig.txt"))
                {
                    sw.WriteLine("25,30");
                    SleepTime = 25;
                    Sleepcount = 30;
                }
            }
            else
            {
                using (StreamReader sr = new StreamReader(Application.StartupPath + @"\PanVerificationConfig.txt"))
                {
                    // Only the first line is read. Both parts must parse as Int16, or Convert
                    // throws here, before the try block starts.
                    string[] ss = sr.ReadLine().Split(',');
                    SleepTime = Convert.ToInt16(ss[0].ToString());
                    Sleepcount = Convert.ToInt16(ss[1].ToString());
                }                
            }
            
            if (blnBulk)
            {   //*** Bulk Verification, last grid row is the empty new row
                // Rows.Count - 2 skips the grid's trailing new row, so 10 grid rows give indices 0
                // through 8. Bulk calls pass iRow 0 by default and so cover the whole grid; single
                // calls cover only row iRow.
                iEndRow = dtGridPanVerify.Rows.Count - 2;
                lblCurrRow.Visible = true;
            }
            else
            {   //*** Single row verification
                iEndRow = iRow;
                lblCurrRow.Visible = false;
            }
            try
            {
                //*** For non existing PAN in Traces which are repeated in different deductees
                //*** no need to repeatedly enquiry in Traces website for same PAN
                Hashtable hPAN = new Hashtable();
                // hPAN maps each PAN to the name found on the site, and hPANStatus maps it to the
                // status. Both live only for this call and are filled only in bulk mode. A PAN
                // repeated later in the grid copies the first result instead of querying the site
                // again.
                Hashtable hPANStatus = new Hashtable();

                for (int i = iRow; i <= iEndRow; i++)
                {
                    cntPan++;
                    //***If Same PAN for different Deductee
                    if (hPAN.Contains(dtGridPanVerify.Rows[i].Cells[3].Value.ToString()))
                    {
                        //***Name and Status are held in grid, no DB fetch
                        dtGridPanVerify[5, i].Value = hPAN[dtGridPanVerify[3, i].Value.ToString()];
                        // The copied row's status is then overwritten with "Already Verified", and
                        // the check below skips the web lookup for it.
                        dtGridPanVerify[6, i].Value = hPANStatus[dtGridPanVerify[3, i].Value.ToString()];
                        dtGridPanVerify.Rows[i].Cells[6].Value = "Already Verified";
                    }

                    if (dtGridPanVerify.Rows[i].Cells[6].Value.ToString() != "Already Verified")
                    {
                        try
                        {
                            // The form fields are cleared, and DoEvents lets the page take that
                            // change before the PAN (column 3) and the type value (column 2) are
                            // set and Go is clicked. Any error finding these elements is
                            // swallowed, and the row still goes on to the wait and the status
                            // check.
                            dtGridPanVerify.Rows[i].Selected = true;
                            webBrowser1.Document.GetElementById("pannumber").SetAttribute("value", "");
                            webBrowser1.Document.GetElementById("frmType1").SetAttribute("value", "");
                            Application.DoEvents();
                            webBrowser1.Document.GetElementById("pannumber").SetAttribute("value", dtGridPanVerify.Rows[i].Cells[3].Value.ToString());
                            webBrowser1.Document.GetElementById("frmType1").SetAttribute("value", dtGridPanVerify.Rows[i].Cells[2].Value.ToString());
                            webBrowser1.Document.GetElementById("clickGo1").InvokeMember("click"); 
                        }
                        catch (Exception ex) { }
                        Application.DoEvents();
                        // Results are read only if the browser reports "Done" after the wait.
                        // Otherwise the row keeps its old values, is not cached and stores no
                        // result.
                        Wait(3);
                        if (webBrowser1.StatusText == "Done")
                        {
                            if (blnBulk)
                            {
                                lblCurrRow.Text = "Current row : " + (i + 1).ToString();
                            }

                            // When the page's message element has text, that text becomes the
                            // status and the name column is not touched. Otherwise both status and
                            // name are read from their own elements.
                            if (webBrowser1.Document.GetElementById("message").OuterText != null)
                            {
                                dtGridPanVerify[6, i].Value = webBrowser1.Document.GetElementById("message").OuterText;
                            }
                            else
                            {
                                dtGridPanVerify[6, i].Value = webBrowser1.Document.GetElementById("status").OuterText;
                                dtGridPanVerify[5, i].Value = webBrowser1.Document.GetElementById("name").OuterText;
                                lblCurrRow.Text = "Current row : " + (i + 1).ToString();

                                string strValue = "";
                                // Only a status that trims and upper-cases to "ACTIVE" is stored.
                                // DNF and DNF1 buffer a "date;PAN;name;status;" line in
                                // strContent, which is flushed in batches. Other apps insert the
                                // row through c.procInsertInToPANVerifyTable, passing element 0 of
                                // strOpConn.
                                if (dtGridPanVerify[6, i].Value.ToString().ToUpper().Trim()=="ACTIVE")
                                {
                                    if (AppName == "DNF" || AppName == "DNF1")
                                    {
                                        strValue = Convert.ToString(dtGridPanVerify.Rows[i].Cells[3].Value) + ";" + Convert.ToString(dtGridPanVerify.Rows[i].Cells[5].Value) + ";" + Convert.ToString(dtGridPanVerify.Rows[i].Cells[6].Value) + ";";
                                        strContent = strContent + DateTime.Now.Date.ToString() + ";" + strValue + "\r\n";
                                    }
                                    if (AppName != "DNF" && AppName != "DNF1")
                                    {
                                        c.procInsertInToPANVerifyTable(strConnOpen[0], dtGridPanVerify.Rows[i].Cells[3].Value.ToString(), dtGridPanVerify.Rows[i].Cells[5].Value.ToString(), dtGridPanVerify.Rows[i].Cells[6].Value.ToString());
                                    }
                                }
                            }

                            if (blnBulk)
                            {
                                //Add value to Hashtable to avoid repeat same PAN
                                hPAN.Add(dtGridPanVerify[3, i].Value.ToString(), dtGridPanVerify[5, i].Value.ToString());
                                // Caching follows every completed bulk lookup, active or not. A
                                // PAN that is already cached never reaches this line, because its
                                // row was marked "Already Verified" above, so Add does not meet a
                                // duplicate key.
                                hPANStatus.Add(dtGridPanVerify[3, i].Value.ToString(), dtGridPanVerify[6, i].Value.ToString());
                                // Scrolls the grid so the row just checked is at the top.
                                dtGridPanVerify.FirstDisplayedScrollingRowIndex = i;
                            }
                            dtGridPanVerify.Rows[i].Selected = false;
                        }
                    }
                    
                    // cntPan counts every row, cached ones included. With a batch of 25 and rows 0
                    // to 59, buffered lines are flushed and a pause runs after rows 24 and 49; at
                    // row 59 the buffer is flushed with no pause. A batch value of 0 or less never
                    // equals cntPan, so only the last row triggers a flush.
                    if(SleepTime == cntPan || i== iEndRow)
                    {
                        if (AppName == "DNF" || AppName == "DNF1")
                        {   //*** Write all pan values in a file
                            if (strContent.Trim() != "")
                            {
                                Encoding enc = Encoding.GetEncoding(1254);
                                string uploadpath = Application.StartupPath + "/" + strFilename;
                                Byte[] buffer = enc.GetBytes(strContent);
                                // The buffer is appended only when the results file exists; for
                                // DNF and DNF1 it was created at the start of the call. strContent
                                // is cleared only after the append succeeds.
                                if (File.Exists(uploadpath))
                                {
                                    FileStream fs = new FileStream(uploadpath, FileMode.Append, FileAccess.Write);
                                    BinaryWriter bw = new BinaryWriter(fs);
                                    bw.Write(buffer, 0, buffer.Length);
                                    bw.Flush();
                                    bw.Close();
                                    fs.Close();
                                    fs.Dispose();
                                    strContent = "";
                                }
                            }
                        }
                        if(i !=iEndRow)
                        {
                            lblWaitPeriod.Visible = true;
                            lblWaitPeriod.Text = "Wait period is " + Convert.ToString(Sleepcount) + " second.";
                            Wait(Sleepcount);
                            lblWaitPeriod.Visible = false;
                            // The counter resets only when a pause is taken, so each batch is
                            // counted from the last pause.
                            cntPan = 0;
                        }
                    }
                }
                
                // The database connection is closed after the loop for non-DNF apps. This is why
                // the single-row click handler reopens it before every call.
                if (AppName != "DNF" && AppName != "DNF1")
                {
                    if (strConnOpen[0] == "ACCESS")
                        c.ConAccess.Close();
                    else
                        c.conSQL.Close();
                }
                // Export is enabled only after a run finishes without an exception.
                btnExportExcel.Enabled = true;
                if (AppName == "DNF" || AppName == "DNF1")
                {
                    // The MSG_ file is recreated holding "1 - Successful"; the error path writes
                    // "2 - " plus the exception message to the same file. The workbook is then
                    // updated, and the closing message box is kept on top by a TopMost owner form.
                    Encoding enc = Encoding.GetEncoding(1254);
                    string uploadpath = Application.StartupPath + "/" + strFilename;
                    strContent = "1 - Successful";
                    Byte[] buffer = enc.GetBytes(strContent);
                    uploadpath = Application.StartupPath + "/MSG_" + strFilename;
                    FileStream fs = new FileStream(uploadpath, FileMode.Create, FileAccess.Write);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(buffer, 0, buffer.Length);
                    bw.Flush();
                    bw.Close();
                    fs.Close();
                    fs.Dispose();
                    strContent = "";
                    UpdateExcelFile();
                    MessageBox.Show(new Form { TopMost = true }, "Verification Complete ", "Traces");
                }
            }
            catch (Exception e)
            {
                // The same message is shown for any exception that reaches this handler.
                MessageBox.Show("Internet Connection failed!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                if (AppName != "DNF" && AppName != "DNF1")
                {
                    if (strConnOpen[0] == "ACCESS")
                        c.ConAccess.Close();
                    else
                        c.conSQL.Close();
                }
                if (AppName == "DNF" || AppName == "DNF1")
                {
                    // Lines buffered since the last flush are appended before the error code is
                    // written, so active results found before the failure are kept.
                    Encoding enc1 = Encoding.GetEncoding(1254);
                    Byte[] buffer = enc1.GetBytes(strContent);
                    string uploadpath = Application.StartupPath + "/" + strFilename;
                    if (File.Exists(uploadpath))
                    {
                        FileStream fs = new FileStream(uploadpath, FileMode.Append, FileAccess.Write);
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(buffer, 0, buffer.Length);
                        bw.Flush();
                        bw.Close();
                        fs.Close();
                        fs.Dispose();
                    }
                    strContent = "2 - " + e.Message;
                    buffer = enc1.GetBytes(strContent);
                    uploadpath = Application.StartupPath + "/MSG_" + strFilename;
                    FileStream fs1 = new FileStream(uploadpath, FileMode.Create, FileAccess.Write);
                    BinaryWriter bw1 = new BinaryWriter(fs1);
                    bw1.Write(buffer, 0, buffer.Length);
                    bw1.Flush();
                    bw1.Close();
                    fs1.Close();
                    fs1.Dispose();
                    strContent = "";
                }
            }
        }

        #endregion

        #region EVENTS
        /// <summary>
        /// Datagrid cell click event
        /// call pan verification if clicked verified column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtGridPanVerify_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is the Verify link column. Non-DNF apps reopen the table first, because
            // PanVerification closes the connection when it ends. The run then covers only the
            // clicked row.
            if (e.ColumnIndex == 4)
            {
                if (AppName != "DNF" && AppName != "DNF1")
                    OpenPanVerifyTable(strOpConn.Split('~'));
                PanVerification(false, e.RowIndex);
            }
        }

        private void tabMain_Click(object sender, EventArgs e)
        {
            if (tabMain.SelectedTab.Name == "tblPANVerify")
            {
                // Navigates only on the first visit, or when the browser has moved off the PAN
                // verification page, so switching tabs does not reload a page already shown.
                // DocComplete is reset before navigating, and Loading is called afterwards.
                if (!blnPanPageLoaded || !Convert.ToString(webBrowser1.Url).Contains("/app/ded/panverify.xhtml"))
                {
                    DocComplete = false;
                    webBrowser1.Refresh();
                    webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/panverify.xhtml");
                    Loading();
                    blnPanPageLoaded = true;
                }
            }
        }
        private void btnValidate_Click(object sender, EventArgs e)
        {
            // Runs only in bulk mode. Each row except the trailing new row is validated when its
            // first column holds a value.
            if (blnBulkVerification)
            {
                for (int i = 0; i < dtGridCertificate.Rows.Count - 1; i++)
                {
                    if (dtGridCertificate[0, i].Value != null && dtGridCertificate[0, i].Value != "")
                    {
                        ValidateCertificate(i);
                    }
                }
                MessageBox.Show("Validation Complete.", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("This option is available for [Bulk Verification].", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
       
        #endregion

        /// <summary>
        /// convert datagridview into excel
        /// </summary>
        /// <param name="dGV"></param>
        private void ToCsV(DataGridView dGV)
        {
            // Builds tab-separated text: first the header texts, then each row, with a tab after
            // every value. RowCount - 1 skips the trailing new row. Each export overwrites the
            // previous file.
            string stOutput = "";
            string sHeaders = "";
            Encoding enc = Encoding.GetEncoding(1254);
            for (int j = 0; j < dGV.Columns.Count; j++)
                sHeaders = sHeaders.ToString() + Convert.ToString(dGV.Columns[j].HeaderText) + "\t";
            stOutput += sHeaders + "\r\n";
            for (int i = 0; i < dGV.RowCount - 1; i++)
            {
                string stLine = "";
                for (int j = 0; j < dGV.Rows[i].Cells.Count; j++)
                    stLine = stLine.ToString() + Convert.ToString(dGV.Rows[i].Cells[j].Value) + "\t";
                stOutput += stLine + "\r\n";
            }

            Byte[] buffer = enc.GetBytes(stOutput);
            string uploadpath = Application.StartupPath + "/PANVerifiedData.xls";
            FileStream fs = new FileStream(uploadpath, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(buffer, 0, buffer.Length);
            bw.Flush();
            bw.Close();
            fs.Close();
            fs.Dispose();

            // Process.Start on a file path opens it with the application registered for its
            // extension, here .xls.
            System.Diagnostics.Process.Start(uploadpath);
            return;
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            ToCsV(dtGridPanVerify);
        }
        private void btnLowerRateExport_Click(object sender, EventArgs e)
        {
            ToCsV(dtGridCertificate);
        }
              

        #region Update Excel file
        /// <summary>
        /// The Excel application, workbook and sheet are held in fields while UpdateExcelFile runs.
        /// The process ID tracked with them is used to end the process after Quit.
        /// </summary>
        private Excel.Application MyApp;
        private Excel.Workbook MyBook;
        private Excel.Worksheet MySheet;

        private void UpdateExcelFile()
        {
            try
            {
                // StoreExcelProcess records the running Excel process IDs. After the workbook
                // opens, GetExcelProcessId keeps the ID of an Excel process missing from that
                // record, and KillProcess ends that process after Quit.
                MyApp = new Excel.Application();
                StoreExcelProcess();
                MyApp.Visible = false;
                MyBook = MyApp.Workbooks.Open(ExcelFileNm, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The workbook at ExcelFileNm must contain a sheet named "PAN Verification". If it
                // doesn't, the exception is caught below and its message shown.
                MySheet = MyBook.Sheets["PAN Verification"];
                GetExcelProcessId();

                // Row 1 holds the three summary headings and row 2 their counts, which are written
                // after the loop. Row 4 holds the table headings, and data starts at row 5, so
                // three grid rows fill rows 5 to 7.
                int iStart = 1; //Write starting rows
                int intAlreadyVerPan = 0; //****  Already Verify PAN 
                int intNotPresentPan = 0; //**** PAN not in ITD
                int intVerifiedPan = 0; //****  Verified
                MySheet.Cells[iStart, "A"] = "Already Verify PAN";
                MySheet.Cells[iStart, "B"] = "PAN not in ITD";
                MySheet.Cells[iStart, "C"] = "Verified";
                MySheet.get_Range("A" + iStart.ToString() + ":C" + iStart + "").Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.get_Range("A" + iStart + "", "C" + iStart + "").Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                iStart = iStart + 3;

                //Headings
                MySheet.Cells[iStart, "A"] = "PAN";
                // The deductee name comes from grid column 1 and the name found on the site from
                // column 5.
                MySheet.Cells[iStart, "B"] = "PAN Name in deductee";
                MySheet.Cells[iStart, "C"] = "PAN Name in Traces";
                MySheet.Cells[iStart, "D"] = "Status";
                MySheet.get_Range("A" + iStart.ToString() + ":D" + iStart + "").Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.get_Range("A" + iStart + "", "D" + iStart + "").Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                iStart = iStart + 1;

                // Writes every grid row except the trailing new row, bordering each one as it
                // goes.
                for (int i = 0; i < dtGridPanVerify.Rows.Count - 1; i++)
                {
                    MySheet.Cells[iStart, "A"] = dtGridPanVerify.Rows[i].Cells[3].Value.ToString();
                    MySheet.Cells[iStart, "B"] = dtGridPanVerify.Rows[i].Cells[1].Value.ToString();
                    MySheet.Cells[iStart, "C"] = dtGridPanVerify.Rows[i].Cells[5].Value.ToString();
                    MySheet.Cells[iStart, "D"] = dtGridPanVerify.Rows[i].Cells[6].Value.ToString();

                    // Counting uses the exact text. "Already Verified" and "Active" are counted
                    // under their own headings, and every other status, including page messages
                    // and "ACTIVE" in other casing, counts as not in ITD. For example, statuses
                    // Active, Already Verified and one message text give counts of 1, 1 and 1.
                    if (dtGridPanVerify.Rows[i].Cells[6].Value.ToString() == "Already Verified")
                    { intAlreadyVerPan = intAlreadyVerPan + 1; }
                    //if pan exists set them as verified
                    else if (dtGridPanVerify.Rows[i].Cells[6].Value.ToString() == "Active")
                    {
                        intVerifiedPan = intVerifiedPan + 1;
                    }
                    else if (dtGridPanVerify.Rows[i].Cells[6].Value.ToString() != "Active" && dtGridPanVerify.Rows[i].Cells[6].Value.ToString() != "Already Verified")
                    {
                        intNotPresentPan = intNotPresentPan + 1;
                    }
                    else if (dtGridPanVerify.Rows[i].Cells[6].Value.ToString() == "Active")
                    { intVerifiedPan = intVerifiedPan + 1; }
                    MySheet.get_Range("A" + iStart.ToString() + ":D" + iStart + "").Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    MySheet.get_Range("A" + iStart + "", "D" + iStart + "").Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                    iStart = iStart + 1;
                }

                MySheet.Columns.AutoFit();

                // The counts go into row 2 only after every row has been scanned. Columns are then
                // fitted again so the counts fit too.
                MySheet.Cells[2, "A"] = intAlreadyVerPan; //AlreadyVerPan
                MySheet.Cells[2, "B"] = intNotPresentPan; //PAN not present
                MySheet.Cells[2, "C"] = intVerifiedPan; //Verified
                MySheet.get_Range("A2:C2").Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                MySheet.Cells.get_Range("A2", "C2").Cells.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                MySheet.Columns.AutoFit();

                // The workbook is saved and closed and Excel is quit before the kill, so the
                // changes are on disk before the process ends.
                MyBook.Save();
                MyBook.Close(true, Type.Missing, Type.Missing);
                MyApp.Workbooks.Close();
                MyApp.Quit();
                KillProcess(strStoreProcessId);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Use process name and process id to kill particular process id
        /// </summary>
        /// <param name="strProcessId"></param>
        private void KillProcess(string strProcessId)
        {
            try
            {
                // IDs are compared as strings, and only an Excel process whose ID equals the
                // stored one is killed. Errors, such as a process that has already exited, are
                // ignored.
                Process[] processCollection = Process.GetProcessesByName("Excel");
                foreach (Process process in processCollection)
                {
                    if (strProcessId.ToString() == process.Id.ToString())
                    {
                        process.Kill();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Use process name to get the process id of current executing app
        /// </summary>
        private void GetExcelProcessId()
        {
            try
            {
                // Each Excel process not in ArryExcel overwrites strStoreProcessId, so if several
                // are new the last one listed is kept. If none is new, the previously stored value
                // stays.
                Process[] processCollection = Process.GetProcessesByName("Excel");
                foreach (Process process in processCollection)
                {
                    if (!ArryExcel.Contains(process.Id))
                    {
                        strStoreProcessId = process.Id.ToString();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Get all Excel processes which are currently executing in System
        /// </summary>
        private void StoreExcelProcess()
        {
            // ArryExcel is cleared first, so it holds only the processes found on this call. An
            // error keeps whatever was added before it.
            ArryExcel.Clear();
            try
            {
                Process[] processCollection = Process.GetProcessesByName("Excel");
                foreach (Process process in processCollection)
                {
                    ArryExcel.Add(process.Id);
                }
            }
            catch (Exception e)
            {
            }
        }

        #endregion
        /// <summary>
        /// Closing disposes the form. FormClosed then ends the whole process with exit code 0.
        /// </summary>
        private void frmTRACES_FormClosing(object sender, FormClosingEventArgs e)
            {
            Dispose();
            this.Close();
        }

        private void tblPANVerify_Click( object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the form disposes and closes it, the same way as the closing handler.
        /// </summary>
        private void frmTRACES_Leave(object sender, EventArgs e)
            {
            Dispose();
            this.Close();
        }

        private void frmTRACES_FormClosed(object sender, FormClosedEventArgs e)
            {
            // Environment.Exit ends the process, so nothing keeps running once the form has
            // closed.
            Environment.Exit(0);
        }

      private void fraReqCon_Paint(object sender, PaintEventArgs e)
            {

            }

        private void pictureBox1_Click(object sender, EventArgs e)
            {

            }
        #region "BULK VERIFICATION"
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            // If the dialog is cancelled, FileName is empty and the text box is cleared.
            // btnDisplay_Click also accepts an .xls path typed into the box.
            op.Filter="Excel File (*.xlsx*)|*.xlsx*";
            op.ShowDialog();
            txtFile.Text=op.FileName.ToString();
        }
        private void rdBasedOnExcel_CheckedChanged(object sender, EventArgs e)
        {
            // Binding an empty table and clearing its columns resets the grid whenever the mode
            // changes. Excel mode enables file selection and disables Validate; the other mode
            // disables the file controls and enables bulk verification.
            dtGridCertificate.DataSource = new DataTable("Close");
            dtGridCertificate.Columns.Clear();
            if (rdBasedOnExcel.Checked)
            {
                txtFile.Enabled = true;
                btnOpen.Enabled = true;
                btnDisplay.Enabled = true;
                lblBasedOnExcel.Visible = true;
                btnValidate.Enabled = false;
            }
            else
            {
                txtFile.Enabled = false;
                btnOpen.Enabled = false;
                btnDisplay.Enabled = false;
                lblBasedOnExcel.Visible = false;
                btnBulkVerification.Enabled = true;
            }
        }
        private void btnDisplay_Click(object sender, EventArgs e)
        {
            if (txtFile.Text == "")
            {
                MessageBox.Show("Please select excel file.", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            btnDisplay.Enabled = false;
            DataTable dt = new DataTable();
            string strSelect = "";
            // The "where 1<>1" condition returns no rows but gives dt the grid's full 18-column
            // layout, so the rows added below line up with it. The FY value from ArrOpenConn[6]
            // has its single quotes doubled so it stays inside the SQL literal.
            strSelect = "Select DeducteeMaster.DeducteeCode,DeducteeName,'' as CertificateNo,PAN,'<<Click Here>>' as Verify,'" + Convert.ToString(ArrOpenConn[6]).Replace("'", "''") + "' as FY,'' as Reason,'' as [Traces Certificate Number],'' as [Traces Deductee Name],'' as [Valid From],'' as CancelDate,'' as [ValidUp to],'' as Section,'' as TDSRate,'' as [Certificate Limit],'' as [TracesAmount Consumed],'' as [Amount Consumed],'' as [Balance Amount] from DeducteeMaster inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where 1<>1";
            dt = c.FillDataGrid(strSelect, strOpConn).Tables[0];
            string strExcelConn = "";
            DataTable MyExcelData = new DataTable();
            DataTable dtDeductees = new DataTable();
            OleDbDataAdapter da = new OleDbDataAdapter();
            int iRow = 0;
            string strExtension = System.IO.Path.GetExtension(txtFile.Text.ToString());
            // .xls files use the Jet provider and .xlsx files the ACE provider. HDR=NO makes the
            // heading arrive as data row 0, and IMEX=1 reads mixed-type columns as text. Any other
            // extension leaves the connection string empty.
            if (strExtension.ToUpper() == ".XLS")
                strExcelConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txtFile.Text.ToString() + ";Extended Properties='Excel 8.0;HDR=NO;IMEX=1'";
            else if (strExtension.ToUpper() == ".XLSX")
                strExcelConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + txtFile.Text.ToString() + ";Extended Properties='Excel 12.0 Xml;HDR=NO;IMEX=1'";
            // Only the sheet named Sheet1 is read, and its first column must hold the PANs.
            string strQuery = "Select * From [Sheet1$]";
            using (OleDbDataAdapter oda = new OleDbDataAdapter(strQuery, strExcelConn))
            {
                oda.Fill(MyExcelData);

                // Deductees of the current company that have a LowerRate entry with ReasonLN 'A'
                // supply the code and name for matching PANs. CoCd has its quotes doubled for the
                // SQL literal.
                strQuery = "Select DeducteeMaster.DeducteeCode,DeducteeName,'' as CertificateNo,PAN from DeducteeMaster inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where ReasonLN ='A' and DeducteeMaster.Cocd ='" + Convert.ToString(CoCd).Replace("'", "''") + "'";
                dtDeductees = c.FillDataGrid(strQuery, strOpConn).Tables[0];

                for (iRow = 0; iRow < MyExcelData.Rows.Count; iRow++)
                {
                    //*** IF Heading COL#0 not equal to PAN, exit
                    if (iRow == 0 && MyExcelData.Rows[iRow][0].ToString().ToUpper() != "PAN")
                    {
                        // Row 0 must read "PAN" in any casing. Otherwise nothing is loaded and the
                        // button is enabled again.
                        MessageBox.Show("Heading is not matched as 'PAN'.", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        btnDisplay.Enabled = true;
                        return;
                    }
                    // Rows that fail c.IsValidPAN are skipped, and so is a PAN already in dt, so
                    // each PAN appears only once.
                    if (c.IsValidPAN(MyExcelData.Rows[iRow][0].ToString()))
                    {
                        var pans = new[] { MyExcelData.Rows[iRow][0].ToString() };
                        List<DataRow> listedRows = dt.AsEnumerable().Where(x => pans.Contains(x.Field<string>("PAN"))).ToList();
                        if (listedRows.Count == 0)
                        {
                            // The first matching deductee supplies the code and name, and its
                            // third value fills the certificate column only when it is non-empty.
                            // A PAN with no match is still added, with blank code and name. Every
                            // added row gets FY from ArrOpenConn[6] and leaves the result columns
                            // empty.
                            var x = dtDeductees.AsEnumerable()
                             .Where(m => m.Field<string>("PAN") == MyExcelData.Rows[iRow][0].ToString())
                             .Select(m => new { Val = m }).ToList();
                            if (x.Count >= 1)
                            {
                                if (!String.IsNullOrEmpty(x[0].Val.ItemArray[2].ToString()))
                                { dt.Rows.Add(x[0].Val.ItemArray[0].ToString(), x[0].Val.ItemArray[1].ToString(), x[0].Val.ItemArray[2].ToString(), MyExcelData.Rows[iRow][0], "<<Click Here>>", ArrOpenConn[6], "", "", "", "", "", "", "", "", "", "", "", ""); }
                                else { dt.Rows.Add(x[0].Val.ItemArray[0].ToString(), x[0].Val.ItemArray[1].ToString(), "", MyExcelData.Rows[iRow][0], "<<Click Here>>", ArrOpenConn[6], "", "", "", "", "", "", "", "", "", "", "", ""); }
                            }
                            else { dt.Rows.Add("", "", "", MyExcelData.Rows[iRow][0], "<<Click Here>>", ArrOpenConn[6], "", "", "", "", "", "", "", "", "", "", "", ""); }
                        }
                    }
                }
                // The grid is bound once all rows are added, and c.procFillGrid is then applied to
                // it.
                dtGridCertificate.DataSource = dt;
                c.procFillGrid(dtGridCertificate);
                btnDisplay.Enabled = true;
            }
        }
        private void rdDeducteeCertificate_CheckedChanged(object sender, EventArgs e)
        {
            string strSelect = "";
            txtFile.Text = "";
            dtGridCertificate.DataSource = new DataTable("Close");
            dtGridCertificate.Columns.Clear();
            if (!rdBasedOnExcel.Checked)
            {
                // In the non-Excel mode, rows are loaded straight from the database only when the
                // connection is not ACCESS and element 8 of ArrOpenConn trims and upper-cases to
                // "TDSPACSQL". Otherwise the grid stays empty. The certificate number comes from
                // AOCert.
                if (ArrOpenConn[0] != "ACCESS" && ArrOpenConn[8].ToUpper().Trim() == "TDSPACSQL")
                {
                    strSelect = "Select DeducteeMaster.DeducteeCode,DeducteeName,AOCert as CertificateNo,PAN,'<<Click Here>>' as Verify,'" + Convert.ToString(ArrOpenConn[6]).Replace("'", "''") + "' as FY,'' as Reason,'' as [Traces Certificate Number],'' as [Traces Deductee Name],'' as [Valid From],'' as CancelDate,'' as [ValidUp to],'' as Section,'' as TDSRate,'' as [Certificate Limit],'' as [TracesAmount Consumed],'' as [Amount Consumed],'' as [Balance Amount] from DeducteeMaster inner join LowerRate on DeducteeMaster.deducteecode=LowerRate.deducteecode where ReasonLN ='A' and DeducteeMaster.cocd='" + Convert.ToString(CoCd).Replace("'", "''") + "'";
                    dtGridCertificate.DataSource = c.FillDataGrid(strSelect, strOpConn).Tables[0];
                    c.procFillGrid(dtGridCertificate);
                }
            }
            // Bulk verification is enabled in both modes once the grid has been reset.
            btnBulkVerification.Enabled = true;
        }
        #endregion

    }

}
