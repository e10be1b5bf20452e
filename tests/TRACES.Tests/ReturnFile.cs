/*
 * Builds a return in memory as '^'-joined records and writes it together with a matching .fvu
 * file. The constructor adds the FH and BH header records. Challan, Deductee and Salary each
 * append one record and return the same object so calls can be chained, and Write comes last.
 * Every appended record starts with its 1-based line number in the file, counting the two headers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TRACES.Tests
{
    /// <summary>Writes a return .txt and its .fvu, with '^'-separated records of the 2019-20 layout.</summary>
    public class ReturnFile
    {
        readonly List<string> lines = new List<string>();
        /// <summary>
        /// This is the fourth field of the FH record as written to the .fvu file; the .txt file
        /// always keeps R.
        /// </summary>
        public string Fvu = "R";

        /// <summary>
        /// Creates count empty fields, fills the listed indexes and joins them, so Line(4, (1,
        /// "x")) gives "^x^^". An index at or past count throws.
        /// </summary>
        static string Line(int count, params (int index, string value)[] fields)
        {
            var values = Enumerable.Repeat("", count).ToArray();
            foreach (var (index, value) in fields)
                values[index] = value;
            return string.Join("^", values);
        }

        public ReturnFile(string form, string tan, string quarter = "Q1", string year = "201920")
        {
            lines.Add(Line(15, (0, "1"), (1, "FH"), (2, "NS1"), (3, "R"), (4, "15072019"), (5, "1"), (6, "D"), (7, tan), (8, "1"), (9, "NSDL RPU 3.0"), (11, "FVU 6.7")));
            lines.Add(Line(70, (0, "2"), (1, "BH"), (2, "1"), (3, "1"), (4, form), (12, tan), (14, "AAACT1234C"), (15, "202021"), (16, year), (17, quarter), (18, "TRADERS LTD"), (31, "K")));
        }

        public ReturnFile Challan(int serial, string number, string bsr, string date, string section, double amount, int interest = 0)
        {
            // lines.Count + 1 is this record's line number, so the first challan after the two
            // headers gets 3. Field 26 holds amount plus interest, so 3000 with no interest gives
            // 3000.
            lines.Add(Line(41, (0, (lines.Count + 1).ToString()), (1, "CD"), (2, "1"), (3, serial.ToString()), (4, "1"), (5, "N"), (11, number), (15, bsr), (17, date), (20, section),
                (21, amount.ToString()), (24, interest.ToString()), (26, (amount + interest).ToString()), (28, amount.ToString()), (29, amount.ToString()), (32, amount.ToString()),
                (33, interest.ToString()), (36, "N"), (38, "0"), (39, "200")));
            return this;
        }

        public ReturnFile Deductee(int serial, int record, string dcode, string pan, string name, double tds, double amount, string paid, string deducted, double rate,
            string section, string remark = "", string certificate = "", string dtaa = "", string remittance = "", string country = "")
        {
            // The tax is written into fields 13, 16 and 18. The rate is written with four
            // decimals, so 2 becomes 2.0000.
            lines.Add(Line(39, (0, (lines.Count + 1).ToString()), (1, "DD"), (2, "1"), (3, serial.ToString()), (4, record.ToString()), (5, "O"), (7, dcode), (9, pan), (12, name),
                (13, tds.ToString()), (16, tds.ToString()), (18, tds.ToString()), (21, amount.ToString()), (22, paid), (23, deducted), (25, rate.ToString("0.0000")),
                (29, remark), (32, section), (33, certificate), (34, dtaa), (35, remittance), (37, country)));
            return this;
        }

        public ReturnFile Salary(int serial, string pan, string name, string category, double income)
        {
            // Fields 16 and 18 hold the income less the fixed 50000 in field 15, so an income of
            // 600000 gives 550000.
            lines.Add(Line(40, (0, (lines.Count + 1).ToString()), (1, "SD"), (2, "1"), (3, serial.ToString()), (4, "A"), (6, pan), (8, name), (9, category), (10, "01042019"),
                (11, "31032020"), (12, income.ToString()), (14, "0"), (15, "50000"), (16, (income - 50000).ToString()), (17, "0"), (18, (income - 50000).ToString())));
            return this;
        }

        public string Write(string path)
        {
            File.WriteAllLines(path, lines);
            // The .fvu file holds only the two header records.
            var fvu = lines.Take(2).ToArray();
            // The replacement matches only while the FH record's fourth field is R, which the
            // constructor always writes.
            fvu[0] = fvu[0].Replace("^FH^NS1^R^", "^FH^NS1^" + Fvu + "^");
            File.WriteAllLines(Path.ChangeExtension(path, ".fvu"), fvu);
            return path;
        }
    }
}
