-- saltds' Access database of the sample deductor (TAN MUMT12345B, salaries of 2019-20), with only the tables and
-- columns that the program's queries use. Its statements, challans and employees agree with stubs/traces-site/site.xml.
CREATE TABLE eTdsTotals(Quarter Text(2), FormNo Text(10), RRRNo Text(15), RRRDate Datetime);
INSERT INTO eTdsTotals VALUES('Q4', '24Q', '220345678901234', '2020/05/20');
INSERT INTO eTdsTotals VALUES('Q3', '24Q', '210345678901234', '2020/01/20');

CREATE TABLE challan(ScrollNo Text(10), ChallanNo Integer, Quarter Text(2), BSRCode Text(7), PayDate Datetime, chlnamt Double);
INSERT INTO challan VALUES('00301', 1, 'Q4', '0510308', '2020/04/07', 5000);
INSERT INTO challan VALUES('00302', 2, 'Q3', '0510308', '2020/01/07', 3000);

CREATE TABLE Deduction(ChallanNo Integer, Ecode Text(10), tdsamt Double);
INSERT INTO Deduction VALUES(1, 'E01', 3000);
INSERT INTO Deduction VALUES(1, 'E02', 2000);
INSERT INTO Deduction VALUES(2, 'E01', 3000);

CREATE TABLE Employee(Ecode Text(10), pan Text(10));
INSERT INTO Employee VALUES('E01', 'ABCPE1111F');
INSERT INTO Employee VALUES('E02', 'ABCPG2222H');
