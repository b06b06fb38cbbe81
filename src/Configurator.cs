/*
 * Inserts one administrator row into the Users table of the given database, opening and closing
 * its own SQL-authenticated connection per call. The e-mail and password are stored as given, and
 * the administrator column is fixed to 1.
 */
using System.Data.SqlClient;

namespace Installer
{
    public static class Configurator
    {
        public static void AddAdminUser(string server, string database, string user, string password, string email, string adminPassword)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.UserID = user;
            builder.Password = password;
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("INSERT INTO Users (Email, Password, IsAdministrator) VALUES (@email, @password, 1)", conn);
                cmd.Parameters.AddWithValue("@email", email);
                cmd.Parameters.AddWithValue("@password", adminPassword);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
