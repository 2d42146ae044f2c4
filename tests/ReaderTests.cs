/*
 * Checks each of the three classGetObjectFrmt readers against a UserFile saved with
 * BinaryFormatter into a memory stream. It confirms that the fields and one nested entry in arr
 * come back, and that a stream holding another type is refused with SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class ReaderTests
{
    /// <summary>
    /// A serializable type that none of the readers expects, used for the refusal test.
    /// </summary>
    [Serializable]
    public class Other
    {
    }

    private static MemoryStream Save(object file)
    {
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, file);
        // Rewinds after writing so that getObject reads from the start of the stream.
        stream.Position = 0;
        return stream;
    }

    [Fact]
    public void ClassGetObjectReadsTheFileAndItsNestedEntry()
    {
        classGetObject.UserFile file = new classGetObject.UserFile(1, "admin", "company", "pass", 1, "db1") { serialActive = "S-1" };
        file.arr.Add(new classGetObject.UserFile(2, "user", "branch", "pass2", 0, "db2"));
        classGetObject.UserFile read = (classGetObject.UserFile)new classGetObject.classGetObjectFrmt().getObject(Save(file));
        // Postion holds the second constructor value and fileName the third; the fifth value is
        // not compared.
        Assert.Equal(new object[] { 1, "admin", "company", "pass", "db1", "S-1" }, new object[] { read.fileID, read.Postion, read.fileName, read.filepass, read.dbname, read.serialActive });
        Assert.Equal(new object[] { 2, "branch", "db2" }, new object[] { read.arr[0].fileID, read.arr[0].fileName, read.arr[0].dbname });
    }

    [Fact]
    public void ClassLibrary1ReadsTheFileAndKeepsItForGetSerialActive()
    {
        ClassLibrary1.UserFile file = new ClassLibrary1.UserFile(1, "admin", "company", "pass", 1, "db1") { serialActive = "S-1", dbType = 1 };
        file.arr.Add(new ClassLibrary1.UserFile(2, "user", "branch", "pass2", 0, "db2"));
        ClassLibrary1.classGetObjectFrmt reader = new ClassLibrary1.classGetObjectFrmt();
        ClassLibrary1.UserFile read = reader.getObject(Save(file));
        // In this library the third constructor value is companyName. The serial is checked
        // through the reader's getSerialActive rather than on the returned file.
        Assert.Equal(new object[] { 1, "admin", "company", "pass", "db1", 1 }, new object[] { read.fileID, read.Postion, read.companyName, read.filepass, read.dbname, read.dbType });
        Assert.Equal(new object[] { 2, "branch", "db2" }, new object[] { read.arr[0].fileID, read.arr[0].companyName, read.arr[0].dbname });
        Assert.Equal("S-1", reader.getSerialActive());
    }

    [Fact]
    public void RemoteClassLibrarySecondReadsTheFileAndItsNestedEntry()
    {
        remoteClassLibrarySecond.UserFile file = new remoteClassLibrarySecond.UserFile(1, "admin", "company", "pass", 1, "db1") { serialActive = "S-1" };
        file.arr.Add(new remoteClassLibrarySecond.UserFile(2, "user", "branch", "pass2", 0, "db2"));
        remoteClassLibrarySecond.UserFile read = new remoteClassLibrarySecond.classGetObjectFrmt().getObject(Save(file));
        Assert.Equal(new object[] { 1, "admin", "company", "pass", "db1", "S-1" }, new object[] { read.fileID, read.Postion, read.fileName, read.filepass, read.dbname, read.serialActive });
        Assert.Equal(new object[] { 2, "branch", "db2" }, new object[] { read.arr[0].fileID, read.arr[0].fileName, read.arr[0].dbname });
    }

    [Fact]
    public void EachReaderRefusesAStreamOfAnotherType()
    {
        // Even the reader whose getObject returns object throws for Other instead of handing it
        // back.
        Assert.Throws<SerializationException>(() => new classGetObject.classGetObjectFrmt().getObject(Save(new Other())));
        Assert.Throws<SerializationException>(() => new ClassLibrary1.classGetObjectFrmt().getObject(Save(new Other())));
        Assert.Throws<SerializationException>(() => new remoteClassLibrarySecond.classGetObjectFrmt().getObject(Save(new Other())));
    }
}
