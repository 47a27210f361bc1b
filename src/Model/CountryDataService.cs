/*
 * Reads every Country row ordered by Id through Dapper and wraps the result in an observable
 * collection for binding.
 */
using Dapper;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace ProjectWPF.Model
{
    class CountryDataService
    {
        private static string connectionString = ConfigurationManager.ConnectionStrings["azure"].ConnectionString;
        /// <summary>
        /// One static connection from the "azure" config entry serves all instances; Dapper opens
        /// and closes it per call when it starts closed.
        /// </summary>
        static readonly IDbConnection db = new SqlConnection(connectionString);

        public ObservableCollection<Country> GetCountries()
        {
            string query = "SELECT * FROM Country ORDER BY Id";
            var countries = db.Query<Country>(query);
            return new ObservableCollection<Country>(countries);
        }
    }
}
