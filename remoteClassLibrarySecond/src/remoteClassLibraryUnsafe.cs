/*
 * Declares shared enumerations: commands named after Entries operations, database kinds, the
 * balance side used by updateCost, and bill types whose numeric values are the codes that
 * addExpBill sums expbill rows by.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.Remoting;

namespace remoteClassLibrarySecond {
    [Serializable]
    public enum entriesCMD {
        non,
        matStock,
        matPrice,
        addEntry,
        deleteEntry,
        deleteAccMove,
        addEntryAccLock,
        delEntryAccLock,
        accTransfer,
        AccountMoveModor,
        addEntryCom,
        deleteEntryCom
    };

    public enum DBType {
        dbAccess,
        dbSqlServer,
        dbOracle
    }
    public enum typeAccBalance {
        Non,
        Debt,
        credit,
        Both
    }
    public enum typeBill {
        pay = 19,
        rePay = 20,
        receiving = 21,
        sale = 22,
        buy = 23,
        resale = 24,
        outing = 25,
        saleOrder = 54
    };
}
