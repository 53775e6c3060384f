namespace POSMySQL.POSControl {
    using MySql.Data.MySqlClient;
    
    
    public class CDBUtil {
        
        /// <summary>
        /// Opens a connection to dbName on serverName with the account that App_Data/schema.sql
        /// creates, in utf8mb4 so that Thai text keeps its characters both ways.
        /// </summary>
        public MySqlConnection EstablishConnection(string serverName, string dbName) {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = serverName;
            builder.Database = dbName;
            builder.UserID = "posuser";
            builder.Password = "posuser";
            builder.CharacterSet = "utf8mb4";
            MySqlConnection conn = new MySqlConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }
    }
}
