/*
 * Recomputes the prescribed rate, deductible amount, shortfall, late-interest amounts and reason
 * codes for the rows of the DeducteeDetails table in dsMain. It works through a DataView, so each
 * edit goes straight to the underlying rows. For forms 26Q, 27EQ and 27Q, the first phase walks
 * the rate master table row by row, narrows the view to details with the same DeducteeStatus and
 * Section, and picks a rate for each row. For any other form there is a single pass over the whole
 * view: form 24Q gets its own rule, and every form gets interest and reason codes. For form 27Q
 * with strFinYear at or after 201819, a second phase loads an NRI rate table and rechecks rows by
 * DTTA, Section, Remitance and CountryCode. Both master tables are reloaded from XML files in the
 * startup folder only when blnNextFile is false, and any exception ends the work with a message
 * box, leaving rows already edited in their changed state.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Linq;


namespace eTdsDNF1920
{
    public sealed partial class CommonModule
    {

        /// <summary>
        /// Takes no arguments and returns nothing. It reads and writes shared static state
        /// (strFormNo, strFinYear, blnNextFile, dsMain, dtRateMaster, dtNRIRateMaster, dtCD), and
        /// dsMain must hold a DeducteeDetails table before it is called.
        /// </summary>
        static public void UpdateRates() 
        {
            // Caches the IntAmt of the last challan looked up in dtCD. It is declared outside all
            // loops, so it persists across rows and rate-master passes, and it is refreshed only
            // when a row's ChlnSrNo differs from challanSrNo.
            int intAmount = 0;
            // These three hold the interest computed in the cutoff-date branches of phase one, the
            // NRI fallback pass and the NRI exact-match pass, before it is copied into
            // DelayedDepAmt.
            double delayedDepositAmount = 0;
            double nriDelayedDepositAmount = 0;
            double matchDelayedDepositAmount = 0;
            try
            {
                // Every assignment through dataView[i][col] changes the DeducteeDetails row
                // itself. No column written below appears in the view's Sort or RowFilter, which
                // keeps row positions stable while a loop edits them.
                DataView dataView = new DataView(dsMain.Tables["DeducteeDetails"]);
                // Compared with each row's ChlnSrNo so that dtCD is queried again only when the
                // challan serial changes between rows that reach the IntAmt check.
                string challanSrNo = "";
                string sectionRate;
                string[] rateParts;
                // Rate master entries for some sections hold two rates in one comma-separated
                // string; splitting on this separator gives rateParts[0] and rateParts[1].
                char[] separator = new char[] { ',' };
                DataRow[] challanRows;
                DataRow[] nriRateRows;
                string dateText;
                bool condition;
                bool match;

                // When blnNextFile is true, neither master file is reloaded and whatever
                // dtRateMaster already holds is used.
                condition = !blnNextFile;
                if (condition)
                {
                    // RateMaster() runs before the XML is read into dtRateMaster. The file name
                    // takes the last four characters of a six-character strFinYear through
                    // Substring(2, 4), so the file read depends on the year.
                    RateMaster();
                    dtRateMaster.ReadXml(Application.StartupPath + "\\RateMaster" + strFinYear.Substring(2, 4) + ".xml");
                }
                // Sorting by DeducteeStatus fixes the row order inside each filtered slice. That
                // order decides how often the challan cache below has to query dtCD, since it only
                // skips a lookup for consecutive rows with the same ChlnSrNo.
                dataView.Sort = "DeducteeStatus";

                // For these three forms the outer loop runs once per rate master row. For any
                // other form it runs exactly once with no RowFilter, so the inner loop sees every
                // DeducteeDetails row.
                condition = Operators.CompareString(strFormNo, "26Q", false) == 0 | Operators.CompareString(strFormNo, "27EQ", false) == 0 | Operators.CompareString(strFormNo, "27Q", false) == 0;
                int rateCount;
                if (condition)
                    rateCount = dtRateMaster.Rows.Count;
                else
                {
                    rateCount = 1;
                }

                // With an empty rate master, lastRate is -1 and the loop body never runs, so none
                // of the phase-one updates happen for the three forms.
                int lastRate = rateCount - 1;
                int rateIndex = 0;
                while (rateIndex <= lastRate)
                {
                    condition = Operators.CompareString(strFormNo, "26Q", false) == 0 | Operators.CompareString(strFormNo, "27EQ", false) == 0 | Operators.CompareString(strFormNo, "27Q", false) == 0;
                    // Narrows the view to details whose DeducteeStatus and Section equal this
                    // master row's values. A master row with no matching details gives an empty
                    // inner pass.
                    if (condition)
                        dataView.RowFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("DeducteeStatus = '", dtRateMaster.Rows[rateIndex]["DeducteeStatus"]), "' And Section = '"), dtRateMaster.Rows[rateIndex]["Section"]), "'"));

                    // The edits below never touch the filtered or sorted columns, so the count
                    // taken here stays valid for the whole inner loop.
                    int lastRow = dataView.Count - 1;
                    int rowIndex = 0;
                    while (rowIndex <= lastRow)
                    {
                        // The branch below reads dtRateMaster.Rows[rateIndex] and is entered only
                        // for the three forms whose outer loop is driven by the rate master.
                        condition = Operators.CompareString(strFormNo, "26Q", false) == 0 | Operators.CompareString(strFormNo, "27EQ", false) == 0 | Operators.CompareString(strFormNo, "27Q", false) == 0;
                        if (condition)
                        {
                            // Rate selection applies only to rows whose PANStatus is V or X and
                            // whose Remark1 is empty; other rows take the else branch further
                            // down.
                            match = Conversions.ToBoolean(Operators.AndObject(Operators.OrObject(Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "V", false), Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "X", false)), Operators.CompareObjectEqual(dataView[rowIndex]["Remark1"], "", false)));
                            if (match)
                            {
                                // For section 94I the master Rate holds two values. A detail row
                                // whose own Rate is strictly above 2 gets the first part,
                                // otherwise the second. For a master string "a,b", a row with Rate
                                // 5 gets a and a row with Rate 2 gets b.
                                condition = Operators.ConditionalCompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "94I", false);
                                if (condition)
                                {
                                    sectionRate = dtRateMaster.Rows[rateIndex]["Rate"].ToString();
                                    rateParts = sectionRate.Split(separator);
                                    condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["Rate"], 2, false);
                                    if (condition)
                                        dataView[rowIndex]["PrescribedRate"] = rateParts[0];
                                    else
                                    {
                                        dataView[rowIndex]["PrescribedRate"] = rateParts[1];
                                    }
                                }
                                else
                                {
                                    // Sections 94C and 94D choose by Dcode: Dcode "1" takes the
                                    // first comma part, and any other Dcode takes the second.
                                    condition = Operators.ConditionalCompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "94C", false);
                                    if (condition)
                                    {
                                        sectionRate = dtRateMaster.Rows[rateIndex]["Rate"].ToString();
                                        rateParts = sectionRate.Split(separator);
                                        condition = Operators.ConditionalCompareObjectEqual(dataView[rowIndex]["Dcode"], "1", false);
                                        if (condition)
                                            dataView[rowIndex]["PrescribedRate"] = rateParts[0];
                                        else
                                        {
                                            dataView[rowIndex]["PrescribedRate"] = rateParts[1];
                                        }
                                    }
                                    else
                                    {
                                        // For these four sections the choice between the two comma
                                        // parts depends on the deduction date rather than on a
                                        // value in the row.
                                        condition = Conversions.ToBoolean(Operators.OrObject(Operators.OrObject(Operators.OrObject(Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "94H", false), Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "94G", false)), Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "4EE", false)), Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "4DA", false)));
                                        if (condition)
                                        {
                                            sectionRate = dtRateMaster.Rows[rateIndex]["Rate"].ToString();
                                            rateParts = sectionRate.Split(separator);
                                            // DateDeducted is laid out as ddMMyyyy. Taking
                                            // characters 5-8, then 3-4, then 1-2 rebuilds it as
                                            // yyyyMMdd, so the plain string comparison on the next
                                            // line orders dates correctly.
                                            string deductedOn = Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 5, 4) + Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 3, 2) + Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 1, 2);

                                            // Deductions on or after the date in the literal use
                                            // the second comma part; earlier ones use the first.
                                            condition = Operators.CompareString(deductedOn, "20160601", false) >= 0;
                                            if (condition)
                                                dataView[rowIndex]["PrescribedRate"] = rateParts[1];
                                            else
                                            {
                                                dataView[rowIndex]["PrescribedRate"] = rateParts[0];
                                            }
                                        }
                                        else
                                        {
                                            condition = Operators.ConditionalCompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "94D", false);
                                            if (condition)
                                            {
                                                sectionRate = dtRateMaster.Rows[rateIndex]["Rate"].ToString();
                                                rateParts = sectionRate.Split(separator);
                                                condition = Operators.ConditionalCompareObjectEqual(dataView[rowIndex]["Dcode"], "1", false);
                                                if (condition)
                                                    dataView[rowIndex]["PrescribedRate"] = rateParts[0];
                                                else
                                                {
                                                    dataView[rowIndex]["PrescribedRate"] = rateParts[1];
                                                }
                                            }
                                            else
                                            {
                                                condition = Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "LBB", false), Operators.CompareObjectEqual(dtRateMaster.Rows[rateIndex]["Section"], "LBC", false)));
                                                if (condition)
                                                {
                                                    sectionRate = dtRateMaster.Rows[rateIndex]["Rate"].ToString();
                                                    rateParts = sectionRate.Split(separator);
                                                    // For LBB and LBC, form 26Q takes the first part and
                                                    // form 27Q the second. For form 27EQ neither
                                                    // assignment runs, so PrescribedRate keeps whatever
                                                    // value the row already had.
                                                    condition = Operators.CompareString(strFormNo, "26Q", false) == 0;
                                                    if (condition)
                                                        dataView[rowIndex]["PrescribedRate"] = rateParts[0];
                                                    else
                                                    {
                                                        condition = Operators.CompareString(strFormNo, "27Q", false) == 0;
                                                        if (condition)
                                                            dataView[rowIndex]["PrescribedRate"] = rateParts[1];
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other section copies the master Rate value as
                                                    // stored, without splitting it.
                                                    dataView[rowIndex]["PrescribedRate"] = dtRateMaster.Rows[rateIndex]["Rate"];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                condition = Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "I", false), Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "N", false)));
                                if (condition)
                                    dataView[rowIndex]["PrescribedRate"] = dtRateMaster.Rows[rateIndex]["Rate"];
                                else
                                {
                                    // PANStatus V or X with a non-empty Remark1 uses the row's own
                                    // Rate as its prescribed rate, so the deductible amount
                                    // matches what that rate implies. Rows with any other
                                    // PANStatus leave PrescribedRate as it was.
                                    condition = Conversions.ToBoolean(Operators.AndObject(Operators.OrObject(Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "V", false), Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "X", false)), Operators.CompareObjectNotEqual(dataView[rowIndex]["Remark1"], "", false)));
                                    if (condition)
                                        dataView[rowIndex]["PrescribedRate"] = dataView[rowIndex]["Rate"];
                                }
                            }
                        }
                        else
                        {
                            // Form 24Q skips rate-master selection. Only rows whose Remark1 is "C"
                            // are touched, and they get a fixed rate of 20, written as a string.
                            condition = Operators.CompareString(strFormNo, "24Q", false) == 0;
                            if (condition)
                            {
                                match = Operators.ConditionalCompareObjectEqual(dataView[rowIndex]["Remark1"], "C", false);
                                if (match)
                                {
                                    dataView[rowIndex]["PrescribedRate"] = "20";
                                    // The late-bound multiply and divide coerce the string rate to
                                    // a number. Example: DocAmt 60000 gives 20 * 60000 / 100 =
                                    // 12000.00. With TotTds 9000, ShortDedAmount is 3000, which is
                                    // above zero and sets Reason1 to R13. A shortfall of zero or
                                    // less leaves Reason1 untouched.
                                    dataView[rowIndex]["AmountDeductible"] = Math.Round(Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(dataView[rowIndex]["PrescribedRate"], dataView[rowIndex]["DocAmt"]), 100)), 2);
                                    dataView[rowIndex]["ShortDedAmount"] = Operators.SubtractObject(dataView[rowIndex]["AmountDeductible"], dataView[rowIndex]["TotTds"]);
                                    condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["ShortDedAmount"], 0, false);
                                    if (condition)
                                        dataView[rowIndex]["Reason1"] = "R13";
                                }
                            }
                        }

                        // For the three forms the amounts are computed for every row in the slice.
                        // That includes rows whose PrescribedRate was not set in this pass, which
                        // use whatever value they already hold.
                        condition = Operators.CompareString(strFormNo, "26Q", false) == 0 | Operators.CompareString(strFormNo, "27EQ", false) == 0 | Operators.CompareString(strFormNo, "27Q", false) == 0;
                        if (condition)
                        {
                            // AmountDeductible is PrescribedRate percent of DocAmt, rounded to two
                            // decimals. ShortDedAmount is that value minus TotTds and is negative
                            // when more was deducted than prescribed. Example: rate 10, DocAmt
                            // 50000 and TotTds 2000 give 5000.00 and 3000.
                            dataView[rowIndex]["AmountDeductible"] = Math.Round(Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(dataView[rowIndex]["PrescribedRate"], dataView[rowIndex]["DocAmt"]), 100)), 2);
                            dataView[rowIndex]["ShortDedAmount"] = Operators.SubtractObject(dataView[rowIndex]["AmountDeductible"], dataView[rowIndex]["TotTds"]);
                        }

                        // Deduction-delay interest runs for every form. Deposit is first cut down
                        // to a whole multiple of 100 by subtracting Deposit % 100, then multiplied
                        // by 0.12 and by months / 12. Example: Deposit 12345 and 3 months give
                        // 12300 * 0.12 * 3 / 12 = 369. Math.Round without a mode rounds halves to
                        // even.
                        condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["DelayedDedMonth"], 0, false);
                        if (condition)
                            dataView[rowIndex]["DelayedDedAmt"] = Math.Round(((Conversion.Val(dataView[rowIndex]["Deposit"]) - (Conversion.Val(dataView[rowIndex]["Deposit"]) % 100d)) * 0.12) * (Conversion.Val(dataView[rowIndex]["DelayedDedMonth"]) / 12d));
                        // Rows with DelayedDepMonth of zero or less keep their stored
                        // DelayedDepAmt, which still feeds TotInterest below.
                        condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["DelayedDepMonth"], 0, false);
                        if (condition)
                        {
                            // Every year except 201011 uses a flat 0.18 factor on the Deposit cut
                            // down to hundreds. Example: Deposit 12345 and 2 months give 12300 *
                            // 0.18 * 2 / 12 = 369.
                            match = Operators.CompareString(strFinYear, "201011", false) != 0;
                            if (match)
                            {
                                dataView[rowIndex]["DelayedDepAmt"] = Math.Round(((Conversion.Val(dataView[rowIndex]["Deposit"]) - (Conversion.Val(dataView[rowIndex]["Deposit"]) % 100d)) * 0.18) * (Conversion.Val(dataView[rowIndex]["DelayedDepMonth"]) / 12d));
                                // DatePayment is read as ddMMyyyy, with characters 3-4 as the
                                // month and 5-8 as the year. When they equal the month and year in
                                // the literals, the amount just written is replaced by one using
                                // 0.09. Example: 12300 * 0.09 * 2 / 12 = 184.5, which the default
                                // half-to-even rounding makes 184.
                                condition = Operators.CompareString(dataView[rowIndex]["DatePayment"].ToString().Substring(2, 2), "03", false) == 0 & Operators.CompareString(dataView[rowIndex]["DatePayment"].ToString().Substring(4, 4), "2020", false) == 0;
                                if (condition)
                                    dataView[rowIndex]["DelayedDepAmt"] = Math.Round(((Conversion.Val(dataView[rowIndex]["Deposit"]) - (Conversion.Val(dataView[rowIndex]["Deposit"]) % 100d)) * 0.09) * (Conversion.Val(dataView[rowIndex]["DelayedDepMonth"]) / 12d));
                            }
                            else
                            {
                                // Year 201011 splits the delay around a fixed cutoff date. This
                                // path uses the full Deposit without cutting it to hundreds, and
                                // it rounds halves away from zero.
                                DateTime cutOffDate = Conversions.ToDate("30/06/2010");
                                // DateDeducted and ChlnDT are stored as ddMMyyyy and are rebuilt
                                // here as dd/MM/yyyy before conversion to DateTime.
                                dateText = Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[rowIndex]["DateDeducted"]), 5, 4);
                                DateTime deductedDate = Conversions.ToDate(dateText);
                                dateText = Strings.Mid(Conversions.ToString(dataView[rowIndex]["ChlnDT"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[rowIndex]["ChlnDT"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[rowIndex]["ChlnDT"]), 5, 4);
                                DateTime challanDate = Conversions.ToDate(dateText);
                                // DateDiff with DateInterval.Month counts calendar-month
                                // boundaries crossed and ignores the day. When both the deduction
                                // and the challan fall in a month after the cutoff month, all
                                // delayed months use 0.18.
                                condition = DateAndTime.DateDiff(DateInterval.Month, cutOffDate, deductedDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                if (condition)
                                {
                                    delayedDepositAmount = Math.Round((Conversion.Val(dataView[rowIndex]["Deposit"]) * 0.18) * (Conversion.Val(dataView[rowIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // The deduction is in or before the cutoff month, but the
                                    // challan is after it. MonthDifference's result for the cutoff
                                    // string and DateDeducted sets how many months use 0.12, and
                                    // the remaining DelayedDepMonth use 0.18, each part rounded on
                                    // its own. Example: Deposit 10000, 5 delayed months, 2 before:
                                    // 200 plus 450 gives 650.
                                    condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                    if (condition)
                                    {
                                        int monthsBefore = new TRACES.Common().MonthDifference("30062010", Conversions.ToString(dataView[rowIndex]["DateDeducted"]), "");
                                        delayedDepositAmount = Math.Round((Conversion.Val(dataView[rowIndex]["Deposit"]) * 0.12) * (monthsBefore / 12d), MidpointRounding.AwayFromZero);
                                        delayedDepositAmount = delayedDepositAmount + Math.Round((Conversion.Val(dataView[rowIndex]["Deposit"]) * 0.18) * ((Conversion.Val(dataView[rowIndex]["DelayedDepMonth"]) - monthsBefore) / 12d), MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        // When both dates are in or before the cutoff month, every
                                        // delayed month uses 0.12. Example: Deposit 10000 and 3
                                        // months give 10000 * 0.12 * 3 / 12 = 300.
                                        condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, challanDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L;
                                        if (condition)
                                        {
                                            delayedDepositAmount = Math.Round((Conversion.Val(dataView[rowIndex]["Deposit"]) * 0.12) * (Conversion.Val(dataView[rowIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                        }
                                    }
                                }
                                // Only the 201011 path writes DelayedDepAmt here; the other path
                                // assigns it directly above.
                                dataView[rowIndex]["DelayedDepAmt"] = delayedDepositAmount;
                            }
                        }

                        // TotInterest is recomputed on every row with Conversion.Val of both
                        // interest columns, so a column this pass did not write still contributes
                        // its stored value.
                        dataView[rowIndex]["TotInterest"] = Conversion.Val(dataView[rowIndex]["DelayedDedAmt"]) + Conversion.Val(dataView[rowIndex]["DelayedDepAmt"]);

                        condition = Operators.CompareString(strFormNo, "26Q", false) == 0 | Operators.CompareString(strFormNo, "27EQ", false) == 0 | Operators.CompareString(strFormNo, "27Q", false) == 0;
                        if (condition)
                        {
                            match = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectNotEqual(dataView[rowIndex]["PANStatus"], "I", false), Operators.CompareObjectGreater(dataView[rowIndex]["PrescribedRate"], dataView[rowIndex]["Rate"], false)));
                            if (match)
                                dataView[rowIndex]["Reason1"] = "R1";
                            else
                            {
                                condition = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectEqual(dataView[rowIndex]["PANStatus"], "I", false), Operators.CompareObjectGreater(dataView[rowIndex]["PrescribedRate"], dataView[rowIndex]["Rate"], false)));
                                if (condition)
                                    dataView[rowIndex]["Reason1"] = "R2";
                                else
                                {
                                    condition = Operators.ConditionalCompareObjectNotEqual(dataView[rowIndex]["TotTds"], Math.Round(Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(dataView[rowIndex]["DocAmt"], dataView[rowIndex]["Rate"]), 100)), MidpointRounding.AwayFromZero), false);
                                    if (condition)
                                        dataView[rowIndex]["Reason1"] = "R3";
                                }
                            }
                        }

                        // Reason2 is set only when TotInterest is above zero: R7 when both
                        // interest parts are positive, R5 for deduction delay only and R6 for
                        // deposit delay only. Rows with TotInterest of zero or less keep their
                        // Reason2.
                        condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["TotInterest"], 0, false);
                        if (condition)
                        {
                            match = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectGreater(dataView[rowIndex]["DelayedDedAmt"], 0, false), Operators.CompareObjectGreater(dataView[rowIndex]["DelayedDepAmt"], 0, false)));
                            if (match)
                                dataView[rowIndex]["Reason2"] = "R7";
                            else
                            {
                                condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["DelayedDedAmt"], 0, false);
                                if (condition)
                                    dataView[rowIndex]["Reason2"] = "R5";
                                else
                                {
                                    condition = Operators.ConditionalCompareObjectGreater(dataView[rowIndex]["DelayedDepAmt"], 0, false);
                                    if (condition)
                                        dataView[rowIndex]["Reason2"] = "R6";
                                    else
                                    {
                                        // When neither interest part is positive, the challan's
                                        // IntAmt is compared with TotInterest. dtCD is queried
                                        // only when ChlnSrNo differs from the last lookup, and the
                                        // first matching row's IntAmt is converted to an integer.
                                        condition = Operators.ConditionalCompareObjectNotEqual(challanSrNo, dataView[rowIndex]["ChlnSrNo"], false);
                                        if (condition)
                                        {
                                            challanSrNo = Conversions.ToString(dataView[rowIndex]["ChlnSrNo"]);
                                            challanRows = dtCD.Select("ChlnSrNo = '" + challanSrNo + "'");
                                            intAmount = Conversions.ToInteger(challanRows[0]["IntAmt"]);
                                        }

                                        // An IntAmt of zero sets R8, and a positive IntAmt below
                                        // TotInterest sets R9. An IntAmt at or above TotInterest
                                        // leaves Reason2 unchanged.
                                        condition = (intAmount == 0);
                                        if (condition)
                                            dataView[rowIndex]["Reason2"] = "R8";
                                        else
                                        {
                                            condition = Conversions.ToBoolean(Operators.AndObject((intAmount > 0), Operators.CompareObjectLess(intAmount, dataView[rowIndex]["TotInterest"], false)));
                                            if (condition)
                                                dataView[rowIndex]["Reason2"] = "R9";
                                        }
                                    }
                                }
                            }
                        }
                        rowIndex++;
                    }

                    rateIndex++;
                }
                // strFinYear and the literal are both six-digit strings, so binary string
                // comparison follows numeric order. The NRI phase runs only for form 27Q, and it
                // clears the phase-one filter first so the view again covers all DeducteeDetails
                // rows.
                condition = Operators.CompareString(strFinYear, "201819", false) >= 0;
                if (condition)
                {
                    match = Operators.CompareString(strFormNo, "27Q", false) == 0;
                    if (match)
                    {
                        dataView.RowFilter = "";
                        condition = !blnNextFile;
                        if (condition)
                        {
                            // As in phase one, NRIRateMaster() runs and the year's NRIRATES file
                            // is read only when blnNextFile is false. dtNRIRateMaster becomes the
                            // NRIRATES table of a freshly filled DataSet.
                            NRIRateMaster();
                            XmlReader rateReader = XmlReader.Create(Application.StartupPath + "\\NRIRATES" + strFinYear.Substring(2, 4) + ".xml");

                            DataSet ds = new DataSet();
                            ds.ReadXml(rateReader);
                            // The reader is closed once ReadXml has consumed it, so the file is
                            // not held open for the rest of the run.
                            rateReader.Close();
                            dtNRIRateMaster = ds.Tables["NRIRATES"];
                        }
                        dataView.Sort = "DeducteeStatus";
                        // rateCount is reused here to hold the NRI master row count.
                        rateCount = dtNRIRateMaster.Rows.Count;
                        // Reset to empty after every row of the fallback loop, so a code chosen
                        // for one row never carries over to the next.
                        string reasonCode = "";

                        int lastNriRate = rateCount - 1;
                        int nriIndex = 0;
                        while (nriIndex <= lastNriRate)
                        {
                            // First tries an exact match. DTTA must be B when the master Flag is
                            // DTAA and A for any other Flag, and Section, Remitance and
                            // CountryCode must equal the master's Section, PaymentTypeCode and
                            // Code.
                            dataView.RowFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("DTTA = '", Interaction.IIf(Operators.ConditionalCompareObjectEqual(dtNRIRateMaster.Rows[nriIndex]["Flag"], "DTAA", false), "B", "A")), "' And Section = '"), dtNRIRateMaster.Rows[nriIndex]["Section"]), "' And Remitance ='"), dtNRIRateMaster.Rows[nriIndex]["PaymentTypeCode"]), "'  And CountryCode ='"), dtNRIRateMaster.Rows[nriIndex]["Code"]), "'"));
                            condition = dataView.Count == 0;
                            // With no exact match, the view falls back to DTTA and Section only,
                            // and each row finds its own master entry by lookup. This fallback
                            // runs once for every master row without an exact match, so the same
                            // detail rows can be processed again for each such master row.
                            if (condition)
                            {
                                dataView.RowFilter = "";
                                dataView.RowFilter = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("DTTA = '", Interaction.IIf(Operators.ConditionalCompareObjectEqual(dtNRIRateMaster.Rows[nriIndex]["Flag"], "DTAA", false), "B", "A")), "' And Section = '"), dtNRIRateMaster.Rows[nriIndex]["Section"]), "'"));
                                int lastDetail = dataView.Count - 1;
                                int detailIndex = 0;
                                while (detailIndex <= lastDetail)
                                {
                                    // Rows whose PAN holds one of the three placeholder values, or
                                    // whose Remark1 is non-empty, are skipped entirely.
                                    condition = !(Operators.CompareString(dataView[detailIndex]["PAN"].ToString(), "PANAPPLIED", false) == 0) && !(Operators.CompareString(dataView[detailIndex]["PAN"].ToString(), "PANINVALID", false) == 0) && !(Operators.CompareString(dataView[detailIndex]["PAN"].ToString(), "PANNOTAVBL", false) == 0) && Operators.CompareString(dataView[detailIndex]["Remark1"].ToString(), "", false) == 0;
                                    if (condition)
                                    {
                                        // DTTA is trimmed and upper-cased before the comparison,
                                        // so surrounding spaces or a lower-case letter still
                                        // select the branch.
                                        match = Operators.CompareString(dataView[detailIndex]["DTTA"].ToString().Trim().ToUpper(), "A", false) == 0;
                                        if (match)
                                        {
                                            // For DTTA A the lookup uses Flag IT with the row's
                                            // Section and Remitance. No match sets Reason1 to R18
                                            // and zeroes the deductible, shortfall and both
                                            // interest amounts; TotInterest is not recomputed in
                                            // that case.
                                            nriRateRows = dtNRIRateMaster.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("Flag = 'IT' And Section ='", dataView[detailIndex]["Section"]), "' And PaymentTypeCode = '"), dataView[detailIndex]["Remitance"]), "'")));
                                            condition = nriRateRows.Count() == 0;
                                            if (condition)
                                            {
                                                dataView[detailIndex]["Reason1"] = "R18";
                                                dataView[detailIndex]["DelayedDepAmt"] = 0;
                                                dataView[detailIndex]["AmountDeductible"] = 0;
                                                dataView[detailIndex]["ShortDedAmount"] = 0;
                                                dataView[detailIndex]["DelayedDedAmt"] = 0;
                                            }
                                            else
                                            {
                                                // Dcode "2" takes the master's Others column; every
                                                // other Dcode takes the Company column.
                                                condition = Operators.ConditionalCompareObjectEqual(dataView[detailIndex]["Dcode"], "2", false);
                                                if (condition)
                                                    dataView[detailIndex]["PrescribedRate"] = nriRateRows[0]["Others"];
                                                else
                                                {
                                                    dataView[detailIndex]["PrescribedRate"] = nriRateRows[0]["Company"];
                                                }

                                                // A prescribed rate of zero or less changes nothing
                                                // more. When the row's Rate is below the prescribed
                                                // rate, Reason1 becomes R17 and the amounts are
                                                // rebuilt from the NRI rate with the same percent
                                                // formula as phase one.
                                                condition = Operators.ConditionalCompareObjectGreater(dataView[detailIndex]["PrescribedRate"], 0, false);
                                                if (condition)
                                                {
                                                    match = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectLess(dataView[detailIndex]["Rate"], dataView[detailIndex]["PrescribedRate"], false), Operators.CompareString(dataView[detailIndex]["DTTA"].ToString().Trim().ToUpper(), "A", false) == 0));
                                                    if (match)
                                                    {
                                                        dataView[detailIndex]["Reason1"] = "R17";
                                                        dataView[detailIndex]["AmountDeductible"] = Math.Round(Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(dataView[detailIndex]["PrescribedRate"], dataView[detailIndex]["DocAmt"]), 100)), 2);
                                                        dataView[detailIndex]["ShortDedAmount"] = Operators.SubtractObject(dataView[detailIndex]["AmountDeductible"], dataView[detailIndex]["TotTds"]);
                                                        condition = Operators.ConditionalCompareObjectGreater(dataView[detailIndex]["DelayedDedMonth"], 0, false);
                                                        // Unlike phase one, the NRI phase uses Math.Truncate
                                                        // for the hundreds-based interest, so any fraction
                                                        // is dropped rather than rounded.
                                                        if (condition)
                                                            dataView[detailIndex]["DelayedDedAmt"] = Math.Truncate(((Conversion.Val(dataView[detailIndex]["Deposit"]) - (Conversion.Val(dataView[detailIndex]["Deposit"]) % 100d)) * 0.12) * (Conversion.Val(dataView[detailIndex]["DelayedDedMonth"]) / 12d));
                                                        condition = Operators.ConditionalCompareObjectGreater(dataView[detailIndex]["DelayedDepMonth"], 0, false);
                                                        if (condition)
                                                        {
                                                            // Years other than 201011 use 0.18 on the Deposit
                                                            // cut to hundreds, truncated. Example: Deposit 12345
                                                            // and 1 month give 184.5, kept as 184. The 0.09
                                                            // month-and-year rule of phase one is not applied
                                                            // here.
                                                            match = Operators.CompareString(strFinYear, "201011", false) != 0;
                                                            if (match)
                                                                dataView[detailIndex]["DelayedDepAmt"] = Math.Truncate(((Conversion.Val(dataView[detailIndex]["Deposit"]) - (Conversion.Val(dataView[detailIndex]["Deposit"]) % 100d)) * 0.18) * (Conversion.Val(dataView[detailIndex]["DelayedDepMonth"]) / 12d));
                                                            else
                                                            {
                                                                // Same three cutoff-date cases as in phase one, with
                                                                // the result held in nriDelayedDepositAmount.
                                                                DateTime cutOffDate = Conversions.ToDate("30/06/2010");
                                                                dateText = Strings.Mid(Conversions.ToString(dataView[detailIndex]["DateDeducted"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[detailIndex]["DateDeducted"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[detailIndex]["DateDeducted"]), 5, 4);
                                                                DateTime deductedDate = Conversions.ToDate(dateText);
                                                                dateText = Strings.Mid(Conversions.ToString(dataView[detailIndex]["ChlnDT"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[detailIndex]["ChlnDT"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[detailIndex]["ChlnDT"]), 5, 4);
                                                                DateTime challanDate = Conversions.ToDate(dateText);
                                                                condition = DateAndTime.DateDiff(DateInterval.Month, cutOffDate, deductedDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                                                if (condition)
                                                                {
                                                                    nriDelayedDepositAmount = Math.Round((Conversion.Val(dataView[detailIndex]["Deposit"]) * 0.18) * (Conversion.Val(dataView[detailIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                                                }
                                                                else
                                                                {
                                                                    condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                                                    if (condition)
                                                                    {
                                                                        int monthsBefore = new TRACES.Common().MonthDifference("30062010", Conversions.ToString(dataView[detailIndex]["DateDeducted"]), "");
                                                                        nriDelayedDepositAmount = Math.Round((Conversion.Val(dataView[detailIndex]["Deposit"]) * 0.12) * (monthsBefore / 12d), MidpointRounding.AwayFromZero);
                                                                        nriDelayedDepositAmount = nriDelayedDepositAmount + Math.Round((Conversion.Val(dataView[detailIndex]["Deposit"]) * 0.18) * ((Conversion.Val(dataView[detailIndex]["DelayedDepMonth"]) - monthsBefore) / 12d), MidpointRounding.AwayFromZero);
                                                                    }
                                                                    else
                                                                    {
                                                                        condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, challanDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L;
                                                                        if (condition)
                                                                        {
                                                                            nriDelayedDepositAmount = Math.Round((Conversion.Val(dataView[detailIndex]["Deposit"]) * 0.12) * (Conversion.Val(dataView[detailIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                                                        }
                                                                    }
                                                                }
                                                                dataView[detailIndex]["DelayedDepAmt"] = nriDelayedDepositAmount;
                                                            }
                                                        }

                                                        // TotInterest is refreshed only for rows that got
                                                        // R17 here, and Reason2 is not revisited anywhere in
                                                        // the NRI phase.
                                                        dataView[detailIndex]["TotInterest"] = Conversion.Val(dataView[detailIndex]["DelayedDedAmt"]) + Conversion.Val(dataView[detailIndex]["DelayedDepAmt"]);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For DTTA B, the DTAA lookup needs Section,
                                            // CountryCode and Remitance; when it finds a row, this
                                            // detail is left unchanged. Otherwise the lookup is
                                            // retried without Remitance: a country-and-section
                                            // match gives R15, and no match at all gives R16.
                                            match = Operators.CompareString(dataView[detailIndex]["DTTA"].ToString().Trim().ToUpper(), "B", false) == 0;
                                            if (match)
                                            {
                                                nriRateRows = dtNRIRateMaster.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("Flag = 'DTAA' And Section ='", dataView[detailIndex]["Section"]), "' And Code = '"), dataView[detailIndex]["CountryCode"]), "' And PaymentTypeCode = '"), dataView[detailIndex]["Remitance"]), "'")));
                                                match = nriRateRows.Count() == 0;
                                                if (match)
                                                {
                                                    nriRateRows = dtNRIRateMaster.Select(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject("Flag = 'DTAA' And Section ='", dataView[detailIndex]["Section"]), "' And Code = '"), dataView[detailIndex]["CountryCode"]), "'")));
                                                    condition = nriRateRows.Count() == 0;
                                                    if (condition)
                                                        reasonCode = "R16";
                                                    else
                                                    {
                                                        reasonCode = "R15";
                                                    }
                                                }

                                                // Only the two failed-lookup cases fill reasonCode;
                                                // they then write Reason1 and zero the four amount
                                                // columns. Rows with a DTTA other than A or B are
                                                // left alone.
                                                condition = !(Operators.CompareString(reasonCode, "", false) == 0);
                                                if (condition)
                                                {
                                                    dataView[detailIndex]["Reason1"] = reasonCode;
                                                    dataView[detailIndex]["DelayedDepAmt"] = 0;
                                                    dataView[detailIndex]["AmountDeductible"] = 0;
                                                    dataView[detailIndex]["ShortDedAmount"] = 0;
                                                    dataView[detailIndex]["DelayedDedAmt"] = 0;
                                                }
                                            }
                                        }
                                    }

                                    reasonCode = "";
                                    detailIndex++;
                                }

                                dataView.RowFilter = "";
                            }
                            else
                            {
                                // Exact match: every row in the view already matches this master
                                // row, so rates come straight from dtNRIRateMaster.Rows[nriIndex]
                                // without any lookup.
                                int lastMatch = dataView.Count - 1;
                                int matchIndex = 0;
                                while (matchIndex <= lastMatch)
                                {
                                    // Same screen as the fallback pass on PAN placeholder values
                                    // and on a non-empty Remark1.
                                    condition = !(Operators.CompareString(dataView[matchIndex]["PAN"].ToString(), "PANAPPLIED", false) == 0) && !(Operators.CompareString(dataView[matchIndex]["PAN"].ToString(), "PANINVALID", false) == 0) && !(Operators.CompareString(dataView[matchIndex]["PAN"].ToString(), "PANNOTAVBL", false) == 0) && Operators.CompareString(dataView[matchIndex]["Remark1"].ToString(), "", false) == 0;
                                    if (condition)
                                    {
                                        match = Operators.ConditionalCompareObjectEqual(dataView[matchIndex]["Dcode"], "2", false);
                                        if (match)
                                            dataView[matchIndex]["PrescribedRate"] = dtNRIRateMaster.Rows[nriIndex]["Others"];
                                        else
                                        {
                                            dataView[matchIndex]["PrescribedRate"] = dtNRIRateMaster.Rows[nriIndex]["Company"];
                                        }

                                        condition = Operators.ConditionalCompareObjectGreater(dataView[matchIndex]["PrescribedRate"], 0, false);
                                        if (condition)
                                        {
                                            // A Rate below the prescribed rate sets R17 for DTTA A
                                            // and R14 for DTTA B. A Rate at or above it leaves
                                            // Reason1 as it was.
                                            match = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectLess(dataView[matchIndex]["Rate"], dataView[matchIndex]["PrescribedRate"], false), Operators.CompareString(dataView[matchIndex]["DTTA"].ToString().Trim().ToUpper(), "A", false) == 0));
                                            if (match)
                                                dataView[matchIndex]["Reason1"] = "R17";
                                            else
                                            {
                                                condition = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectLess(dataView[matchIndex]["Rate"], dataView[matchIndex]["PrescribedRate"], false), Operators.CompareString(dataView[matchIndex]["DTTA"].ToString().Trim().ToUpper(), "B", false) == 0));
                                                if (condition)
                                                    dataView[matchIndex]["Reason1"] = "R14";
                                            }
                                            // Amounts are rebuilt only when PrescribedRate is
                                            // positive, Reason1 holds any value (including one set
                                            // in phase one), and Rate is below the prescribed
                                            // rate. The formulas and truncation are the same as in
                                            // the fallback pass.
                                            condition = Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectGreater(dataView[matchIndex]["PrescribedRate"], 0, false), !Information.IsDBNull(dataView[matchIndex]["Reason1"])));
                                            if (condition)
                                            {
                                                match = Operators.ConditionalCompareObjectLess(dataView[matchIndex]["Rate"], dataView[matchIndex]["PrescribedRate"], false);
                                                if (match)
                                                {
                                                    dataView[matchIndex]["AmountDeductible"] = Math.Round(Conversions.ToDouble(Operators.DivideObject(Operators.MultiplyObject(dataView[matchIndex]["PrescribedRate"], dataView[matchIndex]["DocAmt"]), 100)), 2);
                                                    dataView[matchIndex]["ShortDedAmount"] = Operators.SubtractObject(dataView[matchIndex]["AmountDeductible"], dataView[matchIndex]["TotTds"]);
                                                    condition = Operators.ConditionalCompareObjectGreater(dataView[matchIndex]["DelayedDedMonth"], 0, false);
                                                    if (condition)
                                                        dataView[matchIndex]["DelayedDedAmt"] = Math.Truncate(((Conversion.Val(dataView[matchIndex]["Deposit"]) - (Conversion.Val(dataView[matchIndex]["Deposit"]) % 100d)) * 0.12) * (Conversion.Val(dataView[matchIndex]["DelayedDedMonth"]) / 12d));
                                                    condition = Operators.ConditionalCompareObjectGreater(dataView[matchIndex]["DelayedDepMonth"], 0, false);
                                                    if (condition)
                                                    {
                                                        match = Operators.CompareString(strFinYear, "201011", false) != 0;
                                                        if (match)
                                                            dataView[matchIndex]["DelayedDepAmt"] = Math.Truncate(((Conversion.Val(dataView[matchIndex]["Deposit"]) - (Conversion.Val(dataView[matchIndex]["Deposit"]) % 100d)) * 0.18) * (Conversion.Val(dataView[matchIndex]["DelayedDepMonth"]) / 12d));
                                                        else
                                                        {
                                                            // Same three cutoff-date cases as in phase one, with
                                                            // the result held in matchDelayedDepositAmount.
                                                            DateTime cutOffDate = Conversions.ToDate("30/06/2010");
                                                            dateText = Strings.Mid(Conversions.ToString(dataView[matchIndex]["DateDeducted"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[matchIndex]["DateDeducted"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[matchIndex]["DateDeducted"]), 5, 4);
                                                            DateTime deductedDate = Conversions.ToDate(dateText);
                                                            dateText = Strings.Mid(Conversions.ToString(dataView[matchIndex]["ChlnDT"]), 1, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[matchIndex]["ChlnDT"]), 3, 2) + "/" + Strings.Mid(Conversions.ToString(dataView[matchIndex]["ChlnDT"]), 5, 4);
                                                            DateTime challanDate = Conversions.ToDate(dateText);
                                                            condition = DateAndTime.DateDiff(DateInterval.Month, cutOffDate, deductedDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                                            if (condition)
                                                            {
                                                                matchDelayedDepositAmount = Math.Round((Conversion.Val(dataView[matchIndex]["Deposit"]) * 0.18) * (Conversion.Val(dataView[matchIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                                            }
                                                            else
                                                            {
                                                                condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, cutOffDate, challanDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 0L;
                                                                if (condition)
                                                                {
                                                                    int monthsBefore = new TRACES.Common().MonthDifference("30062010", Conversions.ToString(dataView[matchIndex]["DateDeducted"]), "");
                                                                    matchDelayedDepositAmount = Math.Round((Conversion.Val(dataView[matchIndex]["Deposit"]) * 0.12) * (monthsBefore / 12d), MidpointRounding.AwayFromZero);
                                                                    matchDelayedDepositAmount = matchDelayedDepositAmount + Math.Round((Conversion.Val(dataView[matchIndex]["Deposit"]) * 0.18) * ((Conversion.Val(dataView[matchIndex]["DelayedDepMonth"]) - monthsBefore) / 12d), MidpointRounding.AwayFromZero);
                                                                }
                                                                else
                                                                {
                                                                    condition = DateAndTime.DateDiff(DateInterval.Month, deductedDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L & DateAndTime.DateDiff(DateInterval.Month, challanDate, cutOffDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= 0L;
                                                                    if (condition)
                                                                    {
                                                                        matchDelayedDepositAmount = Math.Round((Conversion.Val(dataView[matchIndex]["Deposit"]) * 0.12) * (Conversion.Val(dataView[matchIndex]["DelayedDepMonth"]) / 12d), MidpointRounding.AwayFromZero);
                                                                    }
                                                                }
                                                            }
                                                            dataView[matchIndex]["DelayedDepAmt"] = matchDelayedDepositAmount;
                                                        }
                                                    }

                                                    // TotInterest is refreshed only for rows whose
                                                    // amounts were rebuilt in this branch.
                                                    dataView[matchIndex]["TotInterest"] = Conversion.Val(dataView[matchIndex]["DelayedDedAmt"]) + Conversion.Val(dataView[matchIndex]["DelayedDepAmt"]);
                                                }
                                            }
                                        }
                                    }
                                    matchIndex++;
                                }

                                dataView.RowFilter = "";
                            }

                            // Master rows are processed in table order, so a later master row can
                            // overwrite what an earlier one wrote for the same detail row.
                            nriIndex++;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception stops processing of all remaining rows. The message is shown in a
                // box titled DNF and the method then returns normally, so its return gives the
                // caller no sign of the failure.
                ProjectData.SetProjectError(exc);
                string msg;
                msg = exc.Message;
                MessageBox.Show(msg, "DNF");
                ProjectData.ClearProjectError();
            }
           
        }
    }
}
