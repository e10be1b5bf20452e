/*
 * Holds static helpers for CommonModule: an online check by ping after a set delay, a lookup from
 * state code to state name, a tax computation, and the loading of pages into the shared pIE1
 * browser. The tax computation reads slab rows from an XML file next to the program, chosen by
 * category and by the financial year in strFinYear. It works out slab tax, an optional penal
 * minimum, surcharge with relief near its threshold, and education cess. strThreadSleepValue,
 * strFinYear and pIE1 are static fields of the same class, so strFinYear must be set before
 * TaxSlabCalculation is called.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
namespace eTdsDNF1920
{
    public sealed partial class CommonModule
    {
        public static bool CheckForInternetConnection()
        {
            bool flag;
            try
            {
                // strThreadSleepValue is a number of milliseconds held as a string. A value that
                // doesn't convert to an int throws, which the catch turns into false, so the ping
                // is never sent. A value of -1 blocks forever, and any other negative value
                // throws.
                Thread.Sleep(Conversions.ToInteger(strThreadSleepValue));
                PingReply reply;
                using (Ping ping = new Ping())
                    reply = ping.Send("www.google.com", 5000);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                flag = false;
            }
            catch (Exception exception1)
            {
                // Sets the VB Err object and clears it again around the fallback, so callers get
                // false rather than an exception and Err is left clear.
                ProjectData.SetProjectError(exception1);
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        /// <summary>
        /// Matches the code by exact ordinal text, "1" to "36" and "99", so "01" or " 1" falls
        /// through. An unmatched code returns null because str is never assigned. CompareString
        /// treats a null argument as an empty string, so null input also gives null.
        /// </summary>
        public static string RetriveState(string strStCode)
        {
            string str = null;
            try
            {
                if (Operators.CompareString(strStCode, "1", false) == 0)
                {
                    return "ANDAMAN AND NICOBAR ISLANDS";
                }
                if (Operators.CompareString(strStCode, "2", false) == 0)
                {
                    return "ANDHRA PRADESH";
                }
                if (Operators.CompareString(strStCode, "3", false) == 0)
                {
                    return "ARUNACHAL PRADESH";
                }
                if (Operators.CompareString(strStCode, "4", false) == 0)
                {
                    return "ASSAM";
                }
                if (Operators.CompareString(strStCode, "5", false) == 0)
                {
                    return "BIHAR";
                }
                if (Operators.CompareString(strStCode, "6", false) == 0)
                {
                    return "CHANDIGARH";
                }
                if (Operators.CompareString(strStCode, "7", false) == 0)
                {
                    return "DADRA & NAGAR HAVELI";
                }
                if (Operators.CompareString(strStCode, "8", false) == 0)
                {
                    return "DAMAN & DIU";
                }
                if (Operators.CompareString(strStCode, "9", false) == 0)
                {
                    return "DELHI";
                }
                if (Operators.CompareString(strStCode, "10", false) == 0)
                {
                    return "GOA";
                }
                if (Operators.CompareString(strStCode, "11", false) == 0)
                {
                    return "GUJARAT";
                }
                if (Operators.CompareString(strStCode, "12", false) == 0)
                {
                    return "HARYANA";
                }
                if (Operators.CompareString(strStCode, "13", false) == 0)
                {
                    return "HIMACHAL PRADESH";
                }
                if (Operators.CompareString(strStCode, "14", false) == 0)
                {
                    return "JAMMU & KASHMIR";
                }
                if (Operators.CompareString(strStCode, "15", false) == 0)
                {
                    return "KARNATAKA";
                }
                if (Operators.CompareString(strStCode, "16", false) == 0)
                {
                    return "KERALA";
                }
                if (Operators.CompareString(strStCode, "17", false) == 0)
                {
                    return "LAKSHWADEEP";
                }
                if (Operators.CompareString(strStCode, "18", false) == 0)
                {
                    return "MADHYA PRADESH";
                }
                if (Operators.CompareString(strStCode, "19", false) == 0)
                {
                    return "MAHARASHTRA";
                }
                if (Operators.CompareString(strStCode, "20", false) == 0)
                {
                    return "MANIPUR";
                }
                if (Operators.CompareString(strStCode, "21", false) == 0)
                {
                    return "MEGHALAYA";
                }
                if (Operators.CompareString(strStCode, "22", false) == 0)
                {
                    return "MIZORAM";
                }
                if (Operators.CompareString(strStCode, "23", false) == 0)
                {
                    return "NAGALAND";
                }
                if (Operators.CompareString(strStCode, "24", false) == 0)
                {
                    return "ODISHA";
                }
                if (Operators.CompareString(strStCode, "25", false) == 0)
                {
                    return "PONDICHERRY";
                }
                if (Operators.CompareString(strStCode, "26", false) == 0)
                {
                    return "PUNJAB";
                }
                if (Operators.CompareString(strStCode, "27", false) == 0)
                {
                    return "RAJASTHAN";
                }
                if (Operators.CompareString(strStCode, "28", false) == 0)
                {
                    return "SIKKIM";
                }
                if (Operators.CompareString(strStCode, "29", false) == 0)
                {
                    return "TAMILNADU";
                }
                if (Operators.CompareString(strStCode, "30", false) == 0)
                {
                    return "TRIPURA";
                }
                if (Operators.CompareString(strStCode, "31", false) == 0)
                {
                    return "UTTAR PRADESH";
                }
                if (Operators.CompareString(strStCode, "32", false) == 0)
                {
                    return "WEST BENGAL";
                }
                if (Operators.CompareString(strStCode, "33", false) == 0)
                {
                    return "CHHATISHGARH";
                }
                if (Operators.CompareString(strStCode, "34", false) == 0)
                {
                    return "UTTARAKHAND";
                }
                if (Operators.CompareString(strStCode, "35", false) == 0)
                {
                    return "JHARKHAND";
                }
                if (Operators.CompareString(strStCode, "36", false) == 0)
                {
                    return "TELANGANA";
                }
                if (Operators.CompareString(strStCode, "99", false) == 0)
                {
                    return "OTHERS";
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                MessageBox.Show("Invalid State Code");
                ProjectData.ClearProjectError();
            }
            return str;
        }

        /// <summary>
        /// Taxes TotIncome using the slab rows for Category and the current financial year. It then
        /// applies a penal minimum, a surcharge with relief near its threshold, and education cess.
        /// It returns a dictionary with the keys GrossTax, Surcharge and EducationCess, each
        /// rounded to whole units.
        /// </summary>
        public static Dictionary<string, double> TaxSlabCalculation(double TotIncome, bool isPenalApplied, string Category)
        {
            Dictionary<string, double> dictionary = new Dictionary<string, double>();
            DataSet slabFile = new DataSet();
            DataSet slabs = new DataSet();
            // SalarySlab.xml is read from the program folder on every call, and a missing file
            // throws out of this method because nothing here catches it.
            XmlReader reader = XmlReader.Create(Application.StartupPath + @"\SalarySlab.xml", new XmlReaderSettings());
            slabFile.ReadXml(reader);
            reader.Close();
            DataTable slabTable = slabFile.Tables["Sheet1"];
            // Builds the row filter: TaxSlabID must start with Category, and TaxSlabRangeID must
            // equal the year range. For strFinYear "201920" the range is "2019" + "-" + "20" +
            // "20" = "2019-2020". Substring throws if strFinYear has fewer than six characters.
            string[] filter = new string[] { "TaxSlabID like '", Category, "%' AND TaxSlabRangeID='", strFinYear.Substring(0, 4) + "-" + strFinYear.Substring(0, 2) + strFinYear.Substring(4, 2), "'" };
            DataRow[] rows = slabTable.Select(string.Concat(filter));
            // Rounds whole incomes to the nearest ten: 250004 has remainder 4 and becomes 250000,
            // and 250005 has remainder 5 and becomes 250010. Math.Round rounds halves to even
            // here, so a remainder of 4.5 rounds to 4 and is subtracted.
            int remainder = Conversions.ToInteger(Math.Round(TotIncome % 10.0));
            if (remainder < 5)
            {
                TotIncome -= remainder;
            }
            else
            {
                TotIncome = (TotIncome - remainder) + 10.0;
            }
            // Copies the matching rows into slabs so they can be read by position. The loop takes
            // them in the order Select returned and needs them in ascending slab order. The cess
            // step reads Rows[1], so at least two rows must match.
            slabs.Merge(rows);
            double grossTax = 0.0;
            double taxBelowThreshold = 0.0;
            // The penal minimum is a flat 20 percent of the rounded income.
            double penalRate = 20.0;
            double balanceIncome = TotIncome;
            double surcharge = 0.0;
            double thresholdAmount = 0.0;
            bool penal = false;
            double lastSlabSurchargeRate = 0.0;
            int index = 0;
            int lastIndex = slabs.Tables[0].Rows.Count - 1;
            // Each pass taxes the part of the income that falls in one slab, as long as
            // balanceIncome (income above the previous slab's ToAmount) is still positive. The
            // surcharge test below runs on every pass, even after the balance is used up.
            while (index <= lastIndex)
            {
                double rebate = 0.0;
                double taxPercentage = 0.0;
                double slabAmount = 0.0;
                taxPercentage = Conversions.ToDouble(slabs.Tables[0].Rows[index]["TaxPercentage"]);
                if (balanceIncome > 0.0)
                {
                    // A slab the income passes is taxed in full. The slab that holds TotIncome is
                    // taxed only on the balance and gets its Rebate. For example, with slabs
                    // 0–250000 at 0%, 250001–500000 at 5% and 500001–1000000 at 20%, an income of
                    // 600000 gives 0, then round(249999 × 5%) = 12500, then 100000 × 20% = 20000
                    // less the rebate.
                    slabAmount = Conversions.ToDouble(Operators.SubtractObject(slabs.Tables[0].Rows[index]["ToAmount"], slabs.Tables[0].Rows[index]["FromAmount"]));
                    if (Operators.ConditionalCompareObjectLessEqual(TotIncome, slabs.Tables[0].Rows[index]["ToAmount"], false))
                    {
                        slabAmount = balanceIncome;
                        rebate = Conversions.ToDouble(slabs.Tables[0].Rows[index]["Rebate"]);
                    }
                    // If a penalty applies and the income reaches the first slab's ToAmount, every
                    // rebate from this pass on is dropped. The penal flag is raised for the
                    // minimum-tax and cess steps below.
                    if (Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectGreaterEqual(TotIncome, slabs.Tables[0].Rows[0]["ToAmount"], false), isPenalApplied)))
                    {
                        rebate = 0.0;
                        penal = true;
                    }
                    // The rebate offsets only this slab's own tax. A negative result adds nothing,
                    // so an unused rebate never lowers tax from the lower slabs.
                    double slabTax = Math.Round((slabAmount * taxPercentage) * 0.01) - rebate;
                    grossTax = Conversions.ToDouble(Operators.AddObject(grossTax, (slabTax > 0.0) ? slabTax : 0));
                    // This becomes zero or negative once the slab holding the income has been
                    // taxed, which stops any further slab tax.
                    balanceIncome = Conversions.ToDouble(Operators.SubtractObject(TotIncome, slabs.Tables[0].Rows[index]["ToAmount"]));
                }
                // The slab that holds TotIncome and has a surcharge rate sets the threshold (its
                // FromAmount) and the raw surcharge on grossTax so far. It then ends the loop
                // before its own full tax is added to taxBelowThreshold.
                if (Conversions.ToBoolean(Operators.AndObject(Operators.AndObject(Operators.CompareObjectGreater(slabs.Tables[0].Rows[index]["SurchargePercentage"], 0, false), Operators.CompareObjectGreaterEqual(TotIncome, slabs.Tables[0].Rows[index]["FromAmount"], false)), Operators.CompareObjectLessEqual(TotIncome, slabs.Tables[0].Rows[index]["ToAmount"], false))))
                {
                    thresholdAmount = Conversions.ToDouble(slabs.Tables[0].Rows[index]["FromAmount"]);
                    surcharge = Math.Round(Conversions.ToDouble(Operators.MultiplyObject(grossTax * 0.01, slabs.Tables[0].Rows[index]["SurchargePercentage"])));
                    // Set only when the surcharge slab is the last row; it decides which relief
                    // formula runs below.
                    if (index == (slabs.Tables[0].Rows.Count - 1))
                    {
                        lastSlabSurchargeRate = Conversions.ToDouble(slabs.Tables[0].Rows[index]["SurchargePercentage"]);
                    }
                    break;
                }
                // Adds the full tax of each slab passed below the surcharge slab, so this sums to
                // the tax due at the threshold.
                taxBelowThreshold = Conversions.ToDouble(Operators.AddObject(taxBelowThreshold, Math.Round(Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Operators.SubtractObject(slabs.Tables[0].Rows[index]["ToAmount"], slabs.Tables[0].Rows[index]["FromAmount"]), 0.01), slabs.Tables[0].Rows[index]["TaxPercentage"])))));
                index++;
            }
            // Under penalty, gross tax becomes the larger of the slab tax and 20 percent of
            // income. penal stays true either way, which later sets the cess to zero.
            if (penal)
            {
                double penalTax = TotIncome * penalRate * 0.01;
                if (penalTax > grossTax)
                {
                    grossTax = penalTax;
                    penal = true;
                }
            }
            else
            {
                penal = false;
            }
            if (surcharge > 0.0)
            {
                // Income above the threshold: with FromAmount 5000001 and an income of 5010000,
                // this is 10000.
                double incomeOverThreshold = TotIncome - (thresholdAmount - 1.0);
                // When the surcharge slab is not the last row, the surcharge is capped so that the
                // tax rise above the threshold plus the surcharge never exceeds the income above
                // it. Example: grossTax 1000000, taxBelowThreshold 997000, a 10% surcharge of
                // 100000 and 10000 over the threshold give a cap of 10000 − 3000 = 7000, so the
                // surcharge is 7000.
                if (lastSlabSurchargeRate == 0.0)
                {
                    double taxOverThreshold = grossTax - taxBelowThreshold;
                    double maxSurcharge = incomeOverThreshold - taxOverThreshold;
                    surcharge = Conversions.ToDouble(Interaction.IIf((surcharge < maxSurcharge), surcharge, maxSurcharge));
                }
                else if (lastSlabSurchargeRate > 0.0)
                {
                    // For the last slab, the relief takes a fixed 10 percent of taxBelowThreshold
                    // as the surcharge at the threshold. Gross plus surcharge is held to 1.1 ×
                    // taxBelowThreshold + incomeOverThreshold. Example: 1000000 gross, 997000
                    // below, a 15% surcharge of 150000 and 10000 over give 10000 < 1150000 −
                    // 1096700. The surcharge is then 10000 − 3000 + 99700 = 106700.
                    if (incomeOverThreshold < ((grossTax + surcharge) - ((taxBelowThreshold * 0.1) + taxBelowThreshold)))
                    {
                        surcharge = Math.Round((incomeOverThreshold - (grossTax - taxBelowThreshold)) + (taxBelowThreshold * 0.1));
                    }
                    else
                    {
                        // Otherwise the full rate applies to the current grossTax, which may
                        // already be the penal figure.
                        surcharge = Math.Round(grossTax * (0.01 * lastSlabSurchargeRate));
                    }
                }
            }
            // The cess rate comes from the second slab row and applies to gross tax plus
            // surcharge. A negative result is cut to 0, and under penalty the cess is 0.
            double cess = Math.Round(Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject((grossTax + surcharge), slabs.Tables[0].Rows[1]["EducationCessPercentage"]), 0.01)));
            double educationCess = Conversions.ToDouble(Interaction.IIf((cess > 0.0), cess, 0.0));
            educationCess = Conversions.ToDouble(Interaction.IIf(penal, 0.0, educationCess));
            // Most values are already whole. This final rounding sends any remaining half, such as
            // one from the penal figure, away from zero.
            dictionary.Add("GrossTax", Math.Round(grossTax, 0, MidpointRounding.AwayFromZero));
            dictionary.Add("Surcharge", Math.Round(surcharge, 0, MidpointRounding.AwayFromZero));
            dictionary.Add("EducationCess", Math.Round(educationCess, 0, MidpointRounding.AwayFromZero));
            return dictionary;
        }

        /// <summary>
        /// Navigate returns before the page loads, so the second address is requested while the
        /// first may still be loading on the shared pIE1 control.
        /// </summary>
        public static void WebPageLoad()
        {
            CommonModule.pIE1.Name = "pIE1";
            CommonModule.pIE1.Navigate(new Uri("https://www.incometaxindiaefiling.gov.in/home"));
            CommonModule.pIE1.Navigate(new Uri("https://www1.incometaxindiaefiling.gov.in/e-FilingGS/Registration/RegistrationHome.html?lang=eng"));
            CommonModule.pIE1.ScriptErrorsSuppressed = true;
        }

        public delegate void DoDNFCreation();

        public delegate void DoPanValidation();

        public delegate void DoProcessValidation();
    }
}
