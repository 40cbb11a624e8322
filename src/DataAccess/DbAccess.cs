using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DataAccess
{
    internal class DbAccess
    {
		public static int ExecuteNonQuery(string strsql, List<SqlParameter> list)
		{
			int result;
			// Each call opens and closes its own connection, so no transaction spans two calls.
			using (SqlConnection sqlConnection = new SqlConnection(DbAccess.ConnectionString))
			{
				SqlCommand sqlCommand = sqlConnection.CreateCommand();
				sqlCommand.CommandText = strsql;
				if (list != null)
				{
					foreach (SqlParameter sqlParameter in list)
					{
						// The parameter objects are attached to this command as given. A
						// SqlParameter cannot be attached to two commands at once, so the list
						// must not be reused while a command still holds it.
						sqlCommand.Parameters.Add(sqlParameter);
					}
				}
				try
				{
					sqlConnection.Open();
					result = sqlCommand.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					sqlConnection.Close();
				}
			}
			return result;
		}

		public static System.Data.DataTable FillDataTable(string strsql, List<SqlParameter> list)
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(strsql, DbAccess.ConnectionString);
			System.Data.DataSet dataSet = new System.Data.DataSet();
			if (list != null)
			{
				foreach (SqlParameter sqlParameter in list)
				{
					sqlDataAdapter.SelectCommand.Parameters.Add(sqlParameter);
				}
			}
			try
			{
				sqlDataAdapter.Fill(dataSet);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Only the first result set is returned. Any later tables from a multi-statement query
			// are dropped.
			return dataSet.Tables[0];
		}

		public static string ConnectionString = "Data Source=.\\sqlexpress;Initial Catalog=taobao;User ID=YOUR_USER;Password=YOUR_PASSWORD;";
    }
}
