using System;
using System.Data.SqlClient;

namespace ConfigurationManagement
{
    /// <summary>
    /// Connection test of the SQL Server settings. The last provider created names the server
    /// that testDB tries.
    /// </summary>
    public class SQLProvider
    {
        private static string connectionString;

        public SQLProvider(string server, string instance, string user, string password)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = string.IsNullOrEmpty(instance) ? server : server + "\\" + instance,
                UserID = user,
                Password = password,
                ConnectTimeout = 5,
                Pooling = false
            };
            connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// True when a connection opens with the last provider's values.
        /// </summary>
        public static bool testDB()
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
