/*
 * Maps one row of a database table to an object with id, name, code, label and note, and gathers
 * rank numbers from both the database and fetched web pages. Instance methods read or write one
 * record through DataAccess.DbAccess, using whatever the setters have stored, so the fields a
 * command needs must be set first. Static query methods build their text from string-table
 * entries, often inserting only the first and last character of a search string, and return
 * DataTable results. The web helpers FetchPage, FetchPageUntilContains and FetchPageUntilMatch
 * return page text, which the scraping methods scan with regular expressions, reading numbers from
 * named groups. On failure, some methods rethrow, while others return an empty table, -2, -1 or 0.
 */
namespace App.Ranking
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;

    /// <summary>
    /// Holds one record's values, plus static helpers that query the database or scrape pages.
    /// Every SQL text, URL, pattern, column name and parameter name comes from
    /// Resources.StringTable lookups by number.
    /// </summary>
    internal class RankRecord
    {
        /// <summary>
        /// Per-record state. Only the setters write it, and LoadAllRecords and LoadRecord fill it
        /// from query rows; neither load method sets code.
        /// </summary>
        private int id;
        private string name;
        private string code;
        private string label;
        private string note;
        /// <summary>
        /// Lookup from string-table keys to indexes 0 to 14. MapNameToCode builds it on its first
        /// call with a non-null argument, and it stays null until then.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> nameCodes;
        /// <summary>
        /// Filled by the static constructor. The fields are public and writable, so other code can
        /// replace a pattern or URL at run time.
        /// </summary>
        public static string SearchUrlTemplate;
        public static string RankRegexPattern;
        public static string RankRegexFallback;
        public static string RecordSqlFilter;
        public static string KeywordSearchUrl;
        public static string KeywordRankRegex;
        public static string PageTitleRegex;
        public static string PageCountRegex;
        public static string RecordSummaryRegex;
        /// <summary>
        /// FetchRankByRecordId reads this pattern. A match must have the named group it parses as
        /// an int.
        /// </summary>
        public static string RecordRankRegex;
        /// <summary>
        /// Number of source rows that ScrapeFieldsForTable packs into one request. 101 equals the
        /// literal 0x65 that ScrapeRanksForTable uses for the same chunking.
        /// </summary>
        public static int ChunkSize;

        /// <summary>
        /// Runs once, before the first use of any static member, so every static method sees these
        /// strings already loaded.
        /// </summary>
        static RankRecord()
        {
            SearchUrlTemplate = Resources.StringTable.OMODsZlh1D(11356);
            RankRegexPattern = Resources.StringTable.OMODsZlh1D(11614);
            RankRegexFallback = Resources.StringTable.OMODsZlh1D(11954);
            RecordSqlFilter = Resources.StringTable.OMODsZlh1D(12330);
            KeywordSearchUrl = Resources.StringTable.OMODsZlh1D(12908);
            KeywordRankRegex = Resources.StringTable.OMODsZlh1D(13120);
            PageTitleRegex = Resources.StringTable.OMODsZlh1D(13536);
            PageCountRegex = Resources.StringTable.OMODsZlh1D(13878);
            RecordSummaryRegex = Resources.StringTable.OMODsZlh1D(14208);
            RecordRankRegex = Resources.StringTable.OMODsZlh1D(14498);
            ChunkSize = 101;
        }

        /// <summary>
        /// Runs one fixed query with no parameters and turns each row into a RankRecord with id,
        /// name, label and note; code stays null. An empty result gives an empty list. A
        /// non-numeric id makes int.Parse throw, which is rethrown to the caller.
        /// </summary>
        public static System.Collections.Generic.List<RankRecord> LoadAllRecords()
        {
            System.Collections.Generic.List<RankRecord> list = new System.Collections.Generic.List<RankRecord>();
            string str = Resources.StringTable.OMODsZlh1D(7024);
            try
            {
                System.Data.DataTable table = DataAccess.DbAccess.FillDataTable(str, null);
                foreach (System.Data.DataRow row in table.Rows)
                {
                    RankRecord item = new RankRecord();
                    item.SetId(int.Parse(row[Resources.StringTable.OMODsZlh1D(7082)].ToString()));
                    item.SetName(row[Resources.StringTable.OMODsZlh1D(7100)].ToString());
                    item.SetLabel(row[Resources.StringTable.OMODsZlh1D(7122)].ToString());
                    item.SetNote(row[Resources.StringTable.OMODsZlh1D(7132)].ToString());
                    list.Add(item);
                }
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
            return list;
        }

        /// <summary>
        /// Runs a non-query command with five parameters: id, name, code, and the first and last
        /// characters of the name. It returns the int that ExecuteNonQuery gives back. Example:
        /// name "Alpha" sends "A" and "a"; a one-character name "Z" sends "Z" for both.
        /// </summary>
        public int SelectRecordIdByName()
        {
            string str = Resources.StringTable.OMODsZlh1D(6012);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = 
                new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6222), (object) GetId()));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6240), GetName()));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6262), GetCode()));
            // An empty name makes Substring throw ArgumentOutOfRangeException, and a null name
            // throws NullReferenceException. Both happen before the try block, so they reach the
            // caller directly.
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6280), GetName().Substring(0, 1)));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6292), GetName().Substring(GetName().Length - 1)));
            try
            {
                return DataAccess.DbAccess.ExecuteNonQuery(str, list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Sends id, name and code as parameters to one non-query command. Errors reach the caller.
        /// </summary>
        public int UpdateRecord()
        {
            string cmdText = Resources.StringTable.OMODsZlh1D(6304);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6486), (object) GetId()));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6504), GetName()));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6526), GetCode()));
            try
            {
                return DataAccess.DbAccess.ExecuteNonQuery(cmdText, list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Sends id and code only, so the command can act on the pair without using name.
        /// </summary>
        public int RemoveRecordByCode()
        {
            string cmdText = Resources.StringTable.OMODsZlh1D(6544);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6716), (object) GetId()));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6734), GetCode()));
            try
            {
                return DataAccess.DbAccess.ExecuteNonQuery(cmdText, list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Sends only the id. The result is the int from ExecuteNonQuery, and exceptions are
        /// rethrown.
        /// </summary>
        public int DeleteRecord()
        {
            string cmdText = Resources.StringTable.OMODsZlh1D(6752);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6842), (object) GetId()));
            try
            {
                return DataAccess.DbAccess.ExecuteNonQuery(cmdText, list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public int GetId() => 
            this.id;

        public string GetName() => 
            this.name;

        public string GetLabel() => 
            this.label;

        /// <summary>
        /// Queries by the current id and copies name, label and note from the first row. SetId must
        /// be called beforehand. If no row matches, the object keeps its earlier values silently,
        /// and code is never loaded here.
        /// </summary>
        public void LoadRecord()
        {
            string str = Resources.StringTable.OMODsZlh1D(6860);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            System.Data.SqlClient.SqlParameter param = new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(6964), (object) this.GetId());
            list.Add(param);
            try
            {
                System.Data.DataTable table = DataAccess.DbAccess.FillDataTable(str, list);
                // No row is not an error: the method returns and leaves every field untouched.
                if (table.Rows.Count == 0)
                {
                    return;
                }
                this.SetName(table.Rows[0][Resources.StringTable.OMODsZlh1D(6982)].ToString());
                this.SetLabel(table.Rows[0][Resources.StringTable.OMODsZlh1D(7004)].ToString());
                this.SetNote(table.Rows[0][Resources.StringTable.OMODsZlh1D(7014)].ToString());
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        public string GetCode() => 
            this.code;

        /// <summary>
        /// Inserts the first and last characters of text straight into the query text with an empty
        /// parameter list. Doubling single quotes keeps a quote character inside a SQL string
        /// literal. Example: "O'Neil" inserts "O" and "l", and text "'" inserts "''" twice. Empty
        /// or null text throws before the query runs.
        /// </summary>
        public static System.Data.DataTable SearchRecordsByCode(string text)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7142) + text.Substring(0, 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7224) + text.Substring(text.Length - 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7250));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Same construction as SearchRecordsByCode, with its own query fragments. Any database
        /// error is rethrown.
        /// </summary>
        public static System.Data.DataTable SearchRecordsByNote(string text)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7460) + text.Substring(0, 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7554) + text.Substring(text.Length - 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7580));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Passes start and end as parameters. Any exception returns a new table with no columns or
        /// rows, so callers cannot tell a failure from an empty result by rows alone.
        /// </summary>
        public static System.Data.DataTable GetRecordsInRange(long start, long end)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(8174));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8354), start));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8376), end));
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception)
            {
                return table;
            }
        }

        public string GetNote() => 
            this.note;

        /// <summary>
        /// Requests a page for recordId and reads a rank from it. The result is -2 when the request
        /// fails, a parse fails or no pattern matches, and -1 for a status above 300. It is 0 when
        /// only the second pattern matches; otherwise it is the number from RecordRankRegex's named
        /// group.
        /// </summary>
        public static int FetchRankByRecordId(long recordId)
        {
            // Stays -2 unless a branch below overwrites it, including when any exception reaches
            // the empty catch.
            int result = -2;
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            string str = Resources.StringTable.OMODsZlh1D(9428) + recordId.ToString();
            try
            {
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(str);
                // With redirects off, a 3xx reply comes back as a response and reaches the status
                // check. 4xx and 5xx replies make GetResponse throw, ending in -2.
                httpWebRequest.AllowAutoRedirect = false;
                // 0x1388 is 5000 milliseconds.
                httpWebRequest.Timeout = 0x1388;
                httpWebRequest.Method = Resources.StringTable.OMODsZlh1D(9512);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                // Example: 302 returns -1, while 300 itself is read as page content.
                if ((int)response.StatusCode > 300)
                {
                    httpWebRequest.Abort();
                    response.Close();
                    return -1;
                }
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(Resources.StringTable.OMODsZlh1D(9522)));
                builder.Append(reader.ReadToEnd());
                reader.Close();
                httpWebRequest.Abort();
                response.Close();
                // The first pattern wins. The second pattern is tried only when the first finds
                // nothing, and a page matching neither keeps -2.
                if (System.Text.RegularExpressions.Regex.IsMatch(builder.ToString(), RecordRankRegex))
                {
                    result = int.Parse(System.Text.RegularExpressions.Regex.Match(builder.ToString(), RecordRankRegex).Groups[Resources.StringTable.OMODsZlh1D(9538)].Value);
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(builder.ToString(), Resources.StringTable.OMODsZlh1D(9570)))
                {
                    result = 0;
                }
            }
            catch
            {
            }
            return result;
        }

        public void SetId(int value)
        {
            this.id = value;
        }

        /// <summary>
        /// Sends the first and last characters of text as parameters and reads an int count from
        /// the first row. The column must hold a boxed int, because the unboxing cast throws on
        /// other numeric types. Any error inside the try, including an empty result, returns -1.
        /// </summary>
        public static int GetRecordCount(string text)
        {
            int num = 0;
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(8394));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            // These Substring calls sit outside the try block, so empty or null text throws to the
            // caller instead of returning -1.
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8530), text.Substring(0, 1)));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8542), text.Substring(text.Length - 1)));
            try
            {
                System.Data.DataTable table = DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
                num = (int)table.Rows[0][Resources.StringTable.OMODsZlh1D(8554)];
            }
            catch (System.Exception)
            {
                num = -1;
            }
            return num;
        }

        public void SetCode(string value)
        {
            this.code = value;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public void SetLabel(string value)
        {
            this.label = value;
        }

        public void SetNote(string value)
        {
            this.note = value;
        }

        /// <summary>
        /// Inserts count as text and the quote-doubled first and last characters into the query.
        /// Any database error gives an empty table with no columns; empty text throws before the
        /// try.
        /// </summary>
        public static System.Data.DataTable SearchRecordsPaged(string text, int count)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7630) + count.ToString() + Resources.StringTable.OMODsZlh1D(7656) + text.Substring(0, 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7726) + text.Substring(text.Length - 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7752));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception)
            {
            }
            return table;
        }

        /// <summary>
        /// Same shape as SearchRecordsPaged, but with a different set of query fragments. Failures
        /// again yield an empty table.
        /// </summary>
        public static System.Data.DataTable SearchRecordsPagedAlternate(string text, int count)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7802) + count.ToString() + Resources.StringTable.OMODsZlh1D(7828) + text.Substring(0, 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7930) + text.Substring(text.Length - 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7956));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception)
            {
            }
            return table;
        }

        /// <summary>
        /// Runs one fixed query with no parameters. Any failure returns an empty table instead of
        /// throwing.
        /// </summary>
        public static System.Data.DataTable GetAllRecordsTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7996));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception)
            {
            }
            return table;
        }

        /// <summary>
        /// URL-encodes keyword in a named encoding and formats it into a search URL. It reads the
        /// page line by line until a pattern appears, then either parses a rank directly or follows
        /// a link to a second page and parses it there. It returns -1 when nothing usable is found.
        /// A named group that holds non-numeric text makes int.Parse throw to the caller.
        /// </summary>
        public static int LookupRankByKeyword(string keyword)
        {
            int num = -1;
            string input = string.Format(Resources.StringTable.OMODsZlh1D(10488), System.Web.HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding(Resources.StringTable.OMODsZlh1D(10614))));
            // Reads at most 5000 lines with a 5000 ms timeout, following redirects.
            string page = FetchPageUntilMatch(input, Resources.StringTable.OMODsZlh1D(10630), 0x1388, 0x1388, Resources.StringTable.OMODsZlh1D(10692), true);
            // Empty text means the pattern never matched within the line limit, or the request
            // failed before any text arrived.
            if (page == "")
            {
                return -1;
            }
            string str3 = Resources.StringTable.OMODsZlh1D(10708);
            string str4 = Resources.StringTable.OMODsZlh1D(10782);
            // A direct match gives the rank immediately; the link route below is used only when
            // this pattern is absent.
            if (System.Text.RegularExpressions.Regex.IsMatch(page, str3))
            {
                num = int.Parse(System.Text.RegularExpressions.Regex.Match(page, str3).Groups[Resources.StringTable.OMODsZlh1D(10924)].Value);
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(page, str4))
            {
                string uRL = System.Text.RegularExpressions.Regex.Match(page, str4).Groups[Resources.StringTable.OMODsZlh1D(10940)].Value;
                // The linked page is fetched with redirects off, so a status above 300 returns "".
                // That fails the pattern test, and the method returns -1.
                string str6 = FetchPageUntilContains(uRL, Resources.StringTable.OMODsZlh1D(10960), 0x1388, 0x1388, Resources.StringTable.OMODsZlh1D(10986), false);
                string pattern = Resources.StringTable.OMODsZlh1D(11002);
                if (!System.Text.RegularExpressions.Regex.IsMatch(str6, pattern))
                {
                    return -1;
                }
                num = int.Parse(System.Text.RegularExpressions.Regex.Match(str6, pattern).Groups[Resources.StringTable.OMODsZlh1D(11082)].Value);
            }
            else
            {
                return -1;
            }
            return num;
        }

        /// <summary>
        /// Formats the URL-encoded keyword into a URL and passes it as the argument to
        /// Process.Start. The program name comes from the string table. The call does not wait for
        /// the process.
        /// </summary>
        public static void OpenSearchInBrowser(string keyword)
        {
            string str12 = string.Format(Resources.StringTable.OMODsZlh1D(11098), System.Web.HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding(Resources.StringTable.OMODsZlh1D(11314))));
            System.Diagnostics.Process.Start(Resources.StringTable.OMODsZlh1D(11328), str12);
        }

        /// <summary>
        /// Passes start, end, first and second as parameters and parses a long from the first row's
        /// column text. Any failure, including no rows or unparsable text, returns 0, the same
        /// value as a real 0.
        /// </summary>
        public static long GetRecordLongValue(long start, long end, string first, string second)
        {
            long num = 0L;
            System.Data.DataTable table = new System.Data.DataTable();
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(8564));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8790), start));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8812), end));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8830), first));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(8842), second));
            try
            {
                table = DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
                num = long.Parse(table.Rows[0][Resources.StringTable.OMODsZlh1D(8854)].ToString());
            }
            catch (System.Exception)
            {
            }
            return num;
        }

        /// <summary>
        /// Runs one non-query command with first, second and value as parameters. It returns the
        /// int from ExecuteNonQuery, and errors are rethrown.
        /// </summary>
        public static int SaveRecordValue(string first, string second, int value)
        {
            string cmdText = Resources.StringTable.OMODsZlh1D(8870);
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(9146), first));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(9158), second));
            list.Add(new System.Data.SqlClient.SqlParameter(Resources.StringTable.OMODsZlh1D(9170), (object) value));
            try
            {
                return DataAccess.DbAccess.ExecuteNonQuery(cmdText, list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Applies three Replace calls in order. Each one works on the output of the previous one,
        /// so an earlier replacement can create text that a later one changes. Null text throws.
        /// </summary>
        public static string NormalizeSeparators(string text) => 
            (text.Replace(Resources.StringTable.OMODsZlh1D(9186), Resources.StringTable.OMODsZlh1D(9198)).Replace(Resources.StringTable.OMODsZlh1D(9206), Resources.StringTable.OMODsZlh1D(9220)).Replace(Resources.StringTable.OMODsZlh1D(9228), Resources.StringTable.OMODsZlh1D(9240)));

        /// <summary>
        /// Returns a 1-based code: the stored index plus one, from 1 to 15. It returns 0 for null
        /// or an unknown key. Example: the key at table entry 9268 has index 2, so the method
        /// returns 3.
        /// </summary>
        public static int MapNameToCode(string text)
        {
            string key = text;
            if (key != null)
            {
                // Built once on first use and then reused. Any later call, from any thread, gets
                // the same instance.
                if (nameCodes == null)
                {
                    System.Collections.Generic.Dictionary<string, int> dictionary = new System.Collections.Generic.Dictionary<string, int>(15);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9248), 0);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9258), 1);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9268), 2);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9278), 3);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9288), 4);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9298), 5);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9308), 6);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9318), 7);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9328), 8);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9338), 9);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9348), 10);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9358), 11);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9368), 12);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9378), 13);
                    dictionary.Add(Resources.StringTable.OMODsZlh1D(9388), 14);
                    nameCodes = dictionary;
                }
                int index;
                if (nameCodes.TryGetValue(key, out index))
                {
                    return index + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same construction as the code and note searches, with its own query fragments. Database
        /// errors are rethrown.
        /// </summary>
        public static System.Data.DataTable SearchRecordsByLabel(string text)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            builder.Append(Resources.StringTable.OMODsZlh1D(7300) + text.Substring(0, 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7394) + text.Substring(text.Length - 1).Replace("'", "''") + Resources.StringTable.OMODsZlh1D(7420));
            System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> list = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>();
            try
            {
                return DataAccess.DbAccess.FillDataTable(builder.ToString(), list);
            }
            catch (System.Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Sends the source rows in chunks of 101 per request and pairs the regex matches of each
        /// reply, in order, with that chunk's rows. Each pair becomes a row of text and an int
        /// rank. Any exception stops the remaining chunks and returns the rows gathered so far.
        /// </summary>
        public static System.Data.DataTable ScrapeRanksForTable(System.Data.DataTable source)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(Resources.StringTable.OMODsZlh1D(9610));
            // 1.GetType() is typeof(int), so the second column holds ints.
            table.Columns.Add(Resources.StringTable.OMODsZlh1D(9632), 1.GetType());
            string str = Resources.StringTable.OMODsZlh1D(9644);
            string str2 = Resources.StringTable.OMODsZlh1D(9798);
            int num2 = 0x65;
            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder("");
                // Runs Count/101 + 1 passes. Example: 250 rows give passes 0, 1 and 2, covering
                // rows 0-100, 101-201 and 202-249. With 202 rows, pass 2 collects no rows and
                // still sends a request built from an empty list.
                for (int i = 0; i <= (source.Rows.Count / num2); i++)
                {
                    // Clears the builder so each request carries only its own chunk.
                    builder.Remove(0, builder.Length);
                    for (int j = i * num2; (j < source.Rows.Count) && (j < ((i + 1) * num2)); j++)
                    {
                        builder.Append(source.Rows[j][Resources.StringTable.OMODsZlh1D(9840)].ToString() + Resources.StringTable.OMODsZlh1D(9862));
                    }
                    string page = FetchPage(string.Format(str, builder), 0x1388, Resources.StringTable.OMODsZlh1D(9868), true);
                    System.Text.RegularExpressions.MatchCollection matchs2 = System.Text.RegularExpressions.Regex.Matches(page, str2);
                    // The first match pairs with the chunk's first row. A reply with more matches
                    // than rows in the chunk reads later rows, or throws past the end and stops
                    // the loop.
                    int num3 = i * num2;
                    foreach (System.Text.RegularExpressions.Match match in matchs2)
                    {
                        table.Rows.Add(new object[] { source.Rows[num3++][Resources.StringTable.OMODsZlh1D(9882)].ToString(), int.Parse(match.Groups[Resources.StringTable.OMODsZlh1D(9904)].Value) });
                    }
                }
            }
            catch
            {
            }
            return table;
        }

        /// <summary>
        /// Sends all terms in one URL-encoded request and splits the same string on ';'. Each regex
        /// match's named group is an index into those parts. Example: terms "a;b;c" and a match
        /// with index 2 add row "c". An out-of-range index stops the loop through the empty catch.
        /// </summary>
        public static System.Data.DataTable SearchSplitTerms(string terms)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(Resources.StringTable.OMODsZlh1D(9924));
            string str = Resources.StringTable.OMODsZlh1D(9946) + System.Web.HttpUtility.UrlEncode(terms, System.Text.Encoding.GetEncoding(Resources.StringTable.OMODsZlh1D(10094)));
            string str2 = Resources.StringTable.OMODsZlh1D(10110);
            try
            {
                string page = FetchPage(str, 0x1388, Resources.StringTable.OMODsZlh1D(10156), true);
                string[] parts = terms.Split(new char[] { ';' });
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(page, str2);
                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    table.Rows.Add(new object[] { parts[int.Parse(match.Groups[Resources.StringTable.OMODsZlh1D(10170)].Value)] });
                }
            }
            catch
            {
            }
            return table;
        }

        /// <summary>
        /// Chunks the source rows by ChunkSize, as ScrapeRanksForTable does. Here each match's
        /// named group is an offset inside the current chunk, not a position in match order. Only
        /// the chosen rows' column text is copied into the single-column result.
        /// </summary>
        public static System.Data.DataTable ScrapeFieldsForTable(System.Data.DataTable source)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(Resources.StringTable.OMODsZlh1D(10186));
            string str = Resources.StringTable.OMODsZlh1D(10208);
            string str2 = Resources.StringTable.OMODsZlh1D(10362);
            try
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder("");
                for (int i = 0; i <= (source.Rows.Count / ChunkSize); i++)
                {
                    builder.Remove(0, builder.Length);
                    for (int j = i * ChunkSize; (j < source.Rows.Count) && (j < ((i + 1) * ChunkSize)); j++)
                    {
                        builder.Append(source.Rows[j][Resources.StringTable.OMODsZlh1D(10408)].ToString() + Resources.StringTable.OMODsZlh1D(10430));
                    }
                    string page = FetchPage(string.Format(str, builder), 0x1388, Resources.StringTable.OMODsZlh1D(10436), true);
                    System.Text.RegularExpressions.MatchCollection matchs2 = System.Text.RegularExpressions.Regex.Matches(page, str2);
                    foreach (System.Text.RegularExpressions.Match match in matchs2)
                    {
                        // Example: pass i = 1 with offset 5 selects source row 1 * 101 + 5 = 106.
                        table.Rows.Add(new object[] { source.Rows[i * ChunkSize + int.Parse(match.Groups[Resources.StringTable.OMODsZlh1D(10450)].Value)][Resources.StringTable.OMODsZlh1D(10466)].ToString() });
                    }
                }
            }
            catch
            {
            }
            return table;
        }

        /// <summary>
        /// Returns the whole response body, decoded with encodingName, or "" if the request or the
        /// encoding lookup fails. The status test applies only when redirects are off, because then
        /// 3xx replies are returned rather than followed.
        /// </summary>
        public static string FetchPage(string url, int timeout, string encodingName, bool allowRedirect)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                request.AllowAutoRedirect = allowRedirect;
                request.Timeout = timeout;
                request.Method = Resources.StringTable.OMODsZlh1D(9398);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                if (!allowRedirect && ((int)response.StatusCode > 300))
                {
                    request.Abort();
                    response.Close();
                    return "";
                }
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(encodingName));
                builder.Append(reader.ReadToEnd());
                reader.Close();
                request.Abort();
                response.Close();
            }
            catch
            {
            }
            return builder.ToString();
        }

        /// <summary>
        /// Gives milliseconds from the 1970-01-01 epoch, expressed in local time, to value, rounded
        /// half away from zero. Subtraction ignores DateTime.Kind, so value should be a local time.
        /// Example: in a UTC+8 zone the epoch becomes 08:00 local, and 08:00:01.5 gives 1500.
        /// </summary>
        public static long ToUnixMilliseconds(System.DateTime value)
        {
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(0x7b2, 1, 1, 0, 0, 0, 0));
            System.TimeSpan span = value - time;
            return ((long) System.Math.Round(span.TotalMilliseconds, System.MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Reads the body line by line, appending lines without line breaks, and stops once the
        /// text contains marker or maxLines lines have been read. It returns the text only when
        /// marker is present, and "" otherwise. An exception outside the inner read returns
        /// whatever was collected.
        /// </summary>
        public static string FetchPageUntilContains(string url, string marker, int maxLines, int timeout, string encodingName, bool allowRedirect)
        {
            string str;
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                request.AllowAutoRedirect = allowRedirect;
                request.Timeout = timeout;
                request.Method = Resources.StringTable.OMODsZlh1D(9408);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                if (!allowRedirect && ((int)response.StatusCode > 300))
                {
                    request.Abort();
                    response.Close();
                    return "";
                }
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(encodingName));
                int num = 0;
                // Zero or a negative limit becomes 5000 lines.
                if (maxLines <= 0)
                {
                    maxLines = 0x1388;
                }
                while (num < maxLines)
                {
                    num++;
                    try
                    {
                        // At end of stream ReadLine returns null, which appends nothing. The loop
                        // then runs on until the line limit without adding text.
                        builder.Append(reader.ReadLine());
                    }
                    catch
                    {
                        break;
                    }
                    // Checks the joined text, so a marker split across two lines still matches
                    // once the lines are appended together.
                    if (builder.ToString().Contains(marker))
                    {
                        break;
                    }
                }
                reader.Close();
                request.Abort();
                response.Close();
                // A read cut short by the limit or an error counts as not found and gives "".
                if (builder.ToString().Contains(marker))
                {
                    str = builder.ToString();
                }
                else
                {
                    str = "";
                }
            }
            catch (System.Exception)
            {
                str = builder.ToString();
            }
            return str;
        }

        /// <summary>
        /// Same line-by-line read as FetchPageUntilContains, but it stops when the regex pattern
        /// matches the joined text. It returns that text only if the pattern matches after reading,
        /// and "" otherwise.
        /// </summary>
        public static string FetchPageUntilMatch(string url, string pattern, int maxLines, int timeout, string encodingName, bool allowRedirect)
        {
            string str;
            System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                request.AllowAutoRedirect = allowRedirect;
                request.Timeout = timeout;
                request.Method = Resources.StringTable.OMODsZlh1D(9418);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                if (!allowRedirect && ((int)response.StatusCode > 300))
                {
                    request.Abort();
                    response.Close();
                    return "";
                }
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(encodingName));
                int num = 0;
                if (maxLines <= 0)
                {
                    maxLines = 0x1388;
                }
                while (num < maxLines)
                {
                    num++;
                    try
                    {
                        builder.Append(reader.ReadLine());
                    }
                    catch
                    {
                        break;
                    }
                    // Runs the regex on the whole text collected so far after every line, so a
                    // match that needs text from several lines is found as soon as its last line
                    // is read.
                    if (System.Text.RegularExpressions.Regex.IsMatch(builder.ToString(), pattern))
                    {
                        break;
                    }
                }
                reader.Close();
                request.Abort();
                response.Close();
                if (System.Text.RegularExpressions.Regex.IsMatch(builder.ToString(), pattern))
                {
                    str = builder.ToString();
                }
                else
                {
                    str = "";
                }
            }
            catch (System.Exception)
            {
                str = builder.ToString();
            }
            return str;
        }
    }
}
