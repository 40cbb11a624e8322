using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using DataAccess;
using Resources;

namespace RemoteStatus
{
    internal class RemoteStatusRecord
    {
		public static string ResourceTextOne;

		public static string ResourceTextTwo;

		public static string ResourceTextThree;

		public static string ResourceTextFour;

		public static string ResourceTextFive;

		private string sourceText;

		private long statusCode;

		private long parsedId;

		private long parsedSize;

		private string message;

		private string title;

		private string body;

		public string GetSourceText()
		{
			return this.sourceText;
		}

		public void SetSourceText(string value)
		{
			this.sourceText = value;
		}

		public long GetStatusCode()
		{
			return this.statusCode;
		}

		public void SetStatusCode(long value)
		{
			this.statusCode = value;
		}

		public long GetParsedId()
		{
			return this.parsedId;
		}

		public void SetParsedId(long value)
		{
			this.parsedId = value;
		}

		public long GetParsedSize()
		{
			return this.parsedSize;
		}

		public void SetParsedSize(long value)
		{
			this.parsedSize = value;
		}

		public string GetMessage()
		{
			return this.message;
		}

		public void SetMessage(string value)
		{
			this.message = value;
		}

		public string GetTitle()
		{
			return this.title;
		}

		public void SetTitle(string value)
		{
			this.title = value;
		}

		public string GetBody()
		{
			return this.body;
		}

		public void SetBody(string value)
		{
			this.body = value;
		}

		static RemoteStatusRecord()
		{
			RemoteStatusRecord.ResourceTextOne = StringTable.OMODsZlh1D(21658);
			RemoteStatusRecord.ResourceTextTwo = StringTable.OMODsZlh1D(21738);
			RemoteStatusRecord.ResourceTextThree = StringTable.OMODsZlh1D(22142);
			RemoteStatusRecord.ResourceTextFour = StringTable.OMODsZlh1D(22306);
			RemoteStatusRecord.ResourceTextFive = StringTable.OMODsZlh1D(22438);
		}

		public RemoteStatusRecord()
		{
			// Each pattern anchors on the fields before it. The id is the first number of 5 to 11
			// digits, the size is the next one, the status is the next 1 or 2 digits, and the
			// title is the following run of non-whitespace characters. For example, in ":12345
			// 67890 3 abc " the id is 12345, the size is 67890, the status is 3 and the title is
			// abc.
			this.idPattern = "((?<=(:|\\s))\\d{5,11})(?=\\s)";
			this.sizePattern = "((?<=(:|\\s)\\d{5,11}\\s)\\d{5,11})(?=\\s)";
			this.statusPattern = "((?<=(:|\\s)\\d{5,11}\\s\\d{5,11}\\s)\\d{1,2})(?=\\s)";
			this.titlePattern = "((?<=(:|\\s)\\d{5,11}\\s\\d{5,11}\\s\\d{1,2}\\s)[^\\s]+)";
		}

		public RemoteStatusRecord(string WebUrl)
		{
			this.idPattern = "((?<=(:|\\s))\\d{5,11})(?=\\s)";
			this.sizePattern = "((?<=(:|\\s)\\d{5,11}\\s)\\d{5,11})(?=\\s)";
			this.statusPattern = "((?<=(:|\\s)\\d{5,11}\\s\\d{5,11}\\s)\\d{1,2})(?=\\s)";
			this.titlePattern = "((?<=(:|\\s)\\d{5,11}\\s\\d{5,11}\\s\\d{1,2}\\s)[^\\s]+)";
			this.SetSourceText(WebUrl);
			this.SetBody(RemoteStatusRecord.FetchPage(WebUrl, 5000, "GB2312", true));
			// FetchPage returns an empty string for any failure or refused redirect. An empty body
			// therefore marks the record with status -1 and skips parsing entirely.
			if (this.GetBody() == "")
			{
				this.SetStatusCode(-1L);
				return;
			}
			try
			{
				// The status code is read first, so if any of the four matches or number
				// conversions throws, the catch sets the status to -1 and any fields already set
				// keep their values. A match that finds nothing yields an empty string, and
				// converting an empty string throws here.
				this.SetStatusCode(Convert.ToInt64(System.Text.RegularExpressions.Regex.Match(this.GetBody(), this.statusPattern).Groups[0].Value));
				this.SetParsedId(long.Parse(System.Text.RegularExpressions.Regex.Match(this.GetBody(), this.idPattern).Groups[0].Value));
				this.SetParsedSize(long.Parse(System.Text.RegularExpressions.Regex.Match(this.GetBody(), this.sizePattern).Groups[0].Value));
				this.SetTitle(System.Text.RegularExpressions.Regex.Match(this.GetBody(), this.titlePattern).Groups[0].Value);
				// The message depends only on whether the page contains "CZ88". When it does, the
				// message is "中国"; otherwise it is "法国".
				if (this.GetBody().Contains("CZ88"))
				{
					this.SetMessage("中国");
				}
				else
				{
					this.SetMessage("法国");
				}
			}
			catch
			{
				this.SetStatusCode(-1L);
			}
		}

