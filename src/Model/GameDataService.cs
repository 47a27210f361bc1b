/*
 * Reads, inserts and deletes the Game row with Id 1 through Dapper over one shared static
 * connection, so these methods only ever touch that one row and InsertGame ignores game.Id.
 */
using Dapper;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ProjectWPF.Model
{
    class GameDataService
    {
        private static string connectionString = ConfigurationManager.ConnectionStrings["azure"].ConnectionString;
        static readonly IDbConnection db = new SqlConnection(connectionString);

        public Game GetLastGame()
        {
            string query = $"SELECT * from Game WHERE Id = 1";
            // Returns null when no row has Id 1; QuerySingleOrDefault throws if the query returns
            // more than one row.
            return db.QuerySingleOrDefault<Game>(query);
        }

        public void InsertGame(Game game)
        {
            string query = $"INSERT INTO Game (Id, DatePlayed) VALUES (1, @datePlayed)";
            db.Execute(query, new
            {
                datePlayed = game.DatePlayed
            });
        }
        public void DeleteGame()
        {
            string query = $"DELETE Game WHERE ID = 1";
            db.Execute(query);
        }
    }
}
