-- TdsPac's Access database of the sample deductor (TAN MUMT12345B, 2019-20), with only the tables and columns that
-- the program's queries use. Its statements, challans and deductees agree with stubs/traces-site/site.xml.
CREATE TABLE eTdsTotals(Quarter Text(2), FormNo Text(10), RRRNo Text(15), RRRDate Datetime);
INSERT INTO eTdsTotals VALUES('Q1', '26Q', '120345678901234', '2019/07/15');
INSERT INTO eTdsTotals VALUES('Q2', '26Q', '130345678901234', '2019/11/12');
INSERT INTO eTdsTotals VALUES('Q3', '26Q', NULL, NULL);
INSERT INTO eTdsTotals VALUES('Q4', '26Q', '140345678901234', '2020/05/15');

CREATE TABLE challan(Challan Text(10), period Integer, Quarter Text(2), BSRCode Text(7), chlndt Datetime, amtpaid Double);
INSERT INTO challan VALUES('00123', 1, 'Q1', '0510308', '2019/06/07', 3000);
INSERT INTO challan VALUES('00124', 2, 'Q1', '0510308', '2019/06/20', 1500);
INSERT INTO challan VALUES('00201', 3, 'Q2', '0510308', '2019/08/07', 1200);
INSERT INTO challan VALUES('00401', 4, 'Q4', '0510308', '2020/02/07', 800);

CREATE TABLE tran(period Integer, tdscd Text(5), glcd Text(10), tdsamt Double);
INSERT INTO tran VALUES(1, '94C', 'G001', 2000);
INSERT INTO tran VALUES(1, '94C', 'G002', 1000);
INSERT INTO tran VALUES(2, '94J', 'G003', 1000);
INSERT INTO tran VALUES(2, '94J', 'G004', 500);
INSERT INTO tran VALUES(3, '94J', 'G003', 1200);
-- Rent (94I) is not in FormVerification: the Q4 challan is found by the challan query without it.
INSERT INTO tran VALUES(4, '94I', 'G001', 800);

CREATE TABLE Payee(GLCD Text(10), ACNAME Text(75), Pan1 Text(10), SPLREFNO Text(20), splsection Text(20), tdscode Text(5));
INSERT INTO Payee VALUES('G001', 'BUILDERS LTD', 'AAACB1234C', 'MUMW19C00123', '197', '94C');
INSERT INTO Payee VALUES('G002', 'ROADS LTD', 'AAACR5678D', NULL, NULL, '94C');
INSERT INTO Payee VALUES('G003', 'RAJESH DESAI', 'ABCPD1234E', NULL, NULL, '94J');
INSERT INTO Payee VALUES('G004', 'KIRAN PATIL', 'AFGPK9999L', NULL, NULL, '94J');

CREATE TABLE FormVerification(TDSCODE Text(5), FormNo Text(10));
INSERT INTO FormVerification VALUES('94C', '26Q');
INSERT INTO FormVerification VALUES('94J', '26Q');