		public int RunNonQuery()
		{
			string text = "insert into skuClear(myskuid,title,price,shopname,nickname,skusxids) values(@myskuid,@title,@price,@shopname,@nickname,@skusxids)";
			List<SqlParameter> list = new List<SqlParameter>();
			int result;
			try
			{
				result = DbAccess.ExecuteNonQuery(text, list);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public int SaveStatusCode()
		{
			string text = "delete from skus where myskuid=@myskuid";
			List<SqlParameter> list = new List<SqlParameter>();
			list.Add(new SqlParameter("@myskuid", this.GetParsedId()));
			int result;
			try
			{
				result = DbAccess.ExecuteNonQuery(text, list);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public int SaveStatus()
		{
			string text = "update skus set Price=0.00 where myskuid=@myskuid";
			List<SqlParameter> list = new List<SqlParameter>();
			list.Add(new SqlParameter("@myskuid", this.GetParsedId()));
			int result;
			try
			{
				result = DbAccess.ExecuteNonQuery(text, list);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public System.Data.DataTable LoadRecordTable()
		{
			string text = "select top 1 id from skus where myskuid=@myskuid";
			List<SqlParameter> list = new List<SqlParameter>();
			list.Add(new SqlParameter("@myskuid", this.GetParsedId()));
			try
			{
				return DbAccess.FillDataTable(text, list);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public static List<RemoteStatusRecord> LoadAllRecords()
		{
			List<RemoteStatusRecord> list = new List<RemoteStatusRecord>();
			string text = "select * from config";
			try
			{
				foreach (object obj in DbAccess.FillDataTable(text, null).Rows)
				{
					// One empty record is added per row of config. Row values are not copied into
					// it.
					list.Add(new RemoteStatusRecord());
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return list;
		}

		public static System.Data.DataTable LoadDefaultTable()
		{
			StringBuilder stringBuilder = new StringBuilder("");
			// This returns at most 5 rows, and their order is not fixed because there is no ORDER
			// BY.
			stringBuilder.Append("select Top 5 price,title,shopname,nickname,DcreateTime,myskuid,sellerid  from skuClear");
			System.Data.DataTable result;
			try
			{
				result = DbAccess.FillDataTable(stringBuilder.ToString(), null);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		public static string FetchPage(string Url, int timeout, string encoding, bool autoredirect)
		{
			StringBuilder stringBuilder = new StringBuilder("");
			try
			{
				System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
				httpWebRequest.AllowAutoRedirect = autoredirect;
				httpWebRequest.Timeout = timeout;
				httpWebRequest.Method = "GET";
				System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
				// This check runs only when redirects are off. Any status above 300 then produces
				// an empty result instead of a body.
				if (!autoredirect && (int)httpWebResponse.StatusCode > 300)
				{
					httpWebRequest.Abort();
					httpWebResponse.Close();
					return "";
				}
				System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(encoding));
				stringBuilder.Append(streamReader.ReadToEnd());
				streamReader.Close();
				httpWebRequest.Abort();
				httpWebResponse.Close();
			}
			catch
			{
			}
			return stringBuilder.ToString();
		}

		public static string FetchUntilContains(string Url, string mustinclude, int maxlen, int timeout, string encoding, bool autoredirect)
		{
			StringBuilder stringBuilder = new StringBuilder("");
			string result;
			try
			{
				System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
				httpWebRequest.AllowAutoRedirect = autoredirect;
				httpWebRequest.Timeout = timeout;
				httpWebRequest.Method = "GET";
				System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
				if (!autoredirect && (int)httpWebResponse.StatusCode > 300)
				{
					httpWebRequest.Abort();
					httpWebResponse.Close();
					result = "";
				}
				else
				{
					System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(encoding));
					int num = 0;
					// A maxlen of zero or less falls back to a limit of 5000 lines. The limit
					// counts lines read, not characters.
					if (maxlen <= 0)
					{
						maxlen = 5000;
					}
					while (num < maxlen)
					{
						num++;
						try
						{
							// ReadLine drops line breaks, so the accumulated text is the joined
							// lines. A marker that spans a line break is never found.
							stringBuilder.Append(streamReader.ReadLine());
						}
						catch
						{
							break;
						}
						if (stringBuilder.ToString().Contains(mustinclude))
						{
							break;
						}
					}
					streamReader.Close();
					httpWebRequest.Abort();
					httpWebResponse.Close();
					// A body that never contained the marker within maxlen lines is reported as an
					// empty string, even though text was read.
					if (stringBuilder.ToString().Contains(mustinclude))
					{
						result = stringBuilder.ToString();
					}
					else
					{
						result = "";
					}
				}
			}
			catch (Exception)
			{
				// On an exception the partial text is returned without checking for the marker,
				// unlike the normal path.
				result = stringBuilder.ToString();
			}
			return result;
		}

		public static string FetchUntilMatch(string Url, string pattern, int maxlen, int timeout, string encoding, bool autoredirect)
		{
			StringBuilder stringBuilder = new StringBuilder("");
			string result;
			try
			{
				System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
				httpWebRequest.AllowAutoRedirect = autoredirect;
				httpWebRequest.Timeout = timeout;
				httpWebRequest.Method = "Get";
				System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
				if (!autoredirect && (int)httpWebResponse.StatusCode > 300)
				{
					httpWebRequest.Abort();
					httpWebResponse.Close();
					result = "";
				}
				else
				{
					System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding(encoding));
					int num = 0;
					if (maxlen <= 0)
					{
						maxlen = 5000;
					}
					while (num < maxlen)
					{
						num++;
						try
						{
							stringBuilder.Append(streamReader.ReadLine());
						}
						catch
						{
							break;
						}
						// The whole accumulated text is rescanned after every line, so the cost
						// grows with each line read.
						if (System.Text.RegularExpressions.Regex.IsMatch(stringBuilder.ToString(), pattern))
						{
							break;
						}
					}
					streamReader.Close();
					httpWebRequest.Abort();
					httpWebResponse.Close();
					if (System.Text.RegularExpressions.Regex.IsMatch(stringBuilder.ToString(), pattern))
					{
						result = stringBuilder.ToString();
					}
					else
					{
						result = "";
					}
				}
			}
			catch (Exception)
			{
				result = stringBuilder.ToString();
			}
			return result;
		}

		private string idPattern;

		private string sizePattern;

		private string statusPattern;

		private string titlePattern;
    }
}
