// Stand-in for Kcms.Database, the maker's data access: one open PostgreSQL connection through Npgsql.
using System;
using System.Configuration;
using System.Data;
using Kcms.Log_Events;
using Npgsql;

namespace Kcms.Database
{
    public enum enmDatabaseStatus
    {
        Success,
        Failure
    }

    public class DatabaseConnection
    {
        static LogEvents Log = new LogEvents();
        private NpgsqlConnection conexao;

        public enmDatabaseStatus Status { get; private set; }
        public string BaseType { get; private set; }
        public string ServerName { get; private set; }
        public string Database { get; private set; }
        /// <summary>
        /// The last command sent to the database.
        /// </summary>
        public string LastSql { get; private set; }

        public DatabaseConnection() : this(null, null, null) { }

        public DatabaseConnection(string ServerName, string Database, string User) : this(ServerName, Database, User, null) { }

        public DatabaseConnection(string ServerName, string Database, string User, string Password) : this(ServerName, Database, User, Password, null) { }

        /// <summary>
        /// Opens the connection; what the arguments leave out comes from the appSettings.
        /// </summary>
        public DatabaseConnection(string ServerName, string Database, string User, string Password, string BaseType)
        {
            this.ServerName = ServerName ?? ConfigurationManager.AppSettings["ServerName"];
            this.Database = Database ?? ConfigurationManager.AppSettings["Database"];
            this.BaseType = BaseType ?? ConfigurationManager.AppSettings["BaseType"];
            if (!string.Equals(this.BaseType, "POSTGRESQL", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Tipo de banco não suportado: " + this.BaseType);
            NpgsqlConnectionStringBuilder dados = new NpgsqlConnectionStringBuilder();
            dados.Host = this.ServerName;
            dados.Database = this.Database;
            dados.Username = User ?? ConfigurationManager.AppSettings["User"];
            dados.Password = Password ?? ConfigurationManager.AppSettings["Password"];
            try
            {
                conexao = new NpgsqlConnection(dados.ConnectionString);
                conexao.Open();
                Status = enmDatabaseStatus.Success;
            }
            catch (Exception e)
            {
                Status = enmDatabaseStatus.Failure;
                Log.Save(e);
            }
        }

        private NpgsqlCommand Comando(string sql, object[] valores)
        {
            LastSql = sql;
            NpgsqlCommand comando = new NpgsqlCommand(sql, conexao);
            for (int i = 0; i < valores.Length; i++)
                comando.Parameters.AddWithValue("p" + i, valores[i]);
            return comando;
        }

        /// <summary>
        /// First column of the first row; an error is thrown to the caller.
        /// </summary>
        public object SQL(string sql)
        {
            using (NpgsqlCommand comando = Comando(sql, new object[0]))
                return comando.ExecuteScalar();
        }

        /// <summary>
        /// The result as a DataSet; on error the DataSet holds no table.
        /// </summary>
        public DataSet AsDataset(string sql)
        {
            DataSet dados = new DataSet();
            try
            {
                using (NpgsqlCommand comando = Comando(sql, new object[0]))
                    new NpgsqlDataAdapter(comando).Fill(dados);
            }
            catch (Exception)
            {
            }
            return dados;
        }

        /// <summary>
        /// Runs a command with its values bound as @p0, @p1…; false, with the error logged, when it fails.
        /// </summary>
        public bool ToModify(string sql, params object[] valores)
        {
            try
            {
                using (NpgsqlCommand comando = Comando(sql, valores))
                    comando.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                Log.Save(e);
                return false;
            }
        }
    }
}
