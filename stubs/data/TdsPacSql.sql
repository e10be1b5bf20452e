-- The TdsPac SQL database of the sample deductor (TAN MUMT12345B, company code 001, 2019-20) for the SQL Server
-- stand-in, with only the tables and columns that the program's queries use. Dates are yyyy-MM-dd text, as the
-- stand-in keeps Datetime values. Its statements, challans, deductees and 197 certificates agree with
-- stubs/traces-site/site.xml.
CREATE TABLE etdsFile(Cocd Varchar(3), Quarter Varchar(2), FormNo Varchar(10), PRNNo Varchar(15), RDate Datetime);
INSERT INTO etdsFile VALUES('001', 'Q1', '26Q', '120345678901234', '2019-07-15');
INSERT INTO etdsFile VALUES('001', 'Q2', '26Q', '130345678901234', '2019-11-12');
INSERT INTO etdsFile VALUES('001', 'Q3', '26Q', NULL, NULL);
INSERT INTO etdsFile VALUES('001', 'Q4', '24Q', '220345678901234', '2020-05-20');

CREATE TABLE challan(Cocd Varchar(3), ChallanNo Integer, BankChlnNo Varchar(5), Quarter Varchar(2), BSRCode Varchar(7), ChallanDate Datetime, TotalTaxDeposited numeric);
INSERT INTO challan VALUES('001', 1, '00123', 'Q1', '0510308', '2019-06-07', 3000);
INSERT INTO challan VALUES('001', 2, '00124', 'Q1', '0510308', '2019-06-20', 1500);
INSERT INTO challan VALUES('001', 3, '00201', 'Q2', '0510308', '2019-08-07', 1200);
INSERT INTO challan VALUES('001', 4, '00301', 'Q4', '0510308', '2020-04-07', 5000);

CREATE TABLE tdscode(tdscode Varchar(5), eformno Varchar(10));
INSERT INTO tdscode VALUES('94C', '26Q');
INSERT INTO tdscode VALUES('94J', '26Q');
INSERT INTO tdscode VALUES('92B', '24Q');

CREATE TABLE DeducteeMaster(Cocd Varchar(3), DeducteeCode Varchar(10), DeducteeName Varchar(75), PAN Varchar(10), tdscode Varchar(5));
INSERT INTO DeducteeMaster VALUES('001', 'D001', 'BUILDERS LTD', 'AAACB1234C', '94C');
INSERT INTO DeducteeMaster VALUES('001', 'D002', 'ROADS LTD', 'AAACR5678D', '94C');
INSERT INTO DeducteeMaster VALUES('001', 'D003', 'RAJESH DESAI', 'ABCPD1234E', '94J');
INSERT INTO DeducteeMaster VALUES('001', 'D004', 'KIRAN PATIL', 'AFGPK9999L', '94J');
INSERT INTO DeducteeMaster VALUES('001', 'E001', 'ANIL EKBOTE', 'ABCPE1111F', '92B');
INSERT INTO DeducteeMaster VALUES('001', 'E002', 'SUNITA GOKHALE', 'ABCPG2222H', '92B');

CREATE TABLE Transactions(Cocd Varchar(3), ChallanNo Integer, DeducteeCode Varchar(10), TDSCode Varchar(5), PaymentAmt numeric, totaltds numeric, DateDeducted Datetime, ReasonLN Varchar(1));
INSERT INTO Transactions VALUES('001', 1, 'D001', '94C', 400000, 2000, '2019-05-10', 'A');
INSERT INTO Transactions VALUES('001', 1, 'D002', '94C', 50000, 1000, '2019-05-15', '');
INSERT INTO Transactions VALUES('001', 2, 'D003', '94J', 10000, 1000, '2019-06-01', '');
INSERT INTO Transactions VALUES('001', 2, 'D004', '94J', 5000, 500, '2019-06-03', '');
INSERT INTO Transactions VALUES('001', 3, 'D003', '94J', 12000, 1200, '2019-07-10', '');
INSERT INTO Transactions VALUES('001', 4, 'E001', '92B', 60000, 3000, '2020-03-31', '');
INSERT INTO Transactions VALUES('001', 4, 'E002', '92B', 40000, 2000, '2020-03-31', '');

-- ValidateCertificate reads a row of "select * from lowerrate" by position: 0 to 5, and the certificate limit at 19.
-- Columns 8 to 18 are not read.
CREATE TABLE LowerRate(Cocd Varchar(3), DeducteeCode Varchar(10), TDSCode Varchar(5), FromDate Datetime, ToDate Datetime, Rate numeric, AOCert Varchar(20), ReasonLN Varchar(1),
    Col8 Varchar(1), Col9 Varchar(1), Col10 Varchar(1), Col11 Varchar(1), Col12 Varchar(1), Col13 Varchar(1), Col14 Varchar(1), Col15 Varchar(1), Col16 Varchar(1), Col17 Varchar(1), Col18 Varchar(1),
    CertificateLimit numeric);
INSERT INTO LowerRate(Cocd, DeducteeCode, TDSCode, FromDate, ToDate, Rate, AOCert, ReasonLN, CertificateLimit) VALUES('001', 'D001', '94C', '2019-04-01', '2020-03-31', 0.5, 'MUMW19C00123', 'A', 500000);
-- D003's certificate is recorded up to 31-Dec-2019 and at 1%, where TRACES has it up to 31-Mar-2020 at 2%.
INSERT INTO LowerRate(Cocd, DeducteeCode, TDSCode, FromDate, ToDate, Rate, AOCert, ReasonLN, CertificateLimit) VALUES('001', 'D003', '94J', '2019-04-01', '2019-12-31', 1.0, 'MUMW19J00789', 'A', 200000);
