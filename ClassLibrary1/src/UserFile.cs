/*
 * A serializable record for one user file entry: its id, position, company name, password,
 * database name, state and port, plus activation, key and network connection fields. The
 * six-argument constructor fills the core fields, and the getters and Set_State read or change
 * them.
 */
using System;
using System.Collections.Generic;


namespace ClassLibrary1
{

    [Serializable()]
	public class UserFile
	{
		public int fileID;
		public string Postion;
		public string companyName;
		public string filepass;
		public string dbname;
		public int state;
        public int port;
        /// <summary>
        /// Entries of the same type, so one entry can carry child entries that are serialized along
        /// with it.
        /// </summary>
        public List<UserFile> arr = new List<UserFile>();

        public string serialActive = "";
        public string key = "";


        public bool isNetwork = false;
        public string serverName = "";
        public int dbType = 0;

		public int get_id()
		{
			return fileID;
		}

        public UserFile()
        {
        }
		/// <summary>
		/// The filename argument goes into companyName; port, serialActive, key and the network
		/// fields keep their defaults.
		/// </summary>
		public UserFile(int id, string pos, string filename, string filepass, int state, string dbname)
        {
			this.Postion = pos;
			this.companyName = filename;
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
			return this.dbname;
		}
	}
}
