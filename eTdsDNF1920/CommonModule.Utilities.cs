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
        // Methods
        public static bool CheckForInternetConnection()
        {
            bool flag;
            try
            {
                Thread.Sleep(Conversions.ToInteger(strThreadSleepValue));
                PingReply reply;
                using (Ping ping = new Ping())
                    reply = ping.Send("www.google.com", 0x1388);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                flag = false;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        public static string RetriveState(string strStCode)
        {
            string str = null;
            try
            {
                string text2 = strStCode;
                if (Operators.CompareString(text2, "1", false) == 0)
                {
                    return "ANDAMAN AND NICOBAR ISLANDS";
                }
                if (Operators.CompareString(text2, "2", false) == 0)
                {
                    return "ANDHRA PRADESH";
                }
                if (Operators.CompareString(text2, "3", false) == 0)
                {
                    return "ARUNACHAL PRADESH";
                }
                if (Operators.CompareString(text2, "4", false) == 0)
                {
                    return "ASSAM";
                }
                if (Operators.CompareString(text2, "5", false) == 0)
                {
                    return "BIHAR";
                }
                if (Operators.CompareString(text2, "6", false) == 0)
                {
                    return "CHANDIGARH";
                }
                if (Operators.CompareString(text2, "7", false) == 0)
                {
                    return "DADRA & NAGAR HAVELI";
                }
                if (Operators.CompareString(text2, "8", false) == 0)
                {
                    return "DAMAN & DIU";
                }
                if (Operators.CompareString(text2, "9", false) == 0)
                {
                    return "DELHI";
                }
                if (Operators.CompareString(text2, "10", false) == 0)
                {
                    return "GOA";
                }
                if (Operators.CompareString(text2, "11", false) == 0)
                {
                    return "GUJARAT";
                }
                if (Operators.CompareString(text2, "12", false) == 0)
                {
                    return "HARYANA";
                }
                if (Operators.CompareString(text2, "13", false) == 0)
                {
                    return "HIMACHAL PRADESH";
                }
                if (Operators.CompareString(text2, "14", false) == 0)
                {
                    return "JAMMU & KASHMIR";
                }
                if (Operators.CompareString(text2, "15", false) == 0)
                {
                    return "KARNATAKA";
                }
                if (Operators.CompareString(text2, "16", false) == 0)
                {
                    return "KERALA";
                }
                if (Operators.CompareString(text2, "17", false) == 0)
                {
                    return "LAKSHWADEEP";
                }
                if (Operators.CompareString(text2, "18", false) == 0)
                {
                    return "MADHYA PRADESH";
                }
                if (Operators.CompareString(text2, "19", false) == 0)
                {
                    return "MAHARASHTRA";
                }
                if (Operators.CompareString(text2, "20", false) == 0)
                {
                    return "MANIPUR";
                }
                if (Operators.CompareString(text2, "21", false) == 0)
                {
                    return "MEGHALAYA";
                }
                if (Operators.CompareString(text2, "22", false) == 0)
                {
                    return "MIZORAM";
                }
                if (Operators.CompareString(text2, "23", false) == 0)
                {
                    return "NAGALAND";
                }
                if (Operators.CompareString(text2, "24", false) == 0)
                {
                    return "ODISHA";
                }
                if (Operators.CompareString(text2, "25", false) == 0)
                {
                    return "PONDICHERRY";
                }
                if (Operators.CompareString(text2, "26", false) == 0)
                {
                    return "PUNJAB";
                }
                if (Operators.CompareString(text2, "27", false) == 0)
                {
                    return "RAJASTHAN";
                }
                if (Operators.CompareString(text2, "28", false) == 0)
                {
                    return "SIKKIM";
                }
                if (Operators.CompareString(text2, "29", false) == 0)
                {
                    return "TAMILNADU";
                }
                if (Operators.CompareString(text2, "30", false) == 0)
                {
                    return "TRIPURA";
                }
                if (Operators.CompareString(text2, "31", false) == 0)
                {
                    return "UTTAR PRADESH";
                }
                if (Operators.CompareString(text2, "32", false) == 0)
                {
                    return "WEST BENGAL";
                }
                if (Operators.CompareString(text2, "33", false) == 0)
                {
                    return "CHHATISHGARH";
                }
                if (Operators.CompareString(text2, "34", false) == 0)
                {
                    return "UTTARAKHAND";
                }
                if (Operators.CompareString(text2, "35", false) == 0)
                {
                    return "JHARKHAND";
                }
                if (Operators.CompareString(text2, "36", false) == 0)
                {
                    return "TELANGANA";
                }
                if (Operators.CompareString(text2, "99", false) == 0)
                {
                    return "OTHERS";
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                MessageBox.Show("Invalid State Code");
                ProjectData.ClearProjectError();
            }
            return str;
        }

        public static Dictionary<string, double> TaxSlabCalculation(double TotIncome, bool isPenalApplied, string Category)
        {
            Dictionary<string, double> dictionary = new Dictionary<string, double>();
            DataSet set1 = new DataSet();
            DataSet dataSet = new DataSet();
            XmlReader reader = XmlReader.Create(Application.StartupPath + @"\SalarySlab.xml", new XmlReaderSettings());
            set1.ReadXml(reader);
            reader.Close();
            DataTable table = set1.Tables["Sheet1"];
            string[] textArray1 = new string[] { "TaxSlabID like '", Category, "%' AND TaxSlabRangeID='", strFinYear.Substring(0, 4) + "-" + strFinYear.Substring(0, 2) + strFinYear.Substring(4, 2), "'" };
            DataRow[] rows = table.Select(string.Concat(textArray1));
            int num2 = Conversions.ToInteger(Math.Round((double)(TotIncome % 10.0)));
            if (num2 < 5)
            {
                TotIncome -= num2;
            }
            else
            {
                TotIncome = (TotIncome - num2) + 10.0;
            }
            dataSet.Merge(rows);
            double num = 0.0;
            double num3 = 0.0;
            double num5 = 20.0;
            double num6 = TotIncome;
            double num7 = 0.0;
            double num8 = 0.0;
            bool flag = false;
            double num10 = 0.0;
            int index = 0;
            int num11 = dataSet.Tables[0].Rows.Count - 1;
            while (index <= num11)
            {
                double num13 = 0.0;
                double num14 = 0.0;
                double num15 = 0.0;
                num14 = Conversions.ToDouble(dataSet.Tables[0].Rows[index]["TaxPercentage"]);
                if (num6 > 0.0)
                {
                    num15 = Conversions.ToDouble(Operators.SubtractObject(dataSet.Tables[0].Rows[index]["ToAmount"], dataSet.Tables[0].Rows[index]["FromAmount"]));
                    if (Operators.ConditionalCompareObjectLessEqual(TotIncome, dataSet.Tables[0].Rows[index]["ToAmount"], false))
                    {
                        num15 = num6;
                        num13 = Conversions.ToDouble(dataSet.Tables[0].Rows[index]["Rebate"]);
                    }
                    if (Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectGreaterEqual(TotIncome, dataSet.Tables[0].Rows[0]["ToAmount"], false), isPenalApplied)))
                    {
                        num13 = 0.0;
                        flag = true;
                    }
                    double num16 = 0.0;
                    num16 = Math.Round((double)((num15 * num14) * 0.01)) - num13;
                    num = Conversions.ToDouble(Operators.AddObject(num, (num16 > 0.0) ? num16 : 0));
                    num6 = Conversions.ToDouble(Operators.SubtractObject(TotIncome, dataSet.Tables[0].Rows[index]["ToAmount"]));
                }
                if (Conversions.ToBoolean(Operators.AndObject(Operators.AndObject(Operators.CompareObjectGreater(dataSet.Tables[0].Rows[index]["SurchargePercentage"], 0, false), Operators.CompareObjectGreaterEqual(TotIncome, dataSet.Tables[0].Rows[index]["FromAmount"], false)), Operators.CompareObjectLessEqual(TotIncome, dataSet.Tables[0].Rows[index]["ToAmount"], false))))
                {
                    num8 = Conversions.ToDouble(dataSet.Tables[0].Rows[index]["FromAmount"]);
                    num7 = Conversions.ToDouble(Math.Round(Conversions.ToDouble(Operators.MultiplyObject(num * 0.01, dataSet.Tables[0].Rows[index]["SurchargePercentage"]))));
                    if (index == (dataSet.Tables[0].Rows.Count - 1))
                    {
                        num10 = Conversions.ToDouble(dataSet.Tables[0].Rows[index]["SurchargePercentage"]);
                    }
                    break;
                }
                num3 = Conversions.ToDouble(Operators.AddObject(num3, Math.Round(Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Operators.SubtractObject(dataSet.Tables[0].Rows[index]["ToAmount"], dataSet.Tables[0].Rows[index]["FromAmount"]), (double)0.01), dataSet.Tables[0].Rows[index]["TaxPercentage"])))));
                index++;
            }
            if (flag)
            {
                double num9 = TotIncome * num5 * 0.01;
                if (num9 > num)
                {
                    num = num9;
                    flag = true;
                }
            }
            else
            {
                flag = false;
            }
            if (num7 > 0.0)
            {
                double num17 = TotIncome - (num8 - 1.0);
                if (num10 == 0.0)
                {
                    double num19 = num - num3;
                    double num18 = num17 - num19;
                    num7 = Conversions.ToDouble(Interaction.IIf((num7 < num18), num7, num18));
                }
                else if (num10 > 0.0)
                {
                    if (num17 < ((num + num7) - ((num3 * 0.1) + num3)))
                    {
                        num7 = Math.Round((double)((num17 - (num - num3)) + (num3 * 0.1)));
                    }
                    else
                    {
                        num7 = Math.Round((double)(num * (0.01 * num10)));
                    }
                }
            }
            double num4 = Conversions.ToDouble(Math.Round(Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject((num + num7), dataSet.Tables[0].Rows[1]["EducationCessPercentage"]), (double)0.01))));
            double num12 = Conversions.ToDouble(Interaction.IIf((num4 > 0.0), num4, (double)0));
            num12 = Conversions.ToDouble(Interaction.IIf(flag, (double)0, num12));
            dictionary.Add("GrossTax", Math.Round(num, 0, MidpointRounding.AwayFromZero));
            dictionary.Add("Surcharge", Math.Round(num7, 0, MidpointRounding.AwayFromZero));
            dictionary.Add("EducationCess", Math.Round(num12, 0, MidpointRounding.AwayFromZero));
            return dictionary;
        }

        public static void WebPageLoad()
        {
            CommonModule.pIE1.Name = "pIE1";
            CommonModule.pIE1.Navigate(new Uri("https://www.incometaxindiaefiling.gov.in/home"));
            CommonModule.pIE1.Navigate(new Uri("https://www1.incometaxindiaefiling.gov.in/e-FilingGS/Registration/RegistrationHome.html?lang=eng"));
            CommonModule.pIE1.ScriptErrorsSuppressed = true;
        }

        // Nested Types
        public delegate void DoDNFCreation();

        public delegate void DoPanValidation();

        public delegate void DoProcessValidation();
    }
}
