-- The company database: the tables and the columns that the accounting core reads and writes.
-- Dates are kept as the text that the code writes. The totals default to 0.
CREATE TABLE acctree (code TEXT, facc TEXT, type LONG DEFAULT 0, debt DOUBLE DEFAULT 0, credit DOUBLE DEFAULT 0, balance DOUBLE DEFAULT 0, modor DOUBLE DEFAULT 0, waymodor LONG DEFAULT 0);
CREATE TABLE accentryrec (num LONG, filenum LONG, [Date] TEXT, entryType LONG);
CREATE TABLE accmove (EditCount LONG DEFAULT 0, type LONG DEFAULT 0, num LONG, accnum TEXT, accnum2 TEXT, [file] LONG DEFAULT 0, [date] TEXT, mianamount DOUBLE DEFAULT 0, amount DOUBLE DEFAULT 0, way LONG, doc TEXT, costPoint LONG DEFAULT 0, docnum TEXT, quant DOUBLE DEFAULT 0, price DOUBLE DEFAULT 0, currancy LONG DEFAULT 1, entrytype LONG DEFAULT 0, BillEntry BIT DEFAULT 0, bill LONG DEFAULT 0, DateSet TEXT, NameEdit TEXT);
CREATE TABLE MoveDelete (num LONG, accnum TEXT, way LONG, [date] TEXT, mianamount DOUBLE DEFAULT 0, doc TEXT, docnum TEXT, DateSet TEXT, NameEdit TEXT);
CREATE TABLE MoveEdit (num LONG, accnum TEXT, way LONG, [date] TEXT, mianamount DOUBLE DEFAULT 0, doc TEXT, docnum TEXT, DateSet TEXT, NameEdit TEXT, bill LONG DEFAULT 0, [file] LONG DEFAULT 0, EditCount LONG DEFAULT 0);
CREATE TABLE ComplexEntry (num LONG, EntryNum LONG, [Date] TEXT, doc TEXT, docnum TEXT);
CREATE TABLE accCost (code LONG, fcode LONG DEFAULT 0, debt DOUBLE DEFAULT 0, credit DOUBLE DEFAULT 0);
CREATE TABLE mattree (codemat TEXT, Balance DOUBLE DEFAULT 0, totin DOUBLE DEFAULT 0, totout DOUBLE DEFAULT 0, openPrice DOUBLE DEFAULT 0, fbalance DOUBLE DEFAULT 0, mianprice DOUBLE DEFAULT 0, minprice DOUBLE DEFAULT 0, maxprice DOUBLE DEFAULT 0, lastprice DOUBLE DEFAULT 0, minpricesale DOUBLE DEFAULT 0, maxpricesale DOUBLE DEFAULT 0, lastpricesale DOUBLE DEFAULT 0);
CREATE TABLE stockmat (mat TEXT, qountety DOUBLE DEFAULT 0, totin DOUBLE DEFAULT 0, totout DOUBLE DEFAULT 0);
CREATE TABLE Detail (num LONG, type LONG, mat TEXT, q DOUBLE DEFAULT 0, price DOUBLE DEFAULT 0, factor LONG DEFAULT 1);
CREATE TABLE exp (num LONG, fnum LONG DEFAULT 0, tot DOUBLE DEFAULT 0, totpay DOUBLE DEFAULT 0, totrepay DOUBLE DEFAULT 0, totsale DOUBLE DEFAULT 0, totresale DOUBLE DEFAULT 0, totin DOUBLE DEFAULT 0, totout DOUBLE DEFAULT 0);
CREATE TABLE expbill (expcode LONG, type LONG, amount DOUBLE DEFAULT 0);
