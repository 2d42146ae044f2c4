/*
 * Runs three demonstrations in turn. First, a two-level user file makes a round trip through each
 * of the three reader libraries. Next, one entry is posted to an accounts database. Last, the
 * sensor object is started. Each user file is written with BinaryFormatter to the temp folder by
 * Save and read back through that library's classGetObjectFrmt.getObject. Accounts opens the
 * static SQL connection and closes it again at its end. Sensor prints any exception's message
 * instead of letting it end the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Ofis;
using remoteClassLibrarySecond;

// Uses the four parts as the accounting program does: the saved company files, the accounts of the
// company database given as the first argument, and the fingerprint sensor.
class Program
{
    /// <summary>
    /// With no argument the accounts go to company.db, resolved against the current directory.
    /// </summary>
    static void Main(string[] args)
    {
        CompanyFiles();
        Accounts(args.Length > 0 ? args[0] : "company.db");
        Sensor();
    }

    /// <summary>
    /// Writes the object to a file of the given name in the temp folder, overwriting any file
    /// already there, and closes the writer before opening the same path for reading. The caller
    /// owns the returned stream and must dispose it.
    /// </summary>
    static Stream Save(object file, string name)
    {
        string path = Path.Combine(Path.GetTempPath(), name);
        using (FileStream stream = File.Create(path))
            new BinaryFormatter().Serialize(stream, file);
        return File.OpenRead(path);
    }

    static void CompanyFiles()
    {
        // Each library has its own UserFile type, so the same data is built three times. The child
        // added to arr checks that nested files survive the round trip.
        classGetObject.UserFile first = new classGetObject.UserFile(1, "admin", "company", "pass", 1, "company.db") { serialActive = "S-1" };
        first.arr.Add(new classGetObject.UserFile(2, "user", "branch", "pass2", 0, "branch.db"));
        using (Stream stream = Save(first, "classGetObject.usr"))
        {
            // This reader's getObject returns object, hence the cast; the other two readers return
            // UserFile directly.
            classGetObject.UserFile read = (classGetObject.UserFile)new classGetObject.classGetObjectFrmt().getObject(stream);
            Console.WriteLine("classGetObject: " + read.fileName + " (" + read.dbname + ", serial " + read.serialActive + "), nested: " + read.arr[0].fileName);
        }

        ClassLibrary1.UserFile second = new ClassLibrary1.UserFile(1, "admin", "company", "pass", 1, "company.db") { serialActive = "S-2" };
        second.arr.Add(new ClassLibrary1.UserFile(2, "user", "branch", "pass2", 0, "branch.db"));
        using (Stream stream = Save(second, "ClassLibrary1.usr"))
        {
            // The reader is kept in a variable because getSerialActive is asked on the same reader
            // after getObject, and it returns the serial of the file that call read.
            ClassLibrary1.classGetObjectFrmt reader = new ClassLibrary1.classGetObjectFrmt();
            ClassLibrary1.UserFile read = reader.getObject(stream);
            Console.WriteLine("ClassLibrary1: " + read.companyName + " (" + read.dbname + "), nested: " + read.arr[0].companyName + ", getSerialActive: " + reader.getSerialActive());
        }

        remoteClassLibrarySecond.UserFile third = new remoteClassLibrarySecond.UserFile(1, "admin", "company", "pass", 1, "company.db") { serialActive = "S-3" };
        third.arr.Add(new remoteClassLibrarySecond.UserFile(2, "user", "branch", "pass2", 0, "branch.db"));
        using (Stream stream = Save(third, "remoteClassLibrarySecond.usr"))
        {
            remoteClassLibrarySecond.UserFile read = new remoteClassLibrarySecond.classGetObjectFrmt().getObject(stream);
            Console.WriteLine("remoteClassLibrarySecond: " + read.fileName + " (" + read.dbname + ", serial " + read.serialActive + "), nested: " + read.arr[0].fileName);
        }
    }

    static void Accounts(string file)
    {
        // Checked before connecting, so that the schema and the three accounts (root 1 with
        // children 11 and 12) are created only for a database file that did not exist yet.
        bool isNew = !File.Exists(file);
        SQL.connect("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + file);
        if (isNew)
        {
            // schema.sql lies beside the executable. It is split on semicolons, blank pieces are
            // dropped, and the statements go into one commit together with the account inserts.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            string[] accounts =
            {
                "insert into acctree(code,facc,type) values('1','',1)",
                "insert into acctree(code,facc,type) values('11','1',1)",
                "insert into acctree(code,facc,type) values('12','1',1)"
            };
            new SQL().commit(schema.Split(';').Where(s => s.Trim().Length > 0).Concat(accounts).Select(s => new entriesValueCMD { stm = s }).ToList());
        }

        // Number 1 holds the opening balances, so entries start at 2.
        long num = Math.Max(new SQL().getValue("select max(num) from accmove") + 1, 2);
        // Account 11 is credited and 12 debited by 100, as the first test in AccountingTests shows
        // for the same argument order. Dates are stored as text in year/month/day form.
        entriesValue entry = new entriesValue("11", "12", 1, DateTime.Today.ToString("yyyy/MM/dd"), 100, "example") { num = num, usrName = "example" };
        new SQL().commit(new List<entriesValueCMD> { new entriesValueCMD { enCMD = entriesCMD.addEntry, enVal = entry } });
        Console.WriteLine("entry " + num + " posted to " + file);
        // debt, credit and balance are the totals that addEntry rolled up; balance is debt minus
        // credit, so 12 shows 100 and 11 shows -100 after one run on a new file.
        foreach (DataRow row in new SQL().Read("select code,debt,credit,balance from acctree order by code", "acctree").Tables["acctree"].Rows)
            Console.WriteLine("account " + row["code"] + ": debt " + row["debt"] + ", credit " + row["credit"] + ", balance " + row["balance"]);
        // Closes the static connection that each new SQL() above worked through.
        SQL.close();
    }

    static void Sensor()
    {
        try
        {
            // Using new on the OfisMain interface creates OfisMainClass, the class its CoClass
            // attribute names.
            OfisMain sensor = new OfisMain();
            Console.WriteLine("sensor: InitSensor returned " + sensor.InitSensor());
        }
        catch (Exception ex)
        {
            Console.WriteLine("sensor: " + ex.Message);
        }
    }
}
