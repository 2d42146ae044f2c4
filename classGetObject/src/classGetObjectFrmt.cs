/*
 * Reads a binary-serialized object graph from a stream and returns it as an untyped object. The
 * only types it binds are UserFile, List<UserFile> and UserFile[]. Any other type named in the
 * stream stops deserialization with a SerializationException. UserFile holds one file record's
 * settings plus a list of further records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
namespace classGetObject
{
    public class classGetObjectFrmt
    {
       public classGetObjectFrmt() { }

       public object getObject(Stream stream)
       {
           IFormatter formatter = new BinaryFormatter();
           // The binder must be set before Deserialize, because every type name read from the
           // stream is resolved through BindToType.
           formatter.Binder = new UserFileBinder();
           return formatter.Deserialize(stream);
           
       }

       private sealed class UserFileBinder : SerializationBinder
       {
           private static readonly Type[] allowedTypes = { typeof(UserFile), typeof(List<UserFile>), typeof(UserFile[]) };

           public override Type BindToType(string assemblyName, string typeName)
           {
               // With false, GetType returns null for an unresolvable name instead of throwing, so
               // unknown and unlisted types reach the same exception.
               Type type = Type.GetType(typeName + ", " + assemblyName, false);
               if (type == null || Array.IndexOf(allowedTypes, type) < 0)
                   throw new SerializationException("Unexpected type in stream: " + typeName);
               return type;
           }
       }


    }

    [Serializable]
    class UserFile
    {
        public int get_id()
        {
            return fileID;
        }

        /// <summary>
        /// Child records nest here, so deserializing a populated record needs List&lt;UserFile&gt;
        /// among the allowed types.
        /// </summary>
        public List<UserFile> arr = new List<UserFile>();
        public int fileID;
        public String Postion;
        public String fileName;
        public String filepass;
        public String dbname;
        public int state;
        public int port;
        public string serialActive = "";	//FOR SERIAL
        public string key = "";	//FOR KEY
        public bool isNetwork = false;
        public String serverName ="";
        public UserFile() { }
        /// <summary>
        /// serialActive, key, serverName and isNetwork keep their initializers, and port stays 0.
        /// </summary>
        public UserFile(int id, string pos, string filename, string filepass, int state, string dbname)
        {
            Postion = pos;
            fileName = filename;
            this.filepass = filepass;
            this.dbname = dbname;
            fileID = id;
            this.state = state;
        }

        public void Set_State(int num)
        {
            state = num;
        }
        public String get_Password()
        {
            return filepass;
        }

        public string get_dbname()
        {
            return dbname;
        }
    }
}
