/*
 * Builds and fills the request, statement-filter and return-status parts of the portal form. The
 * Browse handler checks the PRN and then fills msflxConsolFile with one row for each quarter and
 * form in c.dtBH. When a TAN-named XML file exists beside the executable, each row also gets the
 * last request date and number from that file. The return-status handler uses the embedded browser
 * in one of two ways. It either opens the recent-statements page, or it fills and submits the
 * statement status form using the year, quarter and form type chosen in the combos. It then
 * scrapes the page's stmtFiledStatusTab table into dgvReturnStatus. Completion of each navigation
 * is seen through DocComplete, and the quarter value sent comes from cmbQtr.Tag, which the quarter
 * combo handler sets.
 */
#pragma warning disable 1591

namespace TRACES
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmTRACES : Form
    {
        /// <summary>
        /// Checks the inputs, then builds the consolidated-request grid; txtTdsFile only has to be
        /// non-blank, and its contents are never read here.
        /// </summary>
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            #region : Verifying File To BrowsePath : 

            // The text is trimmed before the check, so a value of only spaces counts as blank.
            if (this.txtTdsFile.Text.ToString().Trim() == "")
            {
                MessageBox.Show("[Select Latest Regular] can not be blank !", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (this.txtTdsPRNNo.Text.ToString().Trim() == "")
            {
                MessageBox.Show("[Enter 15 digit PNR No] can not be blank !", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            
            // Length is checked on the untrimmed text, so 14 digits plus a trailing space is 15
            // characters and passes here; the digit loop below then rejects it.
            if (this.txtTdsPRNNo.Text.ToString().Length != 15)
            {
                MessageBox.Show("[Enter 15 digit PNR No] has to be 15 digits !", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The first character that is not numeric clears the PRN box and ends the handler; no
            // grid is built.
            for (int i = 0; i <= this.txtTdsPRNNo.Text.ToString().Length - 1; i++)
            {
                // char.IsNumber accepts any Unicode numeric character, not only ASCII 0-9.
                if (char.IsNumber(this.txtTdsPRNNo.Text.ToString(), i) == false)
                {
                    MessageBox.Show("Enter numbers only !", "Traces", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtTdsPRNNo.Text = "";
                    return;

                }
            }
            #endregion

            // The blank case has already returned above, so this block always runs once validation
            // passes.
            if (this.txtTdsFile.Text.ToString().Trim() != "")
            {
                
                // Hides the panel that login makes visible and brings to the front in ETDSWIZARD
                // mode.
                pnletdConsoFile.Visible = false;
                // These column names must match the anonymous-type property names copied below;
                // the header captions are set later by column position.
                DataTable dt = new DataTable();
                var dtRequests = new DataTable();                    
                dt.Columns.Add("Period");
                dt.Columns.Add("FormNo");
                dt.Columns.Add("TokentNumber");
                dt.Columns.Add("TokentDate");
                dt.Columns.Add("SendRequest");
                dt.Columns.Add("LastRequestedDate");
                dt.Columns.Add("LastRequestedNumber");

                // The history file is named from the TAN, e.g. <TAN>.xml in the startup folder,
                // and is read through c.LoadingConfigFiles.
                if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + strTAN + ".xml") == true)
                {
                    dtRequests = c.LoadingConfigFiles(System.Windows.Forms.Application.StartupPath + "\\" + strTAN + ".xml");
                    // Left outer join: each c.dtBH row is matched on (Period, Form) to history
                    // rows with the same (Quarter, FormNo). DefaultIfEmpty gives null when nothing
                    // matches, so the last-request columns stay null; a dtBH row with two matching
                    // history rows gives two grid rows.
                    var query = from b in c.dtBH.AsEnumerable()
                                join v in dtRequests.AsEnumerable()
                                on new { A = b.Field<string>("Period"), B = b.Field<string>("Form") } equals new { A = v.Field<string>("Quarter"), B = v.Field<string>("FormNo") }
                                into bv
                                from bvr in bv.DefaultIfEmpty()
                                select new
                                {
                                    // Every row carries the same PRN from the text box and the
                                    // same submitted date held in c.
                                    Period = b.Field<string>("Period"),
                                    FormNo = b.Field<string>("Form"),
                                    TokentNumber = this.txtTdsPRNNo.Text.ToString(),
                                    TokentDate = c.strSubmittedDate,
                                    SendRequest = "<<Click Here>>",
                                    LastRequestedDate = (bvr != null ? bvr.Field<string>("RequestDt") : null),
                                    LastRequestedNumber = (bvr != null ? bvr.Field<string>("RequestNo") : null),
                                };
                    // The properties of the anonymous type are read through dynamic so both
                    // branches can use the same row-copy code.
                    foreach (dynamic model in query)
                    {
                        DataRow row1 = dt.NewRow();
                        row1["Period"] = model.Period;
                        row1["FormNo"] = model.FormNo;
                        row1["TokentNumber"] = model.TokentNumber;
                        row1["TokentDate"] = model.TokentDate;
                        row1["SendRequest"] = model.SendRequest;
                        row1["LastRequestedDate"] = model.LastRequestedDate;
                        row1["LastRequestedNumber"] = model.LastRequestedNumber;
                        dt.Rows.Add(row1);
                    }
                }
                else
                {

                    // With no history file, every row gets empty strings for the last-request date
                    // and number instead of nulls.
                    var query = from t in c.dtBH.AsEnumerable()
                                select new
                                {
                                    Period = t.Field<string>("Period"),
                                    FormNo = t.Field<string>("Form"),
                                    TokentNumber = this.txtTdsPRNNo.Text.ToString(),
                                    TokentDate = c.strSubmittedDate,
                                    SendRequest = "<<Click Here>>",
                                    LastRequestedDate = "",
                                    LastRequestedNumber = "",
                                };
                    foreach (dynamic model in query)
                    {
                        DataRow row1 = dt.NewRow();
                        row1["Period"] = model.Period;
                        row1["FormNo"] = model.FormNo;
                        row1["TokentNumber"] = model.TokentNumber;
                        row1["TokentDate"] = model.TokentDate;
                        row1["SendRequest"] = model.SendRequest;
                        row1["LastRequestedDate"] = model.LastRequestedDate;
                        row1["LastRequestedNumber"] = model.LastRequestedNumber;
                        dt.Rows.Add(row1);
                    }
                }
                // Captions are set by index, so they depend on the column order added to dt above.
                msflxConsolFile.DataSource = dt;
                msflxConsolFile.Columns[0].HeaderText = "Quarter";
                msflxConsolFile.Columns[1].HeaderText = "Form No";
                msflxConsolFile.Columns[2].HeaderText = "PRN/Tokent Number";
                msflxConsolFile.Columns[3].HeaderText = "PRN/Tokent Date";
                msflxConsolFile.Columns[4].HeaderText = "SendRequest";
                msflxConsolFile.Columns[5].HeaderText = "Last Requested Date";
                msflxConsolFile.Columns[6].HeaderText = "Last Requested Number";
                // Applied after binding and captions, as the login handler also does for this
                // grid.
                c.procFillGrid(msflxConsolFile);

            }
        }

        /// <summary>
        /// The Click event drives the enabling, not CheckedChanged. Unchecking clears all three
        /// combos so old choices are not reused.
        /// </summary>
        private void rbStatement_Click(object sender, EventArgs e)
        {
            if ((rbStatement.Checked) == true)
            {
                gbStatement.Enabled = true;
            }
            else
            {
                gbStatement.Enabled = false;
                // Setting SelectedIndex to -1 clears the choice, so the blank checks in
                // btnReturnView_Click stop the lookup until a new value is picked.
                this.cmbFinYear.SelectedIndex = -1;
                this.cmbQtr.SelectedIndex = -1;
                this.cmbFormType.SelectedIndex = -1;
            }

        }

        private void rbStatement_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbThreeMonths_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirror of rbStatement_Click: the last-three-months option disables the statement filters
        /// and clears them.
        /// </summary>
        private void rbThreeMonths_Click(object sender, EventArgs e)
        {
            if ((rbThreeMonths.Checked) == true)
            {
                gbStatement.Enabled = false;
                this.cmbFinYear.SelectedIndex = -1;
                this.cmbQtr.SelectedIndex = -1;
                this.cmbFormType.SelectedIndex = -1;
            }
            else
            {
                gbStatement.Enabled = true;
                
            }
        }
        
        /// <summary>
        /// The button stays disabled while the portal is queried; the finally block re-enables it
        /// on every exit, including the validation returns inside the try.
        /// </summary>
        private void btnReturnView_Click(object sender, EventArgs e)
        {
            btnReturnView.Enabled = false;

            try
            {

                if ((rbThreeMonths.Checked) == true)
                {
                    // The page is refreshed completely before navigating, and DocComplete is reset
                    // after Navigate so the coming DocumentCompleted can be seen.
                    this.webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
                    this.webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/prevstmtstatus.xhtml");
                    this.DocComplete = false;
                    Loading();
                    Wait(10);

                    // Reads the result table by its element id. If the element is missing, the
                    // null reference throws, and the outer catch shows the page title instead.
                    DataSet dsStatus = ConvertHTMLTablesToDataSet(this.webBrowser1.Document.GetElementById("stmtFiledStatusTab").OuterHtml.ToString(), "stmtFiledStatusTab");
                    // A copy of the first table is bound, detached from the parsed DataSet.
                    DataTable dt = dsStatus.Tables[0].Copy();

                    dgvReturnStatus.DataSource = dt;
                    dgvReturnStatus.Columns[0].HeaderText = "Token Number";
                    dgvReturnStatus.Columns[1].HeaderText = "Statement Type";
                    dgvReturnStatus.Columns[2].HeaderText = "Financial Year";
                    dgvReturnStatus.Columns[3].HeaderText = "Quarter";
                    dgvReturnStatus.Columns[4].HeaderText = "Form Type";
                    dgvReturnStatus.Columns[5].HeaderText = "Date of Filing";
                    dgvReturnStatus.Columns[6].HeaderText = "Status";
                    dgvReturnStatus.Columns[7].HeaderText = "Status As On Date";
                    dgvReturnStatus.Columns[8].HeaderText = "Remarks";
                    // The tenth scraped column is hidden and has no caption.
                    dgvReturnStatus.Columns[9].HeaderText = "";
                    dgvReturnStatus.Columns[9].Visible = false;

                }
                else if ((rbStatement.Checked) == true)
                {
                    // All three filters must have text before the statement status page is
                    // requested.
                    if (cmbFinYear.Text == "")
                    {
                        MessageBox.Show("Please enter Financial Year", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (cmbQtr.Text == "")
                    {
                        MessageBox.Show("Please enter Quarter", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (cmbFormType.Text == "")
                    {
                        MessageBox.Show("Please enter Form Type", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The statement status page is loaded first; its form fields are then filled
                    // directly in the loaded document.
                    this.webBrowser1.Navigate("https://www.tdscpc.gov.in/app/ded/stmtstatus.xhtml");
                    this.DocComplete = false;
                    Loading();
                    Wait(10);
                    // Only the form named stmtFiledStatus is filled; other forms on the page are
                    // skipped.
                    for (int i = 0; i <= this.webBrowser1.Document.Forms.Count - 1; i++)
                    {
                        if (this.webBrowser1.Document.Forms[i].Name == "stmtFiledStatus")
                        {
                            try
                            {
                                // Only the first four characters of the year are sent, e.g.
                                // "2023-24" becomes "2023"; text shorter than four characters
                                // throws and is caught below.
                                this.webBrowser1.Document.Forms[i].Document.GetElementById("financialYear").SetAttribute("value", cmbFinYear.Text.ToString().Substring(0, 4));
                                // The quarter is sent as the number stored in Tag by
                                // cmbQtr_SelectedIndexChanged, not as the text; a null Tag throws
                                // and is caught below.
                                this.webBrowser1.Document.Forms[i].Document.GetElementById("quarter").SetAttribute("value", cmbQtr.Tag.ToString());
                                this.webBrowser1.Document.Forms[i].Document.GetElementById("formType").SetAttribute("value", cmbFormType.Text.ToString());


                                // Clicking Go submits the form inside the page; the Wait(10) after
                                // the loop gives the result time to load before the table is read.
                                this.webBrowser1.Document.Forms[i].Document.GetElementById("clickGo").InvokeMember("click");
                            }
                            catch
                            {
                                // Any failure while filling or clicking shows the browser's
                                // document title and stops the lookup.
                                MessageBox.Show(webBrowser1.DocumentTitle.ToString());
                                return;
                            }
                        }
                    }
                    Wait(10);
                    DataSet dsStatus = ConvertHTMLTablesToDataSet(this.webBrowser1.Document.GetElementById("stmtFiledStatusTab").OuterHtml.ToString(), "stmtFiledStatusTab");
                    DataTable dt = dsStatus.Tables[0].Copy();

                    dgvReturnStatus.DataSource = dt;
                    dgvReturnStatus.Columns[0].HeaderText = "Token Number";
                    dgvReturnStatus.Columns[1].HeaderText = "Statement Type";
                    dgvReturnStatus.Columns[2].HeaderText = "Financial Year";
                    dgvReturnStatus.Columns[3].HeaderText = "Quarter";
                    dgvReturnStatus.Columns[4].HeaderText = "Form Type";
                    dgvReturnStatus.Columns[5].HeaderText = "Date of Filing";
                    dgvReturnStatus.Columns[6].HeaderText = "Status";
                    dgvReturnStatus.Columns[7].HeaderText = "Status As On Date";
                    dgvReturnStatus.Columns[8].HeaderText = "Remarks";
                    dgvReturnStatus.Columns[9].HeaderText = "";
                    dgvReturnStatus.Columns[9].Visible = false;

                    // The form's inner text is read after the grid is bound; the grid does not
                    // depend on it.
                    string ltrn = this.webBrowser1.Document.GetElementById("stmtFiledStatus").InnerText.ToString();

                }
                
            }
            catch
            {
                // Any exception in either mode ends up here and shows only the current page title.
                MessageBox.Show(webBrowser1.DocumentTitle.ToString());
            }
            finally
            {
                btnReturnView.Enabled = true;
            }
        }

        /// <summary>
        /// Maps the quarter text to the value posted to the portal: Q1→3, Q2→4, Q3→5, Q4→6. Any
        /// other text leaves the previous Tag unchanged.
        /// </summary>
        private void cmbQtr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbQtr.Text == "Q1")
            {
                cmbQtr.Tag = 3;
            }
            else if (cmbQtr.Text == "Q2")
            {
                cmbQtr.Tag = 4;
            }
            else if (cmbQtr.Text == "Q3")
            {
                cmbQtr.Tag = 5;
            }
            else if (cmbQtr.Text == "Q4")
            {
                cmbQtr.Tag = 6;
            }
        }



        /// <summary>
        /// Standard Form disposal: designer components are released only when disposing is true,
        /// then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
