/*
 * Keeps one shared database connection, either OLE DB for Access or SqlClient for SQL Server as
 * chosen by the static db, and runs statements, scalar queries and data-set fills on it, inside
 * this instance's transaction when one is open. Clients pass a batch of entriesValueCMD to commit.
 * Commit opens a transaction, runs raw statements through Write or sends typed commands to Entries
 * or to the material-tree updaters, and then commits or rolls back the whole batch. The updaters
 * recompute stock totals and min, max, last and average prices from other tables and write them
 * back. connect must run before any SQL instance is created, because the constructor copies the
 * current static connection into its command.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Collections.Generic;

namespace remoteClassLibrarySecond
{
    /// <summary>
    /// Instances hold their own commands and transaction handles but share the static connection
    /// and db setting. As a MarshalByRefObject, an instance can be called through a remoting proxy
    /// from another application domain.
    /// </summary>
    public class SQL:MarshalByRefObject
    {
       
        /// <summary>
        /// Shared by every instance, opened by connect and closed by close, and used only when db
        /// is dbAccess.
        /// </summary>
        public static OleDbConnection conn ;
        public static System.Data.SqlClient.SqlConnection connSql;
        /// <summary>
        /// Read by every method on each call, so changing it switches the provider for all
        /// instances at once. It has to match the connection that connect opened.
        /// </summary>
        public static DBType db = DBType.dbAccess;
        /// <summary>
        /// Created in the constructor and reused by every Write, so each call overwrites its text,
        /// transaction and parameters.
        /// </summary>
        private OleDbCommand cmd;
        private System.Data.SqlClient.SqlCommand cmdSql;
        /// <summary>
        /// Recreated at the start of each batch in commit and bound to this instance, so its
        /// statements run in the batch's transaction.
        /// </summary>
        private Entries en;
        /// <summary>
        /// Set by begin and left in place after commit or rollback. While it is non-null, Read and
        /// the getValue methods enlist their commands in it.
        /// </summary>
        private OleDbTransaction dbtrans = null;
        private System.Data.SqlClient.SqlTransaction dbtransSql = null;
        /// <summary>
        /// Every Read fills into this one DataSet, so tables from earlier reads stay in it. A later
        /// Read with an existing table name adds rows to that table.
        /// </summary>
        public DataSet ds=null;
        /// <summary>
        /// Holds the table that calPrice loaded last, so the next call can remove it from ds before
        /// loading again.
        /// </summary>
        private DataTable dtBillDetailPrice = null;
        // The connection is shared by every client, so one batch runs in it at a time.
        private static readonly object commitLock = new object();
        /// <summary>
        /// Picks the command for the current db and binds it to the static connection as it is at
        /// this moment. If connect later replaces the connection object, this instance keeps
        /// pointing at the old one.
        /// </summary>
        public SQL()
        {
            if (db == DBType.dbAccess)
            {
                cmd = new OleDbCommand();
                cmd.Connection = conn;
            }
            else if (db == DBType.dbSqlServer)
            {
                cmdSql = new System.Data.SqlClient.SqlCommand();
                cmdSql.Connection = connSql;
            }
        }
        /// <summary>
        /// Creates and opens a connection only when none exists or the current one is closed. An
        /// open connection is kept and conStr is ignored, so a second call with a different string
        /// leaves the first connection in use.
        /// </summary>
        public static void connect(string conStr)
        {
            if (db == DBType.dbAccess)
            {

                if (conn == null || conn.State == ConnectionState.Closed)
                {
                    conn = new OleDbConnection(conStr);
                  
                    conn.Open();
                }
            }
            else if (db == DBType.dbSqlServer)
            {

                if (connSql == null || connSql.State == ConnectionState.Closed)
                {
                    connSql = new System.Data.SqlClient.SqlConnection(conStr);

                    connSql.Open();
                }
            }
        }
        /// <summary>
        /// Starts a transaction on the shared connection and stores it on this instance, where
        /// Write, Read and the getValue methods pick it up.
        /// </summary>
        public void begin()
        {
            if (db == DBType.dbAccess)
            {
                dbtrans = conn.BeginTransaction();
            }
            else if (db == DBType.dbSqlServer)
            {
                dbtransSql = connSql.BeginTransaction();
            }
        }
        /// <summary>
        /// Runs the whole list as one transaction. Each item with enCMD non executes its stm as raw
        /// text, and every other kind goes to executEnCMD. Any exception rolls back everything done
        /// so far and is rethrown. An empty list commits an empty transaction.
        /// </summary>
        public void commit(List<entriesValueCMD> listCMD)
        {
            int i;

            lock (commitLock)
            if (db == DBType.dbAccess)
            {
                try
                {
                    begin();
                    // A fresh Entries for each batch, given this instance so that its work runs in
                    // this batch's transaction.
                    en = new Entries(this);
                    for (i = 0; i < listCMD.Count; i++)
                    {
                        if (listCMD[i].enCMD == entriesCMD.non)
                            Write(listCMD[i].stm);
                        else
                        {
                            executEnCMD(listCMD[i]);
                        }
                    }
                    dbtrans.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes every statement of the batch, including the items that succeeded
                    // before the failing one.
                    dbtrans.Rollback();
                    throw ex;
                }
            }
            else if (db == DBType.dbSqlServer)
            {
                try
                {
                    begin();
                    en = new Entries(this);
                    for (i = 0; i < listCMD.Count; i++)
                    {
                        if (listCMD[i].enCMD == entriesCMD.non)
                            Write(listCMD[i].stm);
                        else
                        {
                            executEnCMD(listCMD[i]);
                        }
                    }
                    dbtransSql.Commit();
                }
                catch (Exception ex)
                {
                    dbtransSql.Rollback();
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Commits a transaction opened by a direct call to begin, for callers that run Write
        /// themselves instead of passing a list. Unlike the batch overload, it takes no lock.
        /// </summary>
        public void commit()
        {
            if (db == DBType.dbAccess)
            {
                dbtrans.Commit();
            }
            else if (db == DBType.dbSqlServer)
            {
                dbtransSql.Commit();
            }
        }
        /// <summary>
        /// Sends one typed command on. The matStock and matPrice kinds read only matSP, and the
        /// entry kinds read enVal; a kind with no branch does nothing. For the add kinds, the
        /// header fields are copied onto the shared Entries object first, overwriting whatever the
        /// previous item of the batch left there.
        /// </summary>
        private void executEnCMD(entriesValueCMD enValCMD)
        {
            entriesValue val;
            if (enValCMD.enCMD == entriesCMD.matStock)
            {
               updateMatTreeQ(enValCMD.matSP.mat);
            }
            else if (enValCMD.enCMD == entriesCMD.matPrice)
            {
                // Sale items update the sale price columns. Every other bill type, buy included,
                // updates the purchase price columns and the average price.
                if (enValCMD.matSP.type == typeBill.sale)
                    updateMatTreePSal(enValCMD.matSP.mat);
                else
                    updateMatTreeP(enValCMD.matSP.mat);
            }
            else if (enValCMD.enCMD == entriesCMD.addEntry)
            {
                val = enValCMD.enVal;
                en.usrName = val.usrName;
                en.num = val.num;
                en.op = val.op;
                en.revEntry = val.revEntry;
                en.bill = val.bill;
                en.BillEntry = val.BillEntry;
                en.costCredit = val.costCredit;
                en.costDebt = val.costDebt;
                en.addEntry(val.accnum, val.accnum2, val.fileNum, val.date, val.amount, val.doc,
                    val.docnum, val.quant, val.price, val.currancy, val.entryType, val.amount2);
            }
            else if (enValCMD.enCMD == entriesCMD.addEntryCom)
            {
                val = enValCMD.enVal;
                en.usrName = val.usrName;
                en.num = val.num;
                en.op = val.op;
                en.revEntry = val.revEntry;
                en.bill = val.bill;
                en.BillEntry = val.BillEntry;
                en.costCredit = val.costCredit;
                en.costDebt = val.costDebt;
                en.addComEntry(val.way,val.accnum, val.accnum2, val.fileNum, val.date, val.amount,val.amount2, val.doc,
                    val.docnum, val.quant, val.price, val.currancy, val.entryType);
            }
            else if (enValCMD.enCMD == entriesCMD.deleteAccMove)
            {
                // The delete kinds use only usrName and num from enVal.
                en.usrName = enValCMD.enVal.usrName;
                en.delAccMove(enValCMD.enVal.num);
            }
            else if (enValCMD.enCMD == entriesCMD.deleteEntry)
            {
                en.usrName = enValCMD.enVal.usrName;
                en.delEntry(enValCMD.enVal.num);
            }
            else if (enValCMD.enCMD == entriesCMD.deleteEntryCom)
            {
                en.usrName = enValCMD.enVal.usrName;
                en.delComEntry(enValCMD.enVal.num);
            }
            else if (enValCMD.enCMD == entriesCMD.addEntryAccLock)
            {
                val = enValCMD.enVal;
                en.usrName = val.usrName;
                en.num = val.num;
                en.op = val.op;
                en.revEntry = val.revEntry;
                en.bill = val.bill;
                en.BillEntry = val.BillEntry;
                en.costCredit = val.costCredit;
                en.costDebt = val.costDebt;
                en.addEntryAccLock(val.accnum, val.accnum2, val.fileNum, val.date, val.amount, val.doc,
                    val.docnum, val.quant, val.price, val.currancy, val.entryType);
            }
            else if (enValCMD.enCMD == entriesCMD.delEntryAccLock)
            {
                en.usrName = enValCMD.enVal.usrName;
                en.delEntryAccLock(enValCMD.enVal.num);
            }
            else if (enValCMD.enCMD == entriesCMD.accTransfer)
            {
                en.accTransfer(enValCMD.enVal.accnum, enValCMD.enVal.accnum2);
            }
            else if (enValCMD.enCMD == entriesCMD.AccountMoveModor)
            {
                en.AccountMoveModor(enValCMD.enVal.accnum,enValCMD.enVal.entryType,enValCMD.enVal.amount,enValCMD.enVal.accnum2);
            }

        }
        /// <summary>
        /// Does nothing when no transaction was ever begun; otherwise it rolls back the stored
        /// transaction for the current provider.
        /// </summary>
        public void rollBack()
        {

            if (db == DBType.dbAccess)
            {
                if(dbtrans!=null)
                dbtrans.Rollback();
            }
            else if (db == DBType.dbSqlServer)
            {
                if (dbtransSql != null)
                dbtransSql.Rollback();
            }
        }
        public void Write(string cmdTxt, params object[] values)
        {
            if (db == DBType.dbAccess)
            {
                if (cmdTxt == null) return;
                // Set on every call, because the transaction field changes from batch to batch
                // while the command object is reused.
                cmd.Transaction = dbtrans;
                cmd.CommandText = cmdTxt;
                bind(cmd, values);
                cmd.ExecuteNonQuery();
            }
            else if (db == DBType.dbSqlServer)
            {
                if (cmdTxt == null) return;
                cmdSql.Transaction = dbtransSql;
                cmdTxt = sqlServerText(cmdTxt);
                cmdSql.CommandText = cmdTxt;
                bind(cmdSql, values);
                cmdSql.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Fills the table called name in the shared ds and returns that whole DataSet, not just
        /// the new table. On SQL Server the text is rewritten first. Because the connection is
        /// already open, the adapter leaves it open after the fill.
        /// </summary>
        public DataSet Read(string cmdTxt, string name, params object[] values)
        {
            if (db == DBType.dbAccess)
            {
                if (ds == null)
                    ds = new DataSet();
              
               OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmdTxt, conn);
                if (dbtrans != null)
                    dataAdapter.SelectCommand.Transaction = dbtrans;
                bind(dataAdapter.SelectCommand, values);
                dataAdapter.Fill(ds, name);

            }
            else if (db == DBType.dbSqlServer)
            {
                cmdTxt = sqlServerText(cmdTxt);
                if (ds == null)
                    ds = new DataSet();

                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(cmdTxt, connSql);
                if (dbtransSql != null)
                    dataAdapter.SelectCommand.Transaction = dbtransSql;
                bind(dataAdapter.SelectCommand, values);
                dataAdapter.Fill(ds, name);
            }
            return ds;
        }
        /// <summary>
        /// Runs a scalar query and parses the first column of the first row as a long. No rows
        /// gives null, and a database NULL turns into empty text, so both return 0; for example, a
        /// sum over no matching rows returns 0. A value such as 12.5 fails long.Parse and throws.
        /// </summary>
        public long getValue(string stm, params object[] values)
        {
            if (db == DBType.dbAccess)
            {
                OleDbCommand command = new OleDbCommand(stm, conn);
                if (dbtrans != null)
                    command.Transaction = dbtrans;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return long.Parse(obj.ToString());
                else
                    return 0;
            }
            else if (db == DBType.dbSqlServer)
            {
                stm = sqlServerText(stm);
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(stm, connSql);
                if (dbtransSql != null)
                    command.Transaction = dbtransSql;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return long.Parse(obj.ToString());
               else
                    return 0;
            }
            // Reached only when db is neither provider.
            return 0;
        }
        /// <summary>
        /// Same flow as getValue but parses a double, so an empty or NULL result also gives 0.
        /// </summary>
        public double getValueDouble(string stm, params object[] values)
        {
            if (db == DBType.dbAccess)
            {
                OleDbCommand command = new OleDbCommand(stm, conn);
                if (dbtrans != null)
                    command.Transaction = dbtrans;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return double.Parse(obj.ToString());
                else
                    return 0;
            }
            else if (db == DBType.dbSqlServer)
            {
                stm = sqlServerText(stm);
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(stm, connSql);
                if (dbtransSql != null)
                    command.Transaction = dbtransSql;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return double.Parse(obj.ToString());
                else
                    return 0;
            }
            return 0;
        }
        /// <summary>
        /// Same flow, returning the text itself. A NULL value or a missing row gives empty text.
        /// </summary>
        public string getValueString(string stm, params object[] values)
        {
            if (db == DBType.dbAccess)
            {
                OleDbCommand command = new OleDbCommand(stm, conn);
                if (dbtrans != null)
                    command.Transaction = dbtrans;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return obj.ToString();
                else
                    return "";
            }
            else if (db == DBType.dbSqlServer)
            {
                stm = sqlServerText(stm);
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(stm, connSql);
                if (dbtransSql != null)
                    command.Transaction = dbtransSql;
                bind(command, values);
                Object obj = command.ExecuteScalar();
                if (obj != null && obj.ToString() != "")
                    return obj.ToString();
                else
                    return "";
            }
            return "";
        }
        /// <summary>
        /// Closes the shared connection if it is open. After this, connect creates a new connection
        /// object, and instances built before then do not use it.
        /// </summary>
        public static void close()
        {
            if (db == DBType.dbAccess)
            {
               
                if (conn != null && conn.State == ConnectionState.Open)
                    conn.Close();
            }
            else if (db == DBType.dbSqlServer)
            {
               
                if (connSql != null && connSql.State == ConnectionState.Open)
                {
                    connSql.Close();
                }
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example, it's
        /// becomes it''s. Null stays null.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Access writes dates between # and booleans as True and False; SQL Server takes quotes,
        /// 0 and -1. Only the text outside the quoted values is changed, so the values stay as given.
        /// </summary>
        private static string sqlServerText(string stm)
        {
            // Splitting on the quote puts the text outside literals at even indices and literal
            // contents at odd ones. For example, a=True and b='True' gives ["a=True and b=",
            // "True", ""], and only index 0 changes, to a=-1. A doubled quote keeps the pattern:
            // x='it''s' splits into "x=", "it", "", "s", "", so the empty part lands on an even
            // index.
            string[] parts = stm.Split('\'');
            for (int i = 0; i < parts.Length; i += 2)
                parts[i] = parts[i].Replace("#", "'").Replace("False", "0").Replace("True", "-1");
            return string.Join("'", parts);
        }
        /// <summary>
        /// The statement names the values @p0, @p1, ... in their order. A null is written as empty
        /// text, as in a statement that joins the values in.
        /// </summary>
        private static void bind(OleDbCommand command, object[] values)
        {
            // Clears earlier parameters because Write reuses its command across calls; without
            // this, old values would stay bound in front of the new ones.
            command.Parameters.Clear();
            // An empty values array leaves the command with no parameters, as for statements built
            // entirely as text.
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? "");
        }
        private static void bind(System.Data.SqlClient.SqlCommand command, object[] values)
        {
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? "");
        }
        //matTree member
        private void updateMatTreeQ(string mat)
        {
            // Escaped once here; the three sums and the update all reuse the escaped code.
            mat = escape(mat);
            // Each sum is 0 when stockmat has no row for the material, so the tree row is then set
            // to zeros.
            double Q = getValueDouble("select sum(qountety) from stockmat where mat='" + mat + "'");
            double totIn = getValueDouble("select sum(totin) from stockmat where mat='" + mat + "'");
            double totOut = getValueDouble("select sum(totout) from stockmat where mat='" + mat + "'");
            Write("update mattree set Balance=" + Q + ",totin=" + totIn + ",totout=" + totOut + " where codemat='" + mat + "'");
        }
        private void updateMatTreePSal(string mat)
        {
            //min && max && last sale price
            mat = escape(mat);
            // Sale price figures use only rows of type sale with factor 1.
            double min = getValueDouble("select min(price) from Detail where type=" + (int)typeBill.sale + " and mat='" + mat + "' and factor=1");
            double max = getValueDouble("select max(price) from Detail where type=" + (int)typeBill.sale + " and mat='" + mat + "' and factor=1");
            // The last price is the price on the row with the highest num. If several rows share
            // that num, ExecuteScalar takes the first one returned.
            long num = getValue("select max(num) from Detail where type=" + (int)typeBill.sale + " and mat='" + mat + "' and factor=1");
            double last = getValueDouble("select price from Detail where type=" + (int)typeBill.sale + " and num=" + num + " and mat='" + mat + "' and factor=1");
            Write("update mattree set minpricesale=" + min + ",maxpricesale=" + max + ",lastpricesale=" + last + " where codemat='" + mat + "'");
        }
        private void updateMatTreeP(string mat)
        {
            //min && max && last price
            mat = escape(mat);
            double min = getValueDouble("select min(price) from Detail where type=" + (int)typeBill.buy + " and mat='" + mat + "' and factor=1");
            double max = getValueDouble("select max(price) from Detail where type=" + (int)typeBill.buy + " and mat='" + mat + "' and factor=1");
            //calculate average Price
            double mian = calPrice(mat);
              long num = getValue("select max(num) from Detail where type=" + (int)typeBill.buy + " and mat='" + mat + "' and factor=1");
              double last = getValueDouble("select price from Detail where type=" + (int)typeBill.buy + " and num=" + num + " and mat='" + mat + "' and factor=1");
              Write("update mattree set mianprice=" + mian + ",minprice=" + min + ",maxprice=" + max + ",lastprice=" + last + " where codemat='" + mat + "'");
        }
        /// <summary>
        /// Computes a running weighted average that starts from the opening price and the opening
        /// balance. For each buy row it sets Q = (Q*q2 + q*p)/(q2+q) and then adds q to q2.
        /// Example: openPrice 10 with fbalance 5, then a row with q=5 and p=20, gives
        /// (10*5+5*20)/10 = 15, and q2 becomes 10. With no rows, the opening price is returned.
        /// </summary>
        private double calPrice(string mat)
        {
            double Q=0;
            double price2 = getValueDouble("select openPrice from mattree where codemat='" + mat + "'");
            double q2 = getValueDouble("select fbalance from mattree where codemat='" + mat + "'");
            //buy 
            if (ds!=null && ds.Tables.Contains("dtBillDetailPrice"))
                ds.Tables.Remove(dtBillDetailPrice);
            
            // Loads every buy row of every material, then filters in memory below.
            dtBillDetailPrice =
            Read("select * from Detail where type=" + (int)typeBill.buy + " and factor=1", "dtBillDetailPrice").Tables["dtBillDetailPrice"];

            // mat arrives already escaped by updateMatTreeP, and the DataTable filter syntax also
            // writes a quote inside a literal as two quotes.
            DataRow[] drs = dtBillDetailPrice.Select("mat='" + mat + "'");
            Q = price2;
            for (int i = 0; i < drs.Length; i++)
            {
                double q = double.Parse(drs[i]["q"].ToString());
                double p = double.Parse(drs[i]["price"].ToString());
                // If q2+q is zero, the double division gives NaN or infinity instead of throwing.
                Q = ((Q * q2) + (q * p)) / (q2 + q);
                q2 += q;
            }
            return Q;
        }

    }
    /// <summary>
    /// Reads a UserFile from a stream written with BinaryFormatter and lets the binder decide which
    /// types the stream may name. The cast throws if the root object is not a single UserFile.
    /// </summary>
    public class classGetObjectFrmt
    {
        public UserFile getObject(System.IO.Stream stream)

        {
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new UserFileBinder();

            return (UserFile)formatter.Deserialize(stream);

        }
    }
    sealed class UserFileBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Resolves by type name alone and ignores the assembly name. It accepts UserFile, an array
        /// of it, or a generic List of it, matched by the start of its serialized name. Any other
        /// name throws SerializationException and stops the read.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            string userFileName = typeof(UserFile).FullName;
            if (typeName == userFileName)
                return typeof(UserFile);
            if (typeName == userFileName + "[]")
                return typeof(UserFile[]);
            if (typeName.StartsWith("System.Collections.Generic.List`1[[" + userFileName + ","))
                return typeof(List<UserFile>);
            throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
        }
    }
    /// <summary>
    /// A serializable description of a data file and its connection settings. arr nests further
    /// UserFile entries, which is why the binder accepts List&lt;UserFile&gt;.
    /// </summary>
    [Serializable]
    public class UserFile
    {
        public int fileID, port;
        /// <summary>
        /// Only serverName starts as empty text; the other strings in this declaration start as
        /// null.
        /// </summary>
        public string Postion, fileName, filepass, dbname, serverName = "";
        public bool isNetwork = false;
        public int get_id()
        {
            return this.fileID;
        }
        /// <summary>
        /// Holds whatever the constructor or Set_State last stored.
        /// </summary>
        public int state;
        public List<UserFile> arr = new List<UserFile>();
        public string serialActive="", key="";
        public UserFile() { }
        public UserFile(int id, string pos, string filename, string filepass, int state,string dbname)
        {
            this.Postion = pos;
            this.fileName = filename;
            this.filepass = filepass;
            this.dbname = dbname;
            this.fileID = id;
            this.state = state;

        }
        public void Set_State(int num)
        {
            this.state = num;
        }

        public string get_Password()
        {
            return this.filepass;
        }

        public string get_dbname()
        {
            return dbname;
        }




    }
    /// <summary>
    /// Identifies a material by code for the stock and price commands. Type sale selects the sale
    /// price update, and any other value the purchase one.
    /// </summary>
    [Serializable]
    public class matTree
    {
        public string mat;
        public typeBill type;
        public matTree()
        {
        }
    }
    /// <summary>
    /// Value holder for one accounting command, which executEnCMD copies onto Entries. Numbers that
    /// are not set default to 0, op to true and currancy to 1.
    /// </summary>
    [Serializable]

   public class entriesValue
   {
       public long num, fileNum, costDebt=0, costCredit=0, bill = 0, accType = 0, accType1 = 0;
       public string accnum, accnum2, usrName, date, doc;
        public bool op=true,revEntry=false,BillEntry=false;
        public double price=0, quant=0, amount, amount2;
        public int way;
       public string docnum="";
       public int currancy = 1, entryType = 0;
       public entriesValue()
       {
       }
       public entriesValue(long num)
       {
           this.num = num;
       }
       /// <summary>
       /// Optional parameters are positional, so passing entryType also needs docnum, quant, price
       /// and currancy unless named arguments are used.
       /// </summary>
       public entriesValue(string accnum, string accnum2, long fileNum, string date, double amount,
           string doc,string docnum="", double quant=0,double price=0, int currancy = 1, int entryType = 0,double amount2=0)
       {
           this.accnum = accnum;
           this.accnum2 = accnum2;
           this.fileNum = fileNum;
           this.date = date;
           this.amount = amount;
           this.doc = doc;
           this.docnum =docnum;
           this.quant =quant;
           this.price = price;
           this.currancy = currancy;
           this.entryType = entryType;
           this.amount2 = amount2;

       }
       /// <summary>
       /// Same as the previous constructor with way added in front. way is read only by the
       /// addEntryCom branch.
       /// </summary>
       public entriesValue(int way,string accnum, string accnum2, long fileNum, string date, double amount,
          string doc, string docnum = "", double quant = 0, double price = 0, int currancy = 1, int entryType = 0,double amount2=0)
       {
           this.way = way;
           this.accnum = accnum;
           this.accnum2 = accnum2;
           this.fileNum = fileNum;
           this.date = date;
           this.amount = amount;
           this.doc = doc;
           this.docnum = docnum;
           this.quant = quant;
           this.price = price;
           this.currancy = currancy;
           this.entryType = entryType;
           this.amount2 = amount2;

       }

   }
   /// <summary>
   /// One item of a commit batch. With enCMD non only stm is used, matStock and matPrice use matSP,
   /// and the other kinds use enVal.
   /// </summary>
   [Serializable]
    public class entriesValueCMD
    {
        public entriesCMD enCMD = entriesCMD.non;
        public entriesValue enVal = null;
        public string stm = "";
        public matTree matSP = null;
        public entriesValueCMD() { }
    }

   
}
