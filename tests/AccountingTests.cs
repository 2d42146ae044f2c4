/*
 * Checks how SQL.commit applies each kind of entriesValueCMD against a fresh database per test.
 * The kinds covered are plain statements, entry posting, deletion, editing, complex entries, month
 * locks, account transfers, opening balances and material totals. Fresh builds each test's
 * starting tables. Each test then commits batches through Run and reads the results back with
 * Values, which turns the first result row into doubles, or Count, which goes through getValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using remoteClassLibrarySecond;
using Xunit;

// SQL.conn is static: every test here closes it and connects to a fresh file of its own, and the
// tests of one class never run in parallel.
public class AccountingTests
{
    /// <summary>
    /// Accounts 11, 12 and 13 hang under 1 by facc, and cost centre 2 hangs under 1 by fcode. Every
    /// roll-up assertion below depends on these links.
    /// </summary>
    private static readonly string[] Accounts =
    {
        "insert into acctree(code,facc,type) values('1','',1)",
        "insert into acctree(code,facc,type) values('11','1',1)",
        "insert into acctree(code,facc,type) values('12','1',1)",
        "insert into acctree(code,facc,type) values('13','1',1)",
        "insert into accCost(code,fcode) values(1,0)",
        "insert into accCost(code,fcode) values(2,1)"
    };

    /// <summary>
    /// Closing first drops whatever connection an earlier test left open, and the Guid file name
    /// keeps tests from sharing data. Schema, accounts and any extra rows go in as one batch.
    /// </summary>
    private static void Fresh(params string[] data)
    {
        SQL.close();
        SQL.connect("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
        string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
        Run(schema.Split(';').Where(s => s.Trim().Length > 0).Concat(Accounts).Concat(data).Select(s => new entriesValueCMD { stm = s }).ToArray());
    }

    /// <summary>
    /// All commands go to a single commit call, which the last test shows is all-or-nothing.
    /// </summary>
    private static void Run(params entriesValueCMD[] commands)
    {
        new SQL().commit(new List<entriesValueCMD>(commands));
    }

    private static entriesValueCMD Cmd(entriesCMD command, entriesValue value)
    {
        return new entriesValueCMD { enCMD = command, enVal = value };
    }

    /// <summary>
    /// Credits 11 and debits 12 by amount under number num, with cost centre 2 on the credit side.
    /// The apostrophes in the doc and docnum texts check that these values are stored intact.
    /// </summary>
    private static entriesValueCMD Entry(long num, double amount)
    {
        return Cmd(entriesCMD.addEntry, new entriesValue("11", "12", 1, "2026/01/15", amount, "Ali's sale", "D'1") { num = num, costCredit = 2, usrName = "clerk" });
    }

    /// <summary>
    /// Only the first row is read, so the select must return at least one. Every column becomes a
    /// double, so the asserts can compare plain number arrays.
    /// </summary>
    private static double[] Values(string select)
    {
        DataRow row = new SQL().Read(select, "values").Tables["values"].Rows[0];
        return row.ItemArray.Select(Convert.ToDouble).ToArray();
    }

    private static long Count(string select)
    {
        return new SQL().getValue(select);
    }

    [Fact]
    public void AddEntryPostsBothSidesAndRollsUpAccountsAndCostCentres()
    {
        Fresh();
        Run(Entry(2, 100));
        // The credit line is stored for 11 with way 2 and carries the cost centre. The debit line
        // is stored for 12 with way 1 and cost centre 0. Both rows share num 2 and name each
        // other's account in accnum2.
        Assert.Equal(new double[] { 2, 1, 100, 1, 2 }, Values("select way,[file],mianamount,type,costPoint from accmove where num=2 and accnum='11' and accnum2='12'"));
        Assert.Equal(new double[] { 1, 100, 0 }, Values("select way,mianamount,costPoint from accmove where num=2 and accnum='12' and accnum2='11'"));
        Assert.Equal(2, Count("select count(*) from accmove where num=2 and doc='Ali''s sale' and docnum='D''1'"));
        // Balance is debt minus credit: 11 gets 0-100=-100 and 12 gets 100-0=100. Parent 1 gathers
        // both sides, 100 and 100, and ends with balance 0.
        Assert.Equal(new double[] { 0, 100, -100 }, Values("select debt,credit,balance from acctree where code='11'"));
        Assert.Equal(new double[] { 100, 0, 100 }, Values("select debt,credit,balance from acctree where code='12'"));
        Assert.Equal(new double[] { 100, 100, 0 }, Values("select debt,credit,balance from acctree where code='1'"));
        // Only the credit line carries cost centre 2, so centre 2 and its parent 1 both get credit
        // 100 and no debit.
        Assert.Equal(new double[] { 0, 100, 0, 100 }, Values("select c.debt,c.credit,p.debt,p.credit from accCost c, accCost p where c.code=2 and p.code=1"));

        // With revEntry the sides swap: 12 now has way 2 and 11 way 1, while cost centre 2 stays
        // on account 11's line.
        entriesValueCMD reversed = Entry(3, 30);
        reversed.enVal.revEntry = true;
        Run(reversed);
        Assert.Equal(new double[] { 2, 30, 0 }, Values("select way,mianamount,costPoint from accmove where num=3 and accnum='12'"));
        Assert.Equal(new double[] { 1, 30, 2 }, Values("select way,mianamount,costPoint from accmove where num=3 and accnum='11'"));
        // Totals after both entries: 11 has debit 30 and credit 100, balance -70, and 12 has 100
        // and 30, balance 70. Cost centre 2 gains debit 30 from the reversed line.
        Assert.Equal(new double[] { 30, 100, -70 }, Values("select debt,credit,balance from acctree where code='11'"));
        Assert.Equal(new double[] { 100, 30, 70 }, Values("select debt,credit,balance from acctree where code='12'"));
        Assert.Equal(new double[] { 30, 100, 30, 100 }, Values("select c.debt,c.credit,p.debt,p.credit from accCost c, accCost p where c.code=2 and p.code=1"));
    }

    [Fact]
    public void DeleteEntryCopiesTheMovesAwayAndRestoresTheBalances()
    {
        Fresh();
        Run(Entry(2, 100));
        // deleteEntry needs only the entry number and the name of the user who deletes it.
        Run(Cmd(entriesCMD.deleteEntry, new entriesValue(2) { usrName = "clerk" }));
        Assert.Equal(0, Count("select count(*) from accmove"));
        Assert.Equal(0, Count("select count(*) from accentryrec"));
        // Both lines move to MoveDelete with their doc, docnum, date and the deleting user. That
        // gives 2 rows, 100+100=200, and ways 1+2=3.
        Assert.Equal(new double[] { 2, 200, 3 }, Values("select count(*),sum(mianamount),sum(way) from MoveDelete where num=2 and doc='Ali''s sale' and docnum='D''1' and [date]='2026/01/15' and NameEdit='clerk'"));
        // Every account is back to zero. The min and abs columns rule out negative values hiding
        // behind a zero sum.
        Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0 }, Values("select sum(debt),sum(credit),sum(abs(balance)),min(debt),min(credit),min(balance) from acctree"));
        Assert.Equal(new double[] { 0, 0 }, Values("select sum(debt),sum(credit) from accCost"));
    }

    [Fact]
    public void EditingCopiesTheOldMovesIntoMoveEditAndCountsTheEdit()
    {
        Fresh();
        Run(Entry(2, 100));
        // An edit is two commands in one batch: deleteAccMove removes the old lines of number 2,
        // then the entry is posted again with op false and a new amount of 60.
        entriesValueCMD edited = Entry(2, 60);
        edited.enVal.op = false;
        Run(Cmd(entriesCMD.deleteAccMove, new entriesValue(2) { usrName = "clerk" }), edited);
        // MoveEdit keeps both old lines of 100 each, stamped with the editor's name and EditCount
        // 1.
        Assert.Equal(new double[] { 2, 200, 1, 1 }, Values("select count(*),sum(mianamount),min(EditCount),max(EditCount) from MoveEdit where num=2 and [file]=1 and NameEdit='clerk' and doc='Ali''s sale' and docnum='D''1'"));
        // The new lines total 2*60=120 and also carry EditCount 1.
        Assert.Equal(new double[] { 2, 120, 1, 1 }, Values("select count(*),sum(mianamount),min(EditCount),max(EditCount) from accmove where num=2"));
        // accentryrec still holds a single record for number 2 after the delete and repost.
        Assert.Equal(1, Count("select count(*) from accentryrec where num=2"));
        // Balances reflect only the new amount: 11 has credit 60, as does cost centre 2.
        Assert.Equal(new double[] { 0, 60, -60 }, Values("select debt,credit,balance from acctree where code='11'"));
        Assert.Equal(new double[] { 0, 60 }, Values("select debt,credit from accCost where code=2"));
    }

    [Fact]
    public void ComplexEntryPostsItsLinesEditsAndDeletesThemAgain()
    {
        Fresh();
        // A complex entry is one header command followed by its lines. The header has kind 0, no
        // accounts, a zero amount and the docnum. Lines of kind 1 debit and kind 2 credit: here 12
        // is debited 100 while 11 and 13 are credited 60 and 40.
        Run(Cmd(entriesCMD.addEntryCom, new entriesValue(0, null, null, 1, "2026/01/20", 0, "Ali's com", "D'7") { num = 2 }),
            Cmd(entriesCMD.addEntryCom, new entriesValue(1, "12", "", 1, "2026/01/20", 100, "Ali's com") { num = 2 }),
            Cmd(entriesCMD.addEntryCom, new entriesValue(2, "11", "", 1, "2026/01/20", 60, "Ali's com") { num = 2 }),
            Cmd(entriesCMD.addEntryCom, new entriesValue(2, "13", "", 1, "2026/01/20", 40, "Ali's com") { num = 2 }));
        // The header becomes one ComplexEntry row for entry 2, and the three lines become three
        // accmove rows totalling 100+60+40=200.
        Assert.Equal(new double[] { 1, 1 }, Values("select count(*),max(num) from ComplexEntry where EntryNum=2 and doc='Ali''s com' and docnum='D''7'"));
        Assert.Equal(new double[] { 3, 200 }, Values("select count(*),sum(mianamount) from accmove where num=2 and doc='Ali''s com'"));
        Assert.Equal(new double[] { 100, 0 }, Values("select debt,credit from acctree where code='12'"));
        Assert.Equal(new double[] { 0, 40, -40 }, Values("select debt,credit,balance from acctree where code='13'"));
        // Parent 1 gets debit 100 from 12 and credit 60+40 from 11 and 13, so its balance is 0.
        Assert.Equal(new double[] { 100, 100, 0 }, Values("select debt,credit,balance from acctree where code='1'"));

        // A header with op false replaces entry 2. The new date and docnum overwrite the header
        // row, and two lines of 100 replace the three old ones, so 13, now unused, returns to
        // zero.
        Run(Cmd(entriesCMD.addEntryCom, new entriesValue(0, null, null, 1, "2026/01/21", 0, "Ali's com", "D'8") { num = 2, op = false }),
            Cmd(entriesCMD.addEntryCom, new entriesValue(1, "12", "", 1, "2026/01/21", 100, "Ali's com") { num = 2 }),
            Cmd(entriesCMD.addEntryCom, new entriesValue(2, "11", "", 1, "2026/01/21", 100, "Ali's com") { num = 2 }));
        Assert.Equal(new double[] { 1, 1 }, Values("select count(*),max(num) from ComplexEntry where EntryNum=2 and [Date]='2026/01/21' and docnum='D''8'"));
        Assert.Equal(new double[] { 2, 200 }, Values("select count(*),sum(mianamount) from accmove where num=2"));
        Assert.Equal(new double[] { 0, 0, 0 }, Values("select debt,credit,balance from acctree where code='13'"));

        // deleteEntryCom removes the lines, the header and the accentryrec record, and every
        // account returns to zero.
        Run(Cmd(entriesCMD.deleteEntryCom, new entriesValue(2)));
        Assert.Equal(0, Count("select count(*) from accmove") + Count("select count(*) from ComplexEntry") + Count("select count(*) from accentryrec"));
        Assert.Equal(new double[] { 0, 0, 0 }, Values("select sum(debt),sum(credit),sum(abs(balance)) from acctree"));
    }

    [Fact]
    public void MonthLockClosesOnTheLastDayAndCarriesToTheNextMonth()
    {
        Fresh();
        // addEntryAccLock takes a month, not a day. It writes a closing line on that month's last
        // day, 2026/02/28 since February 2026 has 28 days, and an opening line on the first of the
        // next month.
        Run(Cmd(entriesCMD.addEntryAccLock, new entriesValue("11", "12", 1, "2026/02", 100, "lock") { num = 2 }));
        Assert.Equal("2026/02/28", new SQL().getValueString("select [date] from accmove where num=2 and way=2 and accnum='11'"));
        Assert.Equal("2026/03/01", new SQL().getValueString("select [date] from accmove where num=2 and way=1 and accnum='11'"));
        // Account 11 receives both sides of 100, so its balance is 0.
        Assert.Equal(new double[] { 100, 100, 0 }, Values("select debt,credit,balance from acctree where code='11'"));

        // Deleting the lock removes both moves, copies them to MoveDelete and clears account 11.
        Run(Cmd(entriesCMD.delEntryAccLock, new entriesValue(2)));
        Assert.Equal(0, Count("select count(*) from accmove") + Count("select count(*) from accentryrec"));
        Assert.Equal(2, Count("select count(*) from MoveDelete where num=2"));
        Assert.Equal(new double[] { 0, 0 }, Values("select debt,credit from acctree where code='11'"));
    }

    [Fact]
    public void AccTransferMovesAllButTheOpeningBalance()
    {
        // The extra row is an opening balance: number 1, account 12 debited 5.
        Fresh("insert into accmove(num,accnum,way,mianamount) values(1,'12',1,5)");
        Run(Entry(2, 100));
        // accTransfer re-points entry 2 from account 12 to 13 on both lines: accnum on the debit
        // line and accnum2 on the credit line of 11. The opening row with number 1 stays on 12.
        Run(Cmd(entriesCMD.accTransfer, new entriesValue { accnum = "12", accnum2 = "13" }));
        Assert.Equal("13", new SQL().getValueString("select accnum from accmove where num=2 and way=1"));
        Assert.Equal("13", new SQL().getValueString("select accnum2 from accmove where num=2 and way=2"));
        // 12 keeps only its opening 5, and 13 takes the 100 debit of entry 2.
        Assert.Equal(new double[] { 5, 5 }, Values("select debt,balance from acctree where code='12'"));
        Assert.Equal(new double[] { 100, 100 }, Values("select debt,balance from acctree where code='13'"));
    }

    [Fact]
    public void OpeningBalanceRollsTheNetOfTheChildrenUpToTheParent()
    {
        Fresh();
        // AccountMoveModor takes the account, the side in entryType, the amount, and in accnum2 a
        // statement to run. Here 11 opens with a debit of 50 and 12 with a credit of 80.
        Run(Cmd(entriesCMD.AccountMoveModor, new entriesValue { accnum = "11", entryType = 1, amount = 50, accnum2 = "insert into accmove(num,accnum,way,mianamount) values(1,'11',1,50)" }),
            Cmd(entriesCMD.AccountMoveModor, new entriesValue { accnum = "12", entryType = 2, amount = 80, accnum2 = "insert into accmove(num,accnum,way,mianamount) values(1,'12',2,80)" }));
        Assert.Equal(new double[] { 50, 1, 50 }, Values("select modor,waymodor,debt from acctree where code='11'"));
        Assert.Equal(new double[] { 80, 2, 80 }, Values("select modor,waymodor,credit from acctree where code='12'"));
        // Parent 1 gets the net of its children: credit 80 minus debit 50 leaves 30 on side 2.
        Assert.Equal(new double[] { 30, 2 }, Values("select modor,waymodor from acctree where code='1'"));
    }

    [Fact]
    public void MaterialStockAndPricesComeFromTheirLines()
    {
        // M1 opens with 10 at price 4 and has stock lines of +10, +5 and -3; M2's rows check that
        // only M1's lines are counted. Type 22 detail lines feed the sale prices and type 23 lines
        // the buy prices.
        Fresh("insert into mattree(codemat,openPrice,fbalance) values('M1',4,10)",
            "insert into stockmat(mat,qountety,totin,totout) values('M1',10,10,0)",
            "insert into stockmat(mat,qountety,totin,totout) values('M1',5,5,0)",
            "insert into stockmat(mat,qountety,totin,totout) values('M1',-3,0,3)",
            "insert into stockmat(mat,qountety,totin,totout) values('M2',50,50,0)",
            "insert into Detail(num,type,mat,q,price,factor) values(1,22,'M1',1,5,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(2,22,'M1',1,7,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(3,22,'M1',1,6,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(9,22,'M1',1,99,0)",
            "insert into Detail(num,type,mat,q,price,factor) values(4,23,'M1',10,6,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(5,23,'M1',20,2,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(6,23,'M1',10,4,1)",
            "insert into Detail(num,type,mat,q,price,factor) values(7,23,'M2',10,50,1)");
        // Material commands carry the material in matSP instead of enVal, and its type chooses
        // sale or buy prices.
        Run(new entriesValueCMD { enCMD = entriesCMD.matStock, matSP = new matTree { mat = "M1" } },
            new entriesValueCMD { enCMD = entriesCMD.matPrice, matSP = new matTree { mat = "M1", type = typeBill.sale } },
            new entriesValueCMD { enCMD = entriesCMD.matPrice, matSP = new matTree { mat = "M1", type = typeBill.buy } });
        // Balance is 10+5-3=12, totin is 10+5=15 and totout is 3.
        Assert.Equal(new double[] { 12, 15, 3 }, Values("select Balance,totin,totout from mattree where codemat='M1'"));
        Assert.Equal(new double[] { 5, 7, 6 }, Values("select minpricesale,maxpricesale,lastpricesale from mattree where codemat='M1'"));
        // Buy prices 6, 2 and 4 give min 2, max 6 and last 4. mianprice weights each price by its
        // quantity and includes the opening 10 at 4: (40+60+40+40)/(10+10+20+10)=180/50=3.6.
        Assert.Equal(new double[] { 2, 6, 4, 3.6 }, Values("select minprice,maxprice,lastprice,mianprice from mattree where codemat='M1'"));
    }

    [Fact]
    public void AFailingCommandLeavesNothingOfTheBatch()
    {
        Fresh();
        // The entry itself is valid, but the bad statement after it fails, and nothing of the
        // entry remains: no move, no accentryrec row, no totals.
        Assert.ThrowsAny<Exception>(() => Run(Entry(2, 100), new entriesValueCMD { stm = "insert into nosuchtable values(1)" }));
        Assert.Equal(0, Count("select count(*) from accmove") + Count("select count(*) from accentryrec"));
        Assert.Equal(new double[] { 0, 0 }, Values("select sum(debt),sum(credit) from acctree"));

        // Two clients commit on the shared connection at once; every other batch fails at its end.
        int failed = 0;
        // Client 2 posts numbers 2 to 101 and client 1000 posts 1000 to 1099, each with 50 even
        // numbers. So 100 batches end with a failing statement, and 100 end with a null stm, which
        // commit accepts.
        ThreadStart client(long first) => () =>
        {
            for (long num = first; num < first + 100; num++)
                try { Run(Entry(num, 1), new entriesValueCMD { stm = num % 2 == 0 ? "insert into nosuchtable values(1)" : null }); }
                catch (Exception) { Interlocked.Increment(ref failed); }
        };
        Thread[] clients = { new Thread(client(2)), new Thread(client(1000)) };
        Array.ForEach(clients, thread => thread.Start());
        Array.ForEach(clients, thread => thread.Join());
        // Exactly 100 records and a debit of 100 on account 12 show that each failed batch rolled
        // back alone, even while the other client committed on the same connection.
        Assert.Equal(new double[] { 100, 100, 100 }, new double[] { failed, Count("select count(*) from accentryrec"), Values("select debt from acctree where code='12'")[0] });
    }
}
