/*
 * Reads players joined to their countries and writes single-column changes back to the Player row
 * matching the player's Id, all through Dapper over one static connection shared by all instances.
 * Updates touch only the database, so in-memory Player objects keep their old values until
 * re-read.
 */
using Dapper;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace ProjectWPF.Model
{
    class PlayerDataService
    {
        private static string connectionString = ConfigurationManager.ConnectionStrings["azure"].ConnectionString;
        static readonly IDbConnection db = new SqlConnection(connectionString);

        public ObservableCollection<Player> GetPlayers()
        {
            string query = "SELECT * FROM Player p INNER JOIN Country c on p.CountryId = c.Id ORDER BY p.HighScore DESC";

            // Dapper splits each row at the second Id column by default, so columns from c.Id
            // onward build the Country, which the lambda attaches to the Player; ordering by
            // HighScore descending puts the highest first.
            var players = db.Query<Player, Country, Player>(query, (player, country) => { player.Country = country; return player; });
            return new ObservableCollection<Player>(players);
        }

        public ObservableCollection<Player> GetNewPlayers()
        {
            string query = "SELECT * FROM Player p INNER JOIN Country c on p.CountryId = c.Id";
            // Same join without ORDER BY, so row order is left to the database.
            var players = db.Query<Player, Country, Player>(query, (player, country) => { player.Country = country; return player; });
            return new ObservableCollection<Player>(players);
        }

        public void CreatePlayer(Player player)
        {
            // Id isn't supplied and HighScore is written as null; the anonymous object's property
            // names bind to the @ parameters.
            string query = "INSERT INTO Player (Name, CountryId, HighScore) VALUES (@name, @countryId, null)";
            db.Execute(query, new { 
                name = player.Name,
                countryId = player.CountryId
            });
        }

        public void UpdateHighScore(Player player)
        {
            string query = $"UPDATE Player SET HighScore = @highScore WHERE Id = @id";
            db.Execute(query, new
            {
                highScore = player.HighScore,
                id = player.Id
            });
        }

        /// <summary>
        /// Stores the given value rather than player.HighScore, and the player object itself is not
        /// changed.
        /// </summary>
        public void ChangeHighScore(Player player, int highScore)
        {
            string query = $"UPDATE Player SET HighScore = @highScore WHERE Id = @id";
            db.Execute(query, new
            {
                highScore = highScore,
                id = player.Id
            });
        }
         
        public void UpdateLastPlayed(Player player)
        {
            string query = $"UPDATE Player SET LastPlayed = @lastPlayed WHERE Id = @id";
            db.Execute(query, new
            {
                lastPlayed = player.LastPlayed,
                id = player.Id
            });
        }

        public void UpdatePlayerCountry(Player player, int countryId)
        {
            string query = $"UPDATE Player SET CountryId = @countryId WHERE Id = @id";
            db.Execute(query, new
            {
                countryId = countryId,
                id = player.Id
            });
        }

        public void DeletePlayer(Player player)
        {
            // A player id with no matching row deletes nothing and raises no error.
            string query = $"DELETE Player WHERE Id = @id";
            db.Execute(query, new
            {
                id = player.Id
            });
        }
    }
}
