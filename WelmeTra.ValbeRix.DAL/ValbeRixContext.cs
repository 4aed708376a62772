using WelmeTra.ValbeRix.DAL.Models;
using System.Data.Entity;

namespace WelmeTra.ValbeRix.DAL
{
    /// <summary>
    /// Reads the connection string named ValbeRixContext from the program's config file.
    /// </summary>
    public class ValbeRixContext : DbContext
    {
        public ValbeRixContext() : base("name=ValbeRixContext")
        {
        }

        public DbSet<Owner> Owners { get; set; }
        public DbSet<Housing> Housings { get; set; }

        /// <summary>
        /// Creates the tables that are missing; EF6 has no migrations generator for SQLite.
        /// </summary>
        public static void Upgrade()
        {
            using (var context = new ValbeRixContext())
            {
                context.Database.ExecuteSqlCommand(
                    "CREATE TABLE IF NOT EXISTS Owners (Id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, FirstName TEXT, LastName TEXT, Address TEXT, PostalCode TEXT, City TEXT);" +
                    "CREATE TABLE IF NOT EXISTS Housings (Id INTEGER PRIMARY KEY AUTOINCREMENT, Address TEXT, PostalCode TEXT, City TEXT, OwnerId INTEGER NOT NULL);");
            }
        }
    }
}
