/*
 * Posts double-entry accounting moves and keeps running totals in step across three trees:
 * accounts, cost centers and expense records. Public methods such as addEntry, addComEntry and the
 * del methods set the isDelete or isEdit flags, then route every row change through AccountMove.
 * AccountMove archives old rows when asked, deletes and rewrites the rows for one entry, account
 * and side, and recounts that account's total. Totals then climb each tree through self-recursive
 * updaters that re-sum a parent's children until no parent is found. All work goes through the
 * shared SQL object s, including its DataSet ds.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace remoteClassLibrarySecond {
    [Serializable]
    internal class Entries {
        /// <summary>
        /// Database helper that every query goes through; the constructor or setSQL can replace it.
        /// </summary>
        private SQL s;
        /// <summary>
        /// Entry number stamped on every row. addEntry and addEntryAccLock use it as the caller set
        /// it, while addComEntry allocates it for a new complex entry.
        /// </summary>
        public long num;
        public long bill = 0;
        public long costDebt;
        public long costCredit;
        public string usrName;
        /// <summary>
        /// Account types read from acctree for the first and second account of the latest posting,
        /// stored on the moves it writes.
        /// </summary>
        public long accType = 0;
        public long accType1 = 0;
        /// <summary>
        /// Version stamped on rows: 0 for a new entry, otherwise the highest EditCount already
        /// archived in MoveEdit for num.
        /// </summary>
        private long EditCount;
        /// <summary>
        /// True posts a new entry and writes its accentryrec header; false treats num as an
        /// existing entry being rewritten.
        /// </summary>
        public bool op = true;
        /// <summary>
        /// Swaps which account is credited and which is debited, and swaps the cost centers with
        /// them.
        /// </summary>
        public bool revEntry = false;
        public bool BillEntry = false;
        /// <summary>
        /// isDelete and isEdit make AccountMove copy rows into MoveDelete or MoveEdit before
        /// removing them; the del methods set them around their calls and clear them afterwards.
        /// </summary>
        public bool isDelete = false;
        public bool isEdit = false;
        /// <summary>
        /// Only ever cleared, never set back, so one instance can build only one complex entry
        /// through addComEntry.
        /// </summary>
        private bool comHeaderPending = true;
        public Entries() {
            s = new SQL();
        }
        public Entries(SQL s) {
            this.s = s;
        }
        /// <summary>
        /// Recomputes one expense record's totals from its expbill lines, one sum per bill type,
        /// then rolls them up to its ancestors. A number of 0 does nothing.
        /// </summary>
        public void addExpBill(long ExpNum) {
            if (ExpNum == 0) return;
            double tot = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum);
            double totpay = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.pay);
            double totrepay = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.rePay);
            double totsale = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.sale);
            double totresale = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.resale);
            double totin = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.receiving);
            double totout = s.getValueDouble("select sum(amount) from expbill where expcode=" + ExpNum + " and type=" + (int)typeBill.outing);
            s.Write("update exp set tot=" + tot + ",totpay=" + totpay + ",totrepay=" + totrepay + ",totsale=" + totsale + ",totresale=" + totresale + ",totin=" + totin + ",totout=" + totout + " where num=" + ExpNum);
            // Moves to the parent; updateExp stops when the parent number read is 0.
            ExpNum = getParentExp(ExpNum);
            updateExp(ExpNum);
        }
        /// <summary>
        /// Sets a node's totals to the sums of its direct children's totals and recurses upward;
        /// for example, children with tot 40 and 60 give the parent tot 100.
        /// </summary>
        public void updateExp(long expNum) {
            if (expNum == 0) return;
            double tot = s.getValueDouble("select sum(tot) from exp where fnum=" + expNum);
            double totpay = s.getValueDouble("select sum(totpay) from exp where fnum=" + expNum);
            double totrepay = s.getValueDouble("select sum(totrepay) from exp where fnum=" + expNum);
            double totsale = s.getValueDouble("select sum(totsale) from exp where fnum=" + expNum);
            double totresale = s.getValueDouble("select sum(totresale) from exp where fnum=" + expNum);
            double totin = s.getValueDouble("select sum(totin) from exp where fnum=" + expNum);
            double totout = s.getValueDouble("select sum(totout) from exp where fnum=" + expNum);
            s.Write("update exp set tot=" + tot + ",totpay=" + totpay + ",totrepay=" + totrepay + ",totsale=" + totsale + ",totresale=" + totresale + ",totin=" + totin + ",totout=" + totout + " where num=" + expNum);
            expNum = getParentExp(expNum);
            updateExp(expNum);
        }
        public long getParentExp(long expNum) {
            return s.getValue("select fnum from  exp where num=" + expNum);
        }
        /// <summary>
        /// Recounts a cost center's debt or credit from the accmove rows tagged with it: way 1 rows
        /// for Debt, way 2 rows for credit. For any other way the amount stays 0, and updateAccCost
        /// writes it as credit.
        /// </summary>
        public void updateCost(long code, typeAccBalance way) {
            double amount = 0;
            if (way == typeAccBalance.Debt)
                amount = s.getValueDouble("select sum(mianAmount) from accmove where way=1 and costpoint=" + code);
            else
                if (way == typeAccBalance.credit)
                amount = s.getValueDouble("select sum(mianAmount) from accmove where way=2 and costpoint=" + code);
            updateAccCost(code, amount, way);
        }
        /// <summary>
        /// Writes the amount to the node, then sets each ancestor's column to the sum of its
        /// children's, stopping when the parent code is 0.
        /// </summary>
        public void updateAccCost(long code, double amount, typeAccBalance way) {
            string q = "";
            string q2 = "";
            if (way == typeAccBalance.Debt) {
                q = "update accCost set debt=" + amount + " where code=" + code;
                q2 = "select sum(debt) from accCost where fcode=";
            } else {
                q = "update accCost set credit=" + amount + " where code=" + code;
                q2 = "select sum(credit) from accCost where fcode=";
            }
            s.Write(q);
            code = getParent(code);
            if (code == 0)
                return;
            // For example, a parent whose children hold credit 70 and 30 gets credit 100.
            amount = s.getValueDouble(q2 + code);
            updateAccCost(code, amount, way);
        }
        public long getParent(long code) {
            return s.getValue("select fcode from  accCost where code=" + code);
        }
        public void setSQL(SQL s) {
            this.s = s;
        }
        /// <summary>
        /// Replaces the rows of entry num for one account and side, then recounts that account.
        /// With no statement and isDelete or isEdit set, the current rows are first copied to
        /// MoveDelete (stamped now, by usrName) or MoveEdit (keeping their stamp and author, with
        /// EditCount raised by one). The copy must come before the delete, which removes those
        /// rows.
        /// </summary>
        public void AccountMove(long num, string code, int way, string stm, params object[] values) {
            if (isDelete && string.IsNullOrEmpty(stm)) {
                // Clears any dtAccMove table left in the shared DataSet by an earlier call before
                // reading into that name again.
                if (s.ds != null && s.ds.Tables.Contains("dtAccMove"))
                    s.ds.Tables.Remove("dtAccMove");
                string q = "insert into MoveDelete(num,accnum,way,[date],mianamount,doc, docnum,DateSet,NameEdit) values(" + num + ",@p0," + way;
                DataTable dt = s.Read("select doc,date,docnum,mianamount,DateSet,NameEdit from accmove where way=" + way + " and accnum=@p0 and num=" + num, "dtAccMove", code).Tables["dtAccMove"];
                for (int i = 0; i < dt.Rows.Count; i++)
                    s.Write(q + ",'" + dt.Rows[i]["date"].ToString() + "'," + dt.Rows[i]["mianamount"].ToString() + ",@p1,@p2,'" + System.DateTime.Now.ToString() + "',@p3)", code, dt.Rows[i]["doc"].ToString(), dt.Rows[i]["docnum"].ToString(), usrName);
            } else if (isEdit && string.IsNullOrEmpty(stm)) {
                if (s.ds != null && s.ds.Tables.Contains("dtAccMove"))
                    s.ds.Tables.Remove("dtAccMove");
                string q = "insert into MoveEdit(num,accnum,way,[date],mianamount,doc, docnum,DateSet,NameEdit,bill,[file],EditCount) values(" + num + ",@p0," + way;
                DataTable dt = s.Read("select doc,date,docnum,mianamount,DateSet,NameEdit,bill,[file],EditCount from accmove where way=" + way + " and accnum=@p0 and  num=" + num, "dtAccMove", code).Tables["dtAccMove"];
                for (int i = 0; i < dt.Rows.Count; i++)
                    s.Write(q + ",'" + dt.Rows[i]["date"].ToString() + "'," + dt.Rows[i]["mianamount"].ToString() + ",@p1,@p2,'" + dt.Rows[i]["DateSet"].ToString() + "',@p3," + dt.Rows[i]["bill"].ToString() + "," + dt.Rows[i]["file"].ToString() + "," + (long.Parse(dt.Rows[i]["EditCount"].ToString()) + 1) + ")", code, dt.Rows[i]["doc"].ToString(), dt.Rows[i]["docnum"].ToString(), dt.Rows[i]["NameEdit"].ToString());
            }
            // Deleting first means that re-posting the same entry replaces its rows rather than
            // adding more.
            s.Write("delete from accmove where num=" + num + " and accnum=@p0 and way=" + way, code);
            s.Write(stm, values);
            // The total is re-summed over all of the account's rows on this side, not adjusted by
            // a difference, so it doesn't depend on the earlier stored value.
            double amount = s.getValueDouble("select sum(mianAmount) from accmove where accnum=@p0 and way=" + way, code);
            updateAccTree(code, amount, way);
        }
        /// <summary>
        /// Moves every row of account from onto account to, in both account columns, except rows
        /// numbered 1. It then recounts both sides of both accounts; with num 0 those AccountMove
        /// calls also drop any rows numbered 0.
        /// </summary>
        public void accTransfer(string from, string to) {
            s.Write("update accmove set accnum=@p0 where accnum=@p1 and  num<>1", to, from);
            s.Write("update accmove set accnum2=@p0 where accnum2=@p1 and  num<>1", to, from);
            AccountMove(0, to, 1, null);
            AccountMove(0, to, 2, null);
            AccountMove(0, from, 1, null);
            AccountMove(0, from, 2, null);
        }
        /// <summary>
        /// Removes both sides of an entry while archiving them to MoveEdit, keeping the accentryrec
        /// header. Accounts and cost centers are read before each AccountMove call because that
        /// call deletes the rows they come from.
        /// </summary>
        public void delAccMove(long num) {
            if (num > 0) {
                long cost = 0;
                isEdit = true;
                string accNum = s.getValueString("select accnum from accmove where way=2 and num=" + num);
                string accNum1 = s.getValueString("select accnum from accmove where way=1 and num=" + num);
                cost = s.getValue("select costPoint from accmove where way=2 and num=" + num);
                AccountMove(num, accNum, 2, null);
                if (cost != 0) updateCost(cost, typeAccBalance.credit);
                cost = s.getValue("select costPoint from accmove where way=1 and num=" + num);
                AccountMove(num, accNum1, 1, null);
                if (cost != 0) updateCost(cost, typeAccBalance.Debt);
                isEdit = false;
            }
        }
        /// <summary>
        /// Works like delAccMove but archives to MoveDelete, then also removes the entry header and
        /// its MoveEdit history.
        /// </summary>
        public void delEntry(long num) {
            if (num == 0) return;
            long cost = 0;
            isDelete = true;
            string accNum = s.getValueString("select accnum from accmove where way=2 and num=" + num);
            string accNum1 = s.getValueString("select accnum from accmove where way=1 and num=" + num);
            cost = s.getValue("select costPoint from accmove where way=2 and num=" + num);
            AccountMove(num, accNum, 2, null);
            if (cost != 0) updateCost(cost, typeAccBalance.credit);
            cost = s.getValue("select costPoint from accmove where way=1 and num=" + num);
            AccountMove(num, accNum1, 1, null);
            if (cost != 0) updateCost(cost, typeAccBalance.Debt);
            s.Write("delete from accentryrec where num=" + num);
            s.Write("delete from MoveEdit where num=" + num);
            isDelete = false;
        }
        /// <summary>
        /// Removes an addEntryAccLock entry: both of its sides sit on the same account, so one
        /// account number serves both deletes, and no cost centers are recounted.
        /// </summary>
        public void delEntryAccLock(long num) {
            if (num == 0) return;
            isDelete = true;
            string accNum = s.getValueString("select accnum from accmove where way=2 and num=" + num);
            AccountMove(num, accNum, 2, null);
            AccountMove(num, accNum, 1, null);
            s.Write("delete from accentryrec where num=" + num);
            isDelete = false;
        }
        /// <summary>
        /// Removes every line of a complex entry, whatever its account or side, then its header
        /// rows. Whether rows are archived depends on isDelete and isEdit as the caller left them.
        /// </summary>
        public void delComEntry(long num) {
            DataTable dt = s.Read("select accnum,way,num from accmove where num=" + num, "accmove1").Tables["accmove1"];
            for (int i = 0; i < dt.Rows.Count; i++)
                AccountMove(num, dt.Rows[i]["accnum"].ToString(), int.Parse(dt.Rows[i]["way"].ToString()), null);
            // Frees the accmove1 table name in the shared DataSet, which addComEntry also reads
            // into.
            s.ds.Tables.Remove(dt);
            s.Write("delete from accentryrec where num=" + num);
            s.Write("delete from ComplexEntry where EntryNum=" + num);
        }
        /// <summary>
        /// Posts an opening-balance row under the reserved entry number 1 and records the amount as
        /// the account's modor value; a null statement gives way 0, meaning no balance side.
        /// </summary>
        public void AccountMoveModor(string code, int way, double amount, string stm) {
            AccountMove(1, code, way, stm);
            if (stm == null)
                way = 0;
            updateAccTreeModor(code, amount, way);
        }
        public long addEntry(string accnum, string accnum2, long fileNum, string date, double amount, string doc, string docnum = "", double quant = 0, double price = 0, int currancy = 1, int entryType = 0, double amount2 = 0) {
            if (op) {
                EditCount = 0;
                s.Write("insert into accentryrec(num,filenum,[Date],entryType) values(" + num + "," + fileNum + ",'" + date + "'," + entryType + ")");
            } else
                EditCount = s.getValue("select max(EditCount) from MoveEdit where num=" + num);

            accType = s.getValue("select type from acctree where code=@p0", accnum);
            accType1 = s.getValue("select type from acctree where code=@p0", accnum2);

            string movStm = "insert into accmove(EditCount,type,num,accnum,accnum2,[file],[date],mianamount,way,doc,costPoint, docnum,quant,";
            movStm += "price,currancy,entrytype,BillEntry,bill,DateSet,NameEdit,amount) values(";

            string stm;
            // Normal direction: accnum is credited with costCredit and accnum2 is debited with
            // costDebt.
            if (!revEntry) {
                stm = EditCount + "," + accType + "," + num + ",@p0,@p1," + fileNum + ",'" + date + "'," + amount + ",2,@p2," + costCredit + ",";
                stm += "@p3," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p4," + amount2 + ")";
                AccountMove(num, accnum, 2, movStm + stm, accnum, accnum2, doc, docnum, usrName);
                stm = EditCount + "," + accType1 + "," + num + ",@p0,@p1," + fileNum + ",'" + date + "'," + amount + ",1,@p2," + costDebt + ",";
                stm += "@p3," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p4," + amount2 + ")";

                AccountMove(num, accnum2, 1, movStm + stm, accnum2, accnum, doc, docnum, usrName);
                if (costCredit != 0) updateCost(costCredit, typeAccBalance.credit);
                if (costDebt != 0) updateCost(costDebt, typeAccBalance.Debt);
            } else {
                // Reversed: accnum2 is credited and accnum debited, each row keeping its own
                // account's type, and the cost centers swap sides, so costCredit is recounted as
                // Debt.
                stm = EditCount + "," + accType1 + "," + num + ",@p0,@p1," + fileNum + ",'" + date + "'," + amount + ",2,@p2," + costDebt + ",";
                stm += "@p3," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p4," + amount2 + ")";
                AccountMove(num, accnum2, 2, movStm + stm, accnum2, accnum, doc, docnum, usrName);
                stm = EditCount + "," + accType + "," + num + ",@p0,@p1," + fileNum + ",'" + date + "'," + amount + ",1,@p2," + costCredit + ",";
                stm += "@p3," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p4," + amount2 + ")";
                AccountMove(num, accnum, 1, movStm + stm, accnum, accnum2, doc, docnum, usrName);
                if (costCredit != 0) updateCost(costCredit, typeAccBalance.Debt);
                if (costDebt != 0) updateCost(costDebt, typeAccBalance.credit);
            }
            // num is returned unchanged, so callers must set it before the call.
            return num;
        }
        /// <summary>
        /// Counts the days of a month given as yyyy/MM by adding 28 to 31 days to its first day
        /// until the month changes. For a 30-day month, 28 and 29 stay inside it and 30 crosses
        /// into the next, so 30 is returned.
        /// </summary>
        private int getMonthDays(string date) {
            int c = 28;
            while (c <= 31) {
                DateTime dt = DateTime.Parse(date);
                dt = dt.AddDays(c);
                dt = dt.Date;
                if (dt.ToString("yyyy/MM") != date)
                    return c;
                c++;
            }
            return 30;
        }
        public long addEntryAccLock(string accnum, string accnum2, long fileNum, string date, double amount, string doc, string docnum = "", double quant = 0, double price = 0, int currancy = 1, int entryType = 0) {
            string q, stm;
            // date is a yyyy/MM month, so appending its day count gives the month's last day.
            DateTime ndt = DateTime.Parse(date + '/' + getMonthDays(date));
            ndt = ndt.Date;
            string lockDate = ndt.ToString("yyyy/MM/dd");
            if (op) {
                EditCount = 0;
                s.Write("insert into accentryrec(num,filenum,[Date],entryType) values(" + num + "," + fileNum + ",'" + date + "'," + entryType + ")");
            } else
                EditCount = s.getValue("select max(EditCount) from MoveEdit where num=" + num);

            accType = s.getValue("select type from acctree where code=@p0", accnum);
            q = "insert into accmove(EditCount,type,num,accnum,accnum2,[file],[date],mianamount,way,doc,costPoint, docnum,quant,";
            q += "price,currancy,entrytype,BillEntry,bill,DateSet,NameEdit) values(";
            if (!revEntry) {
                stm = EditCount + "," + accType + "," + num + ",@p0,@p1," + fileNum + ",'" + lockDate + "'," + amount + ",2,'اقفال الرصيد لـ  " + date + "'," + costCredit + ",";
                stm += "@p2," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p3)";
                AccountMove(num, accnum, 2, q + stm, accnum, accnum2, docnum, usrName);
                stm = EditCount + "," + accType + "," + num + ",@p0,@p1," + fileNum + ",'" + System.DateTime.Parse(date + "/1").AddMonths(1).ToString("yyyy/MM/dd") + "'," + amount + ",1,' رصيد منقول " + date + "'," + costDebt + ",";
                stm += "@p2," + quant + "," + price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p3)";
                AccountMove(num, accnum, 1, q + stm, accnum, accnum2, docnum, usrName);
            }
            return num;
        }

        /// <summary>
        /// Builds a complex entry over repeated calls on one instance. For a new entry (op), the
        /// first call allocates num as one past the highest accmove number and writes the
        /// accentryrec and ComplexEntry headers. For an edit, the first call removes every existing
        /// line and updates the header. Neither first call posts a line; each later call posts one
        /// line on the given side.
        /// </summary>
        public void addComEntry(int way, string accnum, string accnum2, long fileNum, string date, double amount, double amount2, string doc, string docnum = "", double quant = 0, double price = 0, int currancy = 1, int entryType = 1) {

            if (comHeaderPending && op) {
                comHeaderPending = false;
                num = s.getValue("select max(num) from accmove") + 1;
                // Entry number 1 is reserved for the opening-balance rows of AccountMoveModor,
                // which accTransfer also leaves alone.
                if (num == 1)
                    num = 2;
                s.Write("insert into accentryrec(num,filenum,[Date],entryType) values(" + num + "," + fileNum + ",'" + date + "'," + entryType + ")");
                // ComplexEntry rows get their own sequence number, one past its current highest.
                s.Write("insert into ComplexEntry(EntryNum,[Date],doc,docnum,num) values(" + num + ",'" + date + "',@p0,@p1," + (s.getValue("select max(num) from ComplexEntry") + 1) + ")", doc, docnum);
            } else if (!op && comHeaderPending) {
                comHeaderPending = false;
                DataTable dt = s.Read("select accnum,way,num from accmove where num=" + num, "accmove1").Tables["accmove1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                    AccountMove(num, dt.Rows[i]["accnum"].ToString(), int.Parse(dt.Rows[i]["way"].ToString()), null);
                s.ds.Tables.Remove(dt);
                s.Write("update  ComplexEntry set [Date]='" + date + "',doc=@p0,docnum=@p1 where EntryNum=" + num, doc, docnum);
            } else {
                string q = "insert into accmove(num,accnum,accnum2,[file],[date],mianamount,amount,way,doc,docnum,quant,";
                q += "price,currancy,entrytype,BillEntry,bill,DateSet,NameEdit) values(" + num + ",@p0,@p1," + fileNum + ",'" + date + "'," + amount + "," + amount2 + "," + way + ",@p2,@p3," + quant + ",";
                q += price + "," + currancy + "," + entryType + "," + BillEntry + "," + bill + ",'" + System.DateTime.Now.ToString() + "',@p4)";
                AccountMove(num, accnum, way, q, accnum, accnum2, doc, docnum, usrName);
            }
        }

        /// <summary>
        /// Sets an account's debt (way 1) or credit (way 2) and its balance as debt minus credit.
        /// It then gives each ancestor the sum of its children on that side and recomputes the
        /// ancestor's balance, stopping when facc is empty. Example: children with debt 100 and 50
        /// give the parent debt 150; with credit 40, its balance becomes 110.
        /// </summary>
        public void updateAccTree(string code, double amount, int way) {
            string q, q2;
            if (way == 1) {
                q = "update acctree set debt=" + amount + ", balance=-credit+" + amount + " where code=@p0";
                q2 = "select sum(debt) from acctree where facc=@p0";
            } else {
                q = "update acctree set credit=" + amount + ", balance=debt-" + amount + " where code=@p0";
                q2 = "select sum(credit) from acctree where facc=@p0";
            }
            s.Write(q, code);
            code = getParent(code);
            if (string.IsNullOrEmpty(code))
                return;
            amount = s.getValueDouble(q2, code);
            updateAccTree(code, amount, way);
        }
        public string getParent(string code) {
            return s.getValueString("select facc from  acctree where code=@p0", code);
        }
        /// <summary>
        /// Stores an account's opening balance and side, then nets each parent's children: the
        /// modor sums on side 1 and side 2 are compared, and the larger side wins by the
        /// difference. Example: 300 on side 1 and 120 on side 2 give the parent 180 on side 1;
        /// equal sums give 0 with way 0.
        /// </summary>
        public void updateAccTreeModor(string code, double amount, int way) {
            s.Write("update acctree set modor=" + amount + ", waymodor=" + way + " where code=@p0", code);
            code = getParent(code);
            if (string.IsNullOrEmpty(code))
                return;
            string q = "select sum(modor) from acctree where waymodor=1 and facc=@p0";
            string q1 = "select sum(modor) from acctree where waymodor=2 and facc=@p0";
            double v1 = s.getValueDouble(q, code);
            double v2 = s.getValueDouble(q1, code);
            if (v1 == v2) {
                way = 0;
                amount = 0;
            } else if (v1 > v2) {
                way = 1;
                amount = v1 - v2;
            } else {
                way = 2;
                amount = v2 - v1;
            }
            updateAccTreeModor(code, amount, way);
        }
    }
}
