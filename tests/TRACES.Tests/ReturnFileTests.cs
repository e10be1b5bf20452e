/*
 * Tests Common's return loading and its standalone helpers: due dates, month differences, PAN
 * checks and RSA string encryption. Load writes a ReturnFile into a fresh work directory and
 * passes the path to Common.GetData. Sample26Q is the shared return. It has two challans and three
 * deductees; the third was paid and deducted in May but deposited on 20 June.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace TRACES.Tests
{
    public class ReturnFileTests
    {
        /// <summary>
        /// Writes the file into a directory from Ui.NewWorkDir and returns the Common after GetData
        /// has parsed it.
        /// </summary>
        public static Common Load(ReturnFile file, string name = "return.txt")
        {
            var common = new Common();
            common.GetData(file.Write(Path.Combine(Ui.NewWorkDir(), name)));
            return common;
        }

        public static ReturnFile Sample26Q() => new ReturnFile("26Q", "MUMA12345B")
            .Challan(1, "00123", "0510308", "07062019", "94C", 3000)
            .Challan(2, "00124", "0510308", "20062019", "94J", 1000)
            .Deductee(1, 1, "1", "AAACB1234C", "BUILDERS LTD", 2000, 100000, "15052019", "15052019", 2, "94C")
            .Deductee(1, 2, "1", "AAACR5678D", "ROADS LTD", 1000, 100000, "15052019", "15052019", 1, "94C")
            .Deductee(2, 1, "2", "ABCPD1234E", "DR DESAI", 1000, 10000, "10052019", "15052019", 10, "94J");

        [Fact]
        public void GetData_loads_the_return_with_due_dates_delays_and_statuses()
        {
            Common c = Load(Sample26Q());

            Assert.True(c.blnValidFile);
            Assert.Equal(("26Q", "201920", "Q1", "MUMA12345B", "15/07/2019"), (c.strFormNo, c.strFinYear, c.strTdsQtr, c.TANDeductor, c.strSubmittedDate));
            Assert.Equal(2, c.dtCD.Rows.Count);
            // The 4000 is the three deductees' tax: 2000 + 1000 + 1000.
            Assert.Equal(4000d, c.dblTotTaxDeducted);
            Assert.Equal(3, c.dtDD.Rows.Count);
            DataRow onTime = c.dtDD.Rows[0], late = c.dtDD.Rows[2];
            // The on-time row's due date equals its challan date.
            Assert.Equal(("07062019", "07062019", 'C', 'V'), (onTime["ChlnDT"], onTime["ChallanDueDate"], onTime["DeducteeStatus"], onTime["PANStatus"]));
            Assert.Equal(((ushort)0, (ushort)0), (onTime["DelayedDedMonth"], onTime["DelayedDepMonth"]));
            Assert.Equal('P', late["DeducteeStatus"]);
            Assert.Equal(((ushort)2, (ushort)3), (late["DelayedDedMonth"], late["DelayedDepMonth"]));
            // Line number 7 belongs to the third deductee: FH is 1, BH is 2, the challans are 3
            // and 4, and the deductees are 5 to 7. The verification columns start out blank.
            Assert.Equal(new object[] { (uint)7, "DR DESAI", "26Q", "ABCPD1234E", "<<Click Here>>", "", "", "2019-20" }, c.dtDDRec.Rows[2].ItemArray);
        }

        [Fact]
        public void GetData_refuses_a_validation_file_that_is_not_regular_or_of_another_quarter()
        {
            var file = Sample26Q();
            // A .fvu whose FH record says C instead of R makes GetData refuse the file and load no
            // deductees.
            file.Fvu = "C";
            Common c = Load(file);

            Assert.False(c.blnValidFile);
            Assert.Equal(0, c.dtDD.Rows.Count);

            string path = Sample26Q().Write(Path.Combine(Ui.NewWorkDir(), "return.txt")), fvu = Path.ChangeExtension(path, ".fvu");
            // The second case keeps R but changes the quarter in the .fvu's BH record to Q2, so it
            // no longer matches the Q1 return.
            File.WriteAllText(fvu, File.ReadAllText(fvu).Replace("^201920^Q1^", "^201920^Q2^"));
            var other = new Common();
            other.GetData(path);

            Assert.False(other.blnValidFile);
            Assert.Equal(0, other.dtDD.Rows.Count);
        }

        [Fact]
        public void Placeholder_PAN_needs_no_validation_and_gets_status_Z()
        {
            Common c = Load(new ReturnFile("26Q", "MUMA12345B").Challan(1, "00123", "0510308", "07062019", "94J", 1000)
                .Deductee(1, 1, "2", "PANNOTAVBL", "NO PAN", 1000, 5000, "15052019", "15052019", 20, "94J"));

            DataRow row = c.dtDD.Rows[0];
            // The placeholder PAN skips validation and gets PAN status N and deductee status Z.
            Assert.Equal((false, 'N', 'Z'), (row["IsPANValidationReq"], row["PANStatus"], row["DeducteeStatus"]));
        }

        [Fact]
        public void CalculateDueDate_follows_month_form_and_Sunday_rules()
        {
            var c = new Common { strFormNo = "26Q" };
            // For 26Q, a March deduction is due on 30 April. Other months are due on the 7th of
            // the next month, with December rolling into January.
            Assert.Equal("30042020", c.CalculateDueDate("15032020"));
            Assert.Equal("07012020", c.CalculateDueDate("15122019"));
            Assert.Equal("07112019", c.CalculateDueDate("20102019"));
            // 7 July 2019 was a Sunday, so the due date moves to Monday the 8th. Likewise, 30
            // April 2017 moves to 1 May.
            Assert.Equal("08072019", c.CalculateDueDate("10062019"));
            Assert.Equal("01052017", c.CalculateDueDate("10032017"));
            c.strFormNo = "27EQ";
            // For 27EQ, a March deduction is due on the 7th of April like the other months.
            Assert.Equal("07042020", c.CalculateDueDate("15032020"));
        }

        [Fact]
        public void MonthDifference_counts_both_end_months_and_respects_the_due_date()
        {
            var c = new Common();
            Assert.Equal(0, c.MonthDifference("15052019", "15052019"));
            Assert.Equal(4, c.MonthDifference("15042013", "10062013"));
            // A second date earlier than the first gives 0 rather than a negative count.
            Assert.Equal(0, c.MonthDifference("15062013", "10042013"));
            // When a due date is passed as the third argument, a second date after it is counted
            // (3 here), and one before it gives 0.
            Assert.Equal(3, c.MonthDifference("10052013", "20062013", "07062013"));
            Assert.Equal(0, c.MonthDifference("10052013", "05062013", "07062013"));
        }

        [Fact]
        public void IsValidPAN_checks_length_placeholders_status_letter_and_digits()
        {
            var c = new Common();
            Assert.True(c.IsValidPAN("ABCPX1234Z"));
            // Lowercase input is accepted.
            Assert.True(c.IsValidPAN("abcpx1234z"));
            Assert.False(c.IsValidPAN(""));
            Assert.False(c.IsValidPAN("ABCPX1234"));
            Assert.False(c.IsValidPAN("PANNOTAVBL"));
            // ABCDX1234Z fails on its fourth letter, while ABCPX1234Z passes. ABCPX12A4Z fails
            // because a letter sits among the digits.
            Assert.False(c.IsValidPAN("ABCDX1234Z"));
            Assert.False(c.IsValidPAN("ABCPX12A4Z"));
        }

        [Fact]
        public void EncryptString_and_DecryptString_round_trip_over_several_RSA_blocks()
        {
            string key;
            // A fresh 1024-bit key pair is created for each run and exported as XML including the
            // private part, which decryption requires.
            using (var rsa = new System.Security.Cryptography.RSACryptoServiceProvider(1024))
                key = rsa.ToXmlString(true);
            var c = new Common();
            string text = "UserName,Password1234 with more than one block of text";

            string cipher = c.EncryptString(text, 1024, key);

            // Each block is 172 characters, the Base64 length of one 128-byte output of 1024-bit
            // RSA (43 groups of 4 characters). This text takes three blocks.
            Assert.Equal(3 * 172, cipher.Length);
            Assert.Equal(text, c.DecryptString(cipher, 1024, key));
        }
    }
}
