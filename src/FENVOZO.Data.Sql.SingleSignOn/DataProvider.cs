/*
 * Stores and reads Session rows in a SQL Server table named Session, opening a new SqlConnection
 * for each call. Every operation builds parameterized text SQL from the ConnectionString set at
 * construction and runs it. On any failure it passes the exception to LogException and rethrows it
 * wrapped in a general Exception. Outgoing values go through the checkValueNull overloads, which
 * turn empty strings, early dates and Guid.Empty into NULL. Incoming rows are copied column by
 * column into Session objects, with NULL columns skipped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Collections.Generic;
using FENVOZO.Lib.SingleSignOn;

namespace FENVOZO.Data.Sql.SingleSignOn
{
	class DataProvider : IDataProvider
	{
		private String con_string;

		/// <summary>
		/// Reads the "LocalSqlServer" entry from application configuration; ConfigurationManager
		/// returns null for a missing entry, so the .ConnectionString access then throws
		/// NullReferenceException.
		/// </summary>
		public DataProvider()
		{
			ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
		}

		/// <summary>
		/// Takes the connection string as given; nothing checks it until a method opens a
		/// SqlConnection with it.
		/// </summary>
		public DataProvider(String connection_string)
		{
			ConnectionString = connection_string;
		}

		public String ConnectionString {
			get {
				return con_string;
			}
			set {
				con_string = value;
			}
		}

		/// <summary>
		/// True when the column holds a value, false for DB NULL. Callers assign a field only when it
		/// is true, so NULL columns keep the Session defaults.
		/// </summary>
		public static bool HasValue(SqlDataReader reader, string column_name) {
			return !reader.IsDBNull(reader.GetOrdinal(column_name));
		}

		/// <summary>
		/// Maps an empty string to DBNull.Value so the column is stored as NULL; any non-empty
		/// string, even whitespace, passes through unchanged. Example: "" becomes NULL, while " "
		/// stays a single space.
		/// </summary>
		public object checkValueNull(string data)
		{
			if (data.Length > 0)
				return data;
			else
				return DBNull.Value;
		}
		/// <summary>
		/// Treats any date on or before 1 January 1900 as unset, which covers DateTime.MinValue on
		/// a new object, and writes NULL for it. SQL Server's datetime type cannot hold years
		/// before 1753, so MinValue could not be sent as a date anyway.
		/// </summary>
		public object checkValueNull(DateTime data)
		{
			if (data <= new DateTime(1900, 1, 1))
				return DBNull.Value;
			else
				return data;
		}
		/// <summary>
		/// Guid.Empty, the default value of an unassigned Guid, is written as NULL; any other Guid
		/// passes through.
		/// </summary>
		public object checkValueNull(Guid data)
		{
			if (data.Equals(Guid.Empty))
				return DBNull.Value;
			else
				return data;
		}

		private void LogException(Exception ex) {
		}

		#region Session
		public void SaveSession(Session data)
		{
			string sql = "";
			if (!data.Exists()) {
				sql = "insert into [Session] ([ID],[UserID],[LastActiveDate],[ExpirationDate],[Key]) values (@ID, @UserID, @LastActiveDate, @ExpirationDate, @Key)";
			} else {
				sql = "update [Session] set [UserID] = @UserID, [LastActiveDate] = @LastActiveDate, [ExpirationDate] = @ExpirationDate, [Key] = @Key where [ID] = @ID";
			}

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramID = new SqlParameter("@ID", SqlDbType.UniqueIdentifier);
					// ID also goes through checkValueNull, so a Session whose ID is Guid.Empty
					// sends NULL for @ID.
					paramID.Value = checkValueNull(data.ID);
					cmd.Parameters.Add(paramID);
					SqlParameter paramUserID = new SqlParameter("@UserID", SqlDbType.UniqueIdentifier);
					paramUserID.Value = checkValueNull(data.UserID);
					cmd.Parameters.Add(paramUserID);
					SqlParameter paramLastActiveDate = new SqlParameter("@LastActiveDate", SqlDbType.DateTime);
					paramLastActiveDate.Value = checkValueNull(data.LastActiveDate);
					cmd.Parameters.Add(paramLastActiveDate);
					SqlParameter paramExpirationDate = new SqlParameter("@ExpirationDate", SqlDbType.DateTime);
					paramExpirationDate.Value = checkValueNull(data.ExpirationDate);
					cmd.Parameters.Add(paramExpirationDate);
					// @Key is declared as nvarchar(50); SqlClient cuts longer input strings down
					// to the declared Size before sending them.
					SqlParameter paramKey = new SqlParameter("@Key", SqlDbType.NVarChar, 50);
					paramKey.Value = checkValueNull(data.Key);
					cmd.Parameters.Add(paramKey);

					con.Open();
					cmd.ExecuteNonQuery();
				} catch (Exception ex) {
					// Every failure, including open errors and constraint errors such as a
					// duplicate ID on insert, is rethrown as a plain Exception with the original
					// as InnerException, so callers must look there for the SQL error.
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					// Close runs before the using block disposes the connection; closing a
					// SqlConnection that is already closed or was never opened does not throw.
					con.Close();
				}
			}
		}
		
		
		/// <summary>
		/// Looks up one row by ID. When no row matches, the result is a new Session with its
		/// constructor defaults rather than null.
		/// </summary>
		public Session LoadSession(Guid ID)
		{
			string sql = "select [ID],[UserID],[LastActiveDate],[ExpirationDate],[Key] from [Session] where [ID] = @ID";
			Session data = new Session();

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramID = new SqlParameter("@ID", SqlDbType.UniqueIdentifier);
					paramID.Value = ID;
					cmd.Parameters.Add(paramID);
					con.Open();
					// CloseConnection makes closing the reader also close the connection; the
					// finally block closes the connection in any case.
					SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (reader.Read()) {
						if (HasValue(reader, "ID"))
							data.ID = reader.GetGuid(reader.GetOrdinal("ID"));
						if (HasValue(reader, "UserID"))
							data.UserID = reader.GetGuid(reader.GetOrdinal("UserID"));
						if (HasValue(reader, "LastActiveDate"))
							data.LastActiveDate = reader.GetDateTime(reader.GetOrdinal("LastActiveDate"));
						if (HasValue(reader, "ExpirationDate"))
							data.ExpirationDate = reader.GetDateTime(reader.GetOrdinal("ExpirationDate"));
						if (HasValue(reader, "Key"))
							data.Key = reader.GetString(reader.GetOrdinal("Key"));
					}
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}

			return data;
		}
		#endregion
		
		/// <summary>
		/// Same mapping as the ID lookup but matched on [Key], and an unmatched key also returns a
		/// default Session. There is no ORDER BY, so if several rows share a key, SQL Server
		/// decides which one is read.
		/// </summary>
		public Session LoadSession(string key)
		{
			string sql = "select [ID],[UserID],[LastActiveDate],[ExpirationDate],[Key] from [Session] where [Key] = @Key";
			Session data = new Session();

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramKey = new SqlParameter("@Key", SqlDbType.NVarChar, 50);
					paramKey.Value = key;
					cmd.Parameters.Add(paramKey);
					con.Open();
					SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (reader.Read()) {
						if (HasValue(reader, "ID"))
							data.ID = reader.GetGuid(reader.GetOrdinal("ID"));
						if (HasValue(reader, "UserID"))
							data.UserID = reader.GetGuid(reader.GetOrdinal("UserID"));
						if (HasValue(reader, "LastActiveDate"))
							data.LastActiveDate = reader.GetDateTime(reader.GetOrdinal("LastActiveDate"));
						if (HasValue(reader, "ExpirationDate"))
							data.ExpirationDate = reader.GetDateTime(reader.GetOrdinal("ExpirationDate"));
						if (HasValue(reader, "Key"))
							data.Key = reader.GetString(reader.GetOrdinal("Key"));
					}
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}

			return data;
		}
		
		/// <summary>
		/// Deletes the row with this ID; an ID that matches no row deletes nothing and raises no
		/// error.
		/// </summary>
		public void RemoveSession(Guid ID)
		{
			string sql = "delete from [Session] where [ID] = @ID";

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramID = new SqlParameter("@ID", SqlDbType.UniqueIdentifier);
					paramID.Value = ID;
					cmd.Parameters.Add(paramID);
					con.Open();
					cmd.ExecuteNonQuery();
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}
		}

		/// <summary>
		/// count(*) always returns exactly one row, so the Read branch runs on every successful
		/// call and a Result of 0 means no match.
		/// </summary>
		public int CountSession(Guid ID)
		{
			string sql = "select count(*) as qty from [Session] where [ID] = @ID";
			int Result = 0;

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramID = new SqlParameter("@ID", SqlDbType.UniqueIdentifier);
					paramID.Value = ID;
					cmd.Parameters.Add(paramID);
					con.Open();
					SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (reader.Read()) {
						// The count is aliased as qty in the SQL and read as Int32, which matches
						// the int type SQL Server gives count(*).
						Result = reader.GetInt32(reader.GetOrdinal("qty"));
					}
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}

			return Result;
		}
		
		/// <summary>
		/// Counts rows with exactly this Key; a result above 1 means several rows share it, and
		/// LoadSession(string) reads only one of them.
		/// </summary>
		public int CountSession(string Key)
		{
			string sql = "select count(*) as qty from [Session] where [Key] = @Key";
			int Result = 0;

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					SqlParameter paramKey = new SqlParameter("@Key", SqlDbType.NVarChar, 50);
					paramKey.Value = Key;
					cmd.Parameters.Add(paramKey);
					con.Open();
					SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					if (reader.Read()) {
						Result = reader.GetInt32(reader.GetOrdinal("qty"));
					}
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}

			return Result;
		}
		
		/// <summary>
		/// Reads every Session row with no filter or ordering and builds a new Session for each; an
		/// empty table gives an empty list, not null.
		/// </summary>
		public List<Session> ListAllSession()
		{
			string sql = "select [ID],[UserID],[LastActiveDate],[ExpirationDate],[Key] from [Session]";
			List<Session> list = new List<Session>();

			using (SqlConnection con = new SqlConnection(ConnectionString)) {
				try {
					SqlCommand cmd = new SqlCommand(sql, con);
					cmd.CommandType = CommandType.Text;
					con.Open();
					SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

					while (reader.Read()) {
						Session data = new Session();
						if (HasValue(reader, "ID"))
							data.ID = reader.GetGuid(reader.GetOrdinal("ID"));
						if (HasValue(reader, "UserID"))
							data.UserID = reader.GetGuid(reader.GetOrdinal("UserID"));
						if (HasValue(reader, "LastActiveDate"))
							data.LastActiveDate = reader.GetDateTime(reader.GetOrdinal("LastActiveDate"));
						if (HasValue(reader, "ExpirationDate"))
							data.ExpirationDate = reader.GetDateTime(reader.GetOrdinal("ExpirationDate"));
						if (HasValue(reader, "Key"))
							data.Key = reader.GetString(reader.GetOrdinal("Key"));

						list.Add(data);
					}
				} catch (Exception ex) {
					LogException(ex);
					throw new Exception("There has been an error accessing the data. The information has been logged.", ex);
				} finally {
					con.Close();
				}
			}

			return list;
		}

	}
}
