/*
 * Holds the connection settings for one database and turns them into a connection string through
 * ToString. Only Server, UserName, Passwrod and Database go into it.
 */
using XFrame.DB;

namespace BarCode.Entity
{
    public class MsSQLDBSetting : IDBSetting
    {
        #region Property

        public string Title { get; set; }

        public DbProvider Provider { get; set; }

        public string Server { get; set; }

        public string Database { get; set; }

        public string UserName { get; set; }

        public string Passwrod { get; set; }

        #endregion

		public override string ToString()
		{
            // Title and Provider are left out of the string. A null property formats as empty text
            // after its key.
            string connectionStr = string.Format("Data Source={0};User Id={1};Password={2};Database={3};",
                this.Server, this.UserName, this.Passwrod, this.Database);
			return connectionStr;
		}
    }
}
