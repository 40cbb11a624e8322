/*
 * Static helpers shared by the web pages and a desktop host: they push client-side scripts into
 * ASP.NET pages, merge repeated DataGrid cells, convert and split strings, read and write files,
 * fetch text over HTTP, scan a subnet for a host that answers with a known marker, edit the
 * executable's .config file, and DES-encrypt strings. Most methods stand alone. The call chains
 * are these: FindZJName and FindZJIP call FindUrlIP, which probes addresses through GetHttp;
 * ReadTblDataFile and GetBeijingTime fetch through GetHttp; GetFileInfo picks an encoding with
 * GetFileEncodeType; and CheckRegisterInfoByMac1 compares DecodeStr output with GetMachCodeByMac1,
 * which reads GetNetMacAddress. The only shared state is the two static fields that EncodeStr and
 * DecodeStr use as cipher inputs. Many methods swallow exceptions and return a marker instead
 * ("-1", an empty string, an empty DataTable or the local clock), so callers must test for those
 * values.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace PRITAZA.Entity
{
    public class ShareMethods
	{
        /// <summary>
        /// Its first eight characters, read as ASCII, go into the first (key) argument of
        /// CreateEncryptor and CreateDecryptor. A value shorter than eight characters makes
        /// Substring throw, and EncodeStr and DecodeStr then return the exception message.
        /// </summary>
        private static string strIV = "KEY_PLACEHOLDER";
        /// <summary>
        /// Passed as the second (IV) argument of the DES transforms, so it must stay exactly eight
        /// bytes, the DES block size. Changing either field makes strings encoded earlier
        /// undecodable.
        /// </summary>
        private static byte[] strKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Shows msg in a browser alert on the next render of alertPage. Because of the fixed
        /// script key "alertMessage", only the first message registered during a request is
        /// emitted: the page ignores a second block whose key it already holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowMessage(string msg, System.Web.UI.Page alertPage)
		{
			// Escapes double quotes, line feeds (char 10) and carriage returns (char 13) so the
			// text survives inside the double-quoted JavaScript literal below. For example, a
			// message "a", LF, "b" becomes a\nb.
			msg = msg.Replace("\"","\\\"").Replace(((char)10).ToString(),@"\n").Replace(((char)13).ToString(),@"\r");
			alertPage.RegisterClientScriptBlock("alertMessage","<script>alert(\"" + msg+ "\");</script>");
		}
        /// <summary>
        /// Emits a script that closes the browser window when the element that raised the current
        /// event has an id containing none of maximizeBtn, minimizeBtn or closeBtn. The test runs
        /// while the block is parsed, using the global event object. The block registers under the
        /// key btnClose, which RefreshSourcePage also uses, so within one request only whichever of
        /// the two runs first is rendered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void  CloseWindow(Page page) 
		{
			string strScript = "<script language=\"javascript\">var Ob = event.srcElement;if((Ob.id.indexOf('maximizeBtn')<0)&&(Ob.id.indexOf('minimizeBtn')<0)&&(Ob.id.indexOf('closeBtn')<0)){window.close();};</script>";
			page.RegisterClientScriptBlock("btnClose",strScript);
		}
        /// <summary>
        /// Navigates the top-level window to url, so the whole frameset is replaced, not just the
        /// frame holding this page. url is inserted between single quotes unchanged, so it must not
        /// contain a single quote itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RedirectToPage(string url, System.Web.UI.Page page)
		{
			page.RegisterClientScriptBlock("goTopg","<script language=javascript>top.location.href='" +url +"';</script>");
		}
        /// <summary>
        /// Loads url into the frame named topicframe of the top window instead of opening a new
        /// window. The frame must exist in the top document, or the script fails in the browser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenPrintPage(string url, System.Web.UI.Page page)
		{
			page.RegisterClientScriptBlock("openprintpg","<script language='javascript'>top.frames('topicframe').location.href='" + url +"';</script>");
		}

		#region 返厂索赔的各种邮件格式
        /// <summary>
        /// Builds the HTML body of a notification mail. The five arguments are inserted verbatim
        /// between bold and underline tags, so any markup they contain is rendered as HTML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatMailForConfirmScarOwner(string scarNo,string innerCustomer,string happenDate,string modelNo,string description)
		{
			string strReturn;
			strReturn = "Hi,<br> 我们已经给产品 CQMS号:<b>" + scarNo + "</b><br>的相关责任部门发送出了问题整改邮件，<br>由于此产品的客户<u>&nbsp;" +innerCustomer + "&nbsp;</u>于&nbsp;<u>" +happenDate+ "</u>&nbsp;,对产品 model:<b>" + modelNo + "</b> 反馈有如下现象：<br><u>" +description+ "</u><br>请相关责任部门根据产品的不良现象，做好产品的原因分析和整改措施！<br>整改过程中如需要，请随时联系相关部门相关人员，共同处理！";
			return strReturn;
		}
        /// <summary>
        /// Wraps strData in an anchor that points to strUrl. With newForm true the link carries
        /// target=_blank, so it opens in a new browser window or tab. Both values are concatenated
        /// unescaped, and strUrl sits inside single quotes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatStrForLink(string strData, string strUrl,bool newForm)
		{
			string strResult = "";
			if(newForm)
			{
				strResult = "<a href='" + strUrl + "' target =_blank>" + strData +"</a>";
			}
			else
			{
				strResult = "<a href='" + strUrl + "'>" + strData +"</a>";
			}
			return strResult;
		}
		#endregion
        //Description : 使输入框中能够保留网页Scrollbar滚动的位置
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RetainScrollPosition(Page page, string bodyID)
		{
			// Keeps the scroll offset of the element with id bodyID across postbacks. A hidden
			// form field receives scrollTop on every scroll, the next request reads that field,
			// and a startup function writes the offset back. bodyID serves both as an id lookup
			// and as a global script variable name, so the id must be a valid JavaScript
			// identifier.
			StringBuilder strExclusion = new StringBuilder(); 
			StringBuilder strPosition = new StringBuilder();

			// 创建并控制保留Scrollbar滚动位置的脚本
			page.RegisterHiddenField("__REQUESTVALUE", "");

			strExclusion.Append("<script language=\"JavaScript\">");
			strExclusion.Append("function ColoseExclusion(){ ");
			strExclusion.Append("document.forms(0).__REQUESTVALUE.value = document.getElementById(\"" + bodyID + "\").scrollTop ; "); 
			strExclusion.Append("}");
			strExclusion.Append(bodyID + ".onscroll = ColoseExclusion ; ");
			strExclusion.Append("</script>");

			// Registered as a startup script so that it runs after the form and the element exist,
			// which the onscroll assignment needs.
			page.RegisterStartupScript("ColoseScrollExlusion", strExclusion.ToString());

			int scrollTop;
			// On the first request the field is absent, so Request returns null and TryParse
			// fails. Any non-integer value also falls back to 0, the top of the element.
			if (!int.TryParse(page.Request["__REQUESTVALUE"], out scrollTop))
			{
				scrollTop = 0;
			}

			strPosition.Append("<script language=\"JavaScript\">");
			strPosition.Append("function SetPagePosition() { ");
			// Only a parsed integer reaches the script. SetPagePosition is only defined here and
			// restores the offset once it is called.
			strPosition.Append(bodyID + ".scrollTop = " + scrollTop + " ;");
			strPosition.Append("}");
			strPosition.Append("</script>");

			page.RegisterStartupScript("SetScrollPosition" , strPosition.ToString());
		}
		/// <summary>
		/// 按照给定的某个列号作为分组参考依据，合并表格中给定的几个列数据相同行，如果有多行数据的给定的几个列数据相同，则全部进行合并
		/// </summary>
		/// <param name="dgdInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpanDataGrid(DataGrid dgdInfo, int[] indexReferenceCols)
		{
			// Each column in indexReferenceCols is merged on its own values alone. Walking down
			// the rows, a cell equal to the one above it is hidden, and the first cell of that run
			// gets a RowSpan equal to the run length. For values A, A, B, B, B, the first row gets
			// RowSpan 2, the third row gets RowSpan 3, and rows two, four and five are hidden.
			// Rows must already be sorted so that equal values are adjacent.
			for(int j=0;j<indexReferenceCols.Length;j++)
			{
				int i = indexReferenceCols[j];
				int rowSpan = 1;
				int firstIndex = 0;
				for (int row = 1; row < dgdInfo.Items.Count; row++) 
				{ 
					// The comparison uses the cells' Text and is case sensitive. A hidden cell
					// keeps its text, so the run continues past it.
					if (dgdInfo.Items[row].Cells[i].Text == dgdInfo.Items[row - 1].Cells[i].Text ) 
					{ 
						rowSpan++; 
						dgdInfo.Items[row].Cells[i].Visible = false; 
						// RowSpan is rewritten each time the run grows, so after the loop it holds
						// the final count for that run.
						dgdInfo.Items[firstIndex].Cells[i].RowSpan = rowSpan; 
					}
					else
					{
						// A different value starts a new run, anchored at this row.
						rowSpan = 1;
						firstIndex = row;
					}
				}
			}
		}

		/// <summary>
		/// 按照给定的某个列号作为分组参考依据1，合并表格中给定的某个列号列中相应的值相同且参考依据1相同的几行数据，相同的数据合并，然后可重复执行该方法对其他列进行处理                   
		/// </summary>
		/// <param name="dgdInfo"></param>
		/// <param name="indexReferenceKeyCol"></param>
		/// <param name="indexReferenceCols"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpanDataGrid(DataGrid dgdInfo, int indexReferenceKeyCol, int[] indexReferenceCols)
		{
			// Merges runs the same way as the single-array overload, except that a run also breaks
			// when the text in column indexReferenceKeyCol changes. Equal values in different key
			// groups therefore stay separate. For key values K1, K1, K2 and column values X, X, X,
			// rows one and two merge into one cell spanning 2, and row three stays on its own.
			for(int j=0;j<indexReferenceCols.Length;j++)
			{
				int i = indexReferenceCols[j];
				int rowSpan = 1;
				int firstIndex = 0;
				for (int row = 1; row < dgdInfo.Items.Count; row++) 
				{ 
					if (dgdInfo.Items[row].Cells[i].Text == dgdInfo.Items[row - 1].Cells[i].Text &&
						dgdInfo.Items[row].Cells[indexReferenceKeyCol].Text == dgdInfo.Items[row - 1].Cells[indexReferenceKeyCol].Text) 
					{ 
						rowSpan++; 
						dgdInfo.Items[row].Cells[i].Visible = false; 
						dgdInfo.Items[firstIndex].Cells[i].RowSpan = rowSpan; 
					}
					else
					{
						rowSpan = 1;
						firstIndex = row;
					}
				}
			}
		}

		/// <summary>
		/// 符合下面两个参考列相同的给定列中的值相同的多行，相同的值合并
		/// </summary>
		/// <param name="dgdInfo"></param>
		/// <param name="indexReferenceKeyCols"></param>
		/// <param name="indexReferenceCols"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpanDataGrid(DataGrid dgdInfo, int[] indexReferenceKeyCols, int[] indexReferenceCols)
		{
			// Like the previous overload, but the group key comes from several columns. The texts
			// of all indexReferenceKeyCols cells in a row are joined, and adjacent rows extend the
			// run only when their joined strings match and their values in column i are equal. An
			// empty indexReferenceKeyCols gives two empty keys, so the merge then depends only on
			// column i.
			for(int j=0;j<indexReferenceCols.Length;j++)
			{
				int i = indexReferenceCols[j];
				int rowSpan = 1;
				int firstIndex = 0;
				string strLast ,strCur;
				for (int row = 1; row < dgdInfo.Items.Count; row++) 
				{ 
					strLast ="";
					strCur = "";
					foreach(int currentIndexKeyCol in indexReferenceKeyCols)
					{
						strLast += dgdInfo.Items[row-1].Cells[currentIndexKeyCol].Text;
						strCur += dgdInfo.Items[row].Cells[currentIndexKeyCol].Text;
					}

					if (dgdInfo.Items[row].Cells[i].Text == dgdInfo.Items[row - 1].Cells[i].Text &&
						strCur == strLast) 
					{ 
						rowSpan++; 
						dgdInfo.Items[row].Cells[i].Visible = false; 
						dgdInfo.Items[firstIndex].Cells[i].RowSpan = rowSpan; 
					}
					else
					{
						rowSpan = 1;
						firstIndex = row;
					}
				}
			}
		}

		/// <summary>
		/// 按照给定的参考列的值为基准，合并表格中给定的横向列数据相同行
		/// </summary>
		/// <param name="dgdInfo"></param>
		/// <param name="indexReferenceCol"></param>
		/// <param name="indexFromCol"></param>
		/// <param name="indexToCol"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpanDataGrid(DataGrid dgdInfo, int indexReferenceCol, int indexFromCol, int indexToCol)
		{
			// Merges a horizontal band of columns, indexFromCol through indexToCol inclusive,
			// driven by one reference column. Whenever the reference text repeats, every band cell
			// in that row is hidden, and the matching cell in the run's first row gets the run
			// length as RowSpan. The band's own values are not compared, so differing values
			// inside a repeated group are hidden as well.
			int rowSpan = 1;
			int firstIndex = 0;
			for (int row = 1; row < dgdInfo.Items.Count; row++) 
			{ 
				if (dgdInfo.Items[row].Cells[indexReferenceCol].Text == dgdInfo.Items[row - 1].Cells[indexReferenceCol].Text ) 
				{ 
					rowSpan++;
					for(int i=indexFromCol;i<=indexToCol;i++)
					{
						dgdInfo.Items[row].Cells[i].Visible = false; 
						dgdInfo.Items[firstIndex].Cells[i].RowSpan = rowSpan; 
					}
				}
				else
				{
					rowSpan = 1;
					firstIndex = row;
				}
			}
		}
        /// <summary>
        /// Converts full-width characters to their ordinary forms. Code 12288 becomes a space (32),
        /// and each code from 65281 to 65374 is lowered by 65248, landing on 33 to 126; for
        /// example, 65313 becomes 65, the letter A. Every other character is copied unchanged, and
        /// a null input throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDBC(string input)
		{
			char[] c = input.ToCharArray();
			for (int i = 0; i < c.Length; i++)
			{
				if (c[i] == 12288)
				{
					c[i] = (char)32; 
					continue;
				} 
				if (c[i]>65280&& c[i]<65375) c[i] = (char)(c[i] - 65248); 
			}
			return new string(c);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertPY(string strSrc)
		{
			// 本函数为预留缓冲函数，未来用于转换汉字到其他脚本功能
			string strResult = strSrc;
			
			return strResult;
		}
        /// <summary>
        /// Builds a code string from each character's bytes in the machine's default encoding, so
        /// the result depends on that code page. A character that encodes to one byte is copied as
        /// is. A character of two or more bytes is reduced to its first two bytes, n = first*256 +
        /// second, and looked up in the ascending interval table below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPYSZM(string strSrc)
		{
			StringBuilder strResult = new StringBuilder("");
			char chrPY;
			string strSpell;
			for(int i=0; i < strSrc.Length; i++)
			{
				strSpell = strSrc.Substring(i,1);
				byte[] b = System.Text.Encoding.Default.GetBytes(strSpell);
				string flag2=""; 
				if(b.Length>1)
				{          
					int n1 = (short)(b[0]);
					int n2 = (short)(b[1]);
					int n = (n1 << 8) + n2;
					// Entry k and entry k+1 (55290 for the last) bound interval k, and a match
					// appends the letter 'A'+k followed by "-". For n = 45300, entry 1 (45253) is
					// not above n and entry 2 (45761) is, so the output gains "B-". Where two
					// adjacent entries are equal, the interval is empty and that letter is never
					// produced.
					int[] ZoneValue = new int[]{45217,45253,45761,46318,46826,47010,47297,47614,48119,48119,49062,49324,49896,50371,50614,50622,50906,51387,51446,52218,52698,52698,52698,52980,53689,54481 };
                    for(int k=0;k<26;k++)
                    {
                        int ss;
                        if(k==int.Parse("25"))
                        {
                            ss = 55290;
                        }
                        else
                        {
                            ss =ZoneValue[k+1]; 
                        }
						if (ZoneValue[k] <= n )
						{
							if( n < ss ) 
							{ 
								strResult.Append(System.Text.Encoding.Default.GetString(new byte[]{(byte)('A' + k)}));
								flag2 = "1";
								break; 
							}
						} 
					} 
					// A two-byte character outside every interval is dropped entirely, with no
					// letter and no separator.
					if (flag2 == "")
					{
						continue;
					}
					strResult.Append("-");
				}
				else
				{
					strResult.Append(strSpell);
				}
			}
			return strResult.ToString();
		}


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RefreshSourcePage(Page page)
		{
			// Sends the browser one step back in its history. The script registers under the same
			// key as CloseWindow, so only the first of the two registered in a request is emitted.
			string strScript = "<script language=\"javascript\">history.go(-1);</script>";
			page.RegisterClientScriptBlock("btnClose",strScript);
		}

		#region 文件操作实用方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveFile(string fileName, string fileInfo, bool append)
		{
			// Writes fileInfo in the machine's default code page. With append true the text is
			// added to an existing file; with false the file's contents are replaced. Either way a
			// missing file is created.
			StreamWriter StrWriter = new StreamWriter(fileName,append,System.Text.Encoding.Default);
			StrWriter.Write(fileInfo);
			StrWriter.Close();
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveTblDataFile(string strXML,string path, string fileName)
		{
			FileStream fs;
			try
			{
				// File.Create overwrites an existing file of the same name. A failure to create
				// the file propagates to the caller, while a failure during writing returns false
				// instead.
				fs = File.Create(path + @"\" +fileName);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			// The XML text is stored in the default code page, so readers of the file must decode
			// it with the same code page.
			byte[] ByteTemp =  System.Text.Encoding.Default.GetBytes(strXML);
			try
			{
				fs.Write(ByteTemp,0,ByteTemp.Length);
				fs.Flush();
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				fs.Close();
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable ReadTblDataFile(string strDataUrl)
		{
			// The argument is a URL, not a file path: the XML is downloaded with an HTTP GET and
			// decoded as UTF-8. GetHttp's "-1" failure marker becomes an empty DataTable.
			string strData = ShareMethods.GetHttp(strDataUrl, "GET", "utf-8");

			if (strData == "-1") // 此时调用访问页面异常
			{
				return new DataTable();
			}
			else
			{
				StringReader stream = new StringReader(strData);
				DataSet ds = new DataSet();
				ds.ReadXml(stream);
				// Only the first table parsed from the XML is returned. XML that produces no table
				// makes this index throw to the caller.
				return ds.Tables[0];
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileInfo(string fileName)
		{
			string strret = "";
			try
			{
				// The file is opened twice, once to sniff its byte-order mark and once to read it.
				// Any failure, including a missing file, yields an empty string instead of an
				// exception.
				Encoding e = GetFileEncodeType(fileName) ;
				FileStream aFile = new FileStream(fileName, FileMode.Open);
				StreamReader aStreamReader = new StreamReader(aFile, e);
				strret = aStreamReader.ReadToEnd();
				aFile.Close();
			}
			catch(Exception)
			{
				 
			}
			return strret;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Encoding GetFileEncodeType(string fileName)
		{
			// Picks the encoding from the first two bytes: EF BB selects UTF-8, FE FF big-endian
			// UTF-16, FF FE little-endian UTF-16, and anything else the default code page. An
			// empty file, or a one-byte file whose byte is 0xEF or higher, makes the indexing
			// below throw.
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
			byte[] ss = r.ReadBytes(2);  
			fs.Close();
			if(ss[0] >= 0xEF) 
			{
				if(ss[0]==0xEF&&ss[1]==0xBB)
				{
					return System.Text.Encoding.UTF8;
				}
				else if(ss[0]==0xFE&&ss[1]==0xFF)
				{
					return System.Text.Encoding.BigEndianUnicode; 
				}
				else if(ss[0]==0xFF&&ss[1]==0xFE) 
				{
					return System.Text.Encoding.Unicode;
				}
				else
				{
					return System.Text.Encoding.Default;
				}
			}
			else
			{
				return System.Text.Encoding.Default;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Data.DataTable GetDataTableFromXMLFile(string fileName, string dtName)
		{
			// Reads the whole file as UTF-8, whatever the file declares, and parses it into a
			// DataSet. Returns the table named dtName, or null when the XML yields no table of
			// that name.
			FileStream fs = new FileStream(fileName,System.IO.FileMode.Open);
			System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.UTF8);
			string strTmp = sr.ReadToEnd();
			System.IO.StringReader strmdata = new System.IO.StringReader(strTmp);
			fs.Close();
			System.Data.DataSet ds = new System.Data.DataSet();
			ds.ReadXml(strmdata);
			return ds.Tables[dtName];
		}
		#endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindZJName(string flagZJUrl, string strZJFlag)
		{
			// First tries the host named in the zjIPSegment setting and accepts it only when the
			// response equals strZJFlag exactly. Otherwise it scans from the address in
			// pkzjIPSegment through FindUrlIP, whose test is looser: the trimmed response only has
			// to start with the flag. FindUrlIP's "-1" no-match result is passed through, and
			// pkzjIPSegment must hold four dot-separated integers.
			string strIpSegment = System.Configuration.ConfigurationSettings.AppSettings["zjIPSegment"].Trim();
			if(ShareMethods.GetHttp("http://" + strIpSegment + flagZJUrl, "GET", "utf-8")==strZJFlag)
			{
				return strIpSegment;
			}
			else
			{
				string strPKIpSegment = System.Configuration.ConfigurationSettings.AppSettings["pkzjIPSegment"].Trim();
				string[] arrPKSegments = strPKIpSegment.Split('.');
				string strFindResult = FindUrlIP(Convert.ToInt32(arrPKSegments[0]), Convert.ToInt32(arrPKSegments[1]), Convert.ToInt32(arrPKSegments[2]), Convert.ToInt32(arrPKSegments[3]),flagZJUrl,strZJFlag);
				if(strFindResult != "-1")
				{
					return strFindResult;
				}
				else
					return "-1";
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindUrlIP(int ipSegment1, int ipSegment2, int ipSegment3, int ipSegment4, string flagPageUrl, string strFlag)
		{
			// Out-of-range octets are set to a fixed default: the first becomes 10 when outside 10
			// through 255, and the others become 1 when outside 1 through 255.
			ipSegment1 = (255 >= ipSegment1 && ipSegment1 >= 10)?ipSegment1:10;
			ipSegment2 = (255 >= ipSegment2 && ipSegment2 >= 1)?ipSegment2:1;
			ipSegment3 = (255 >= ipSegment3 && ipSegment3 >= 1)?ipSegment3:1;
			ipSegment4 = (255 >= ipSegment4 && ipSegment4 >= 1)?ipSegment4:1;

			//只在起始地址所在的网段内查找
			for(int i=ipSegment1; i <= ipSegment1; i++)
			{
				for(int j = ipSegment2; j <= ipSegment2; j++)
				{
					for(int k = ipSegment3; k <= ipSegment3; k++)
					{
						// The three outer loops each run exactly once, so only the last octet
						// varies, from its start value up to 255. Starting at 250 probes 250
						// through 255, six addresses. Each probe waits up to 1000 ms, so a full
						// scan starting at 1 can take about 255 seconds.
						for(int l=ipSegment4; l < 256; l++)
						{
							string strSegment = i + "." + j + "." + k + "." + l;
							string strResult = ShareMethods.GetHttp("http://" + strSegment + flagPageUrl, "GET", "utf-8",1000);
							// A host matches when its trimmed response begins with strFlag. An
							// unreachable host yields "-1", which matches only when strFlag is a
							// prefix of "-1". An empty strFlag matches the first address probed.
							if(strResult.Trim().IndexOf(strFlag) == 0)
							{
								return strSegment;
							}
						}
					}
				}
			}
			return "-1";
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindZJIP(string flagZJUrl, string strZJFlag)
		{
			// Goes straight to the subnet scan and skips the direct host that FindZJName tries
			// first. The setting must hold four dot-separated integers, or the conversion or
			// indexing throws.
			string strPKIpSegment = System.Configuration.ConfigurationSettings.AppSettings["pkzjIPSegment"].Trim();
			string[] arrPKSegments =strPKIpSegment.Split('.');
			return FindUrlIP(Convert.ToInt32(arrPKSegments[0]), Convert.ToInt32(arrPKSegments[1]), Convert.ToInt32(arrPKSegments[2]), Convert.ToInt32(arrPKSegments[3]),flagZJUrl,strZJFlag);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttp(string Url, string PostType, string codes)
		{
			// Any exception (DNS failure, timeout, HTTP error status, or an unknown encoding name
			// in codes) becomes the string "-1". A server body that is literally "-1" therefore
			// cannot be told apart from a failure.
			string result = "";
			try
			{
				if(PostType == "POST"){
					// For POST the URL is split on '?': the part before the first '?' is the
					// endpoint, and the text after the last '?' becomes the form body, encoded in
					// the default code page. A URL without '?' is posted to itself with the whole
					// URL as the body.
					string[] tempStr = Url.Split('?');
                    string urlParams = tempStr[tempStr.Length - 1];
					byte[] postBytes = System.Text.Encoding.Default.GetBytes(urlParams);
					

					System.Net.HttpWebRequest Req = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(tempStr[0]);
                    // Timeout is in milliseconds, so each call waits at most 10 seconds for the
                    // response.
                    Req.Timeout = 10000;
					Req.Method="POST";
					Req.ContentType="application/x-www-form-urlencoded";
					Req.ContentLength=postBytes.Length;
					
					System.IO.Stream PostData=Req.GetRequestStream();
					PostData.Write(postBytes,0,postBytes.Length);
					PostData.Close();

					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)Req.GetResponse();
					StreamReader SR=new System.IO.StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));
					result=SR.ReadToEnd();
					
					SR.Close();
					HttpWResp.Close();
					SR=null;
					HttpWResp=null;				
				}
				else{
					// GET sends the full URL, query included, and the response text is decoded
					// with the encoding named by codes.
					System.Net.HttpWebRequest Req = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(Url);
					Req.ContentType="application/x-www-form-urlencoded";

                    Req.Timeout = 10000;
					Req.Method="GET";
					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)Req.GetResponse();
					StreamReader SR=new StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));

					string  retStr = SR.ReadToEnd();
					result = retStr;
					
					HttpWResp.Close();
					HttpWResp = null;
				}
			}
			catch(Exception) 
			{
				result = "-1";
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttp(string Url, string PostType, string codes, int timeOutLimit)
		{
			// Same as the three-argument overload, except that timeOutLimit, in milliseconds,
			// replaces the fixed 10-second timeout. FindUrlIP uses this to keep each probe to one
			// second.
			string result = "";
			try
			{
				if(PostType == "POST"){
					string[] tempStr = Url.Split('?');
					string paramsStr = tempStr[tempStr.Length-1];
					byte[] postBytes = System.Text.Encoding.Default.GetBytes(paramsStr);
					

					System.Net.HttpWebRequest Req = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(tempStr[0]);
					Req.Timeout = timeOutLimit; 
					Req.Method="POST";
					Req.ContentType="application/x-www-form-urlencoded";
					Req.ContentLength=postBytes.Length;
					
					
					System.IO.Stream PostData=Req.GetRequestStream();
					PostData.Write(postBytes,0,postBytes.Length);
					PostData.Close();

				
					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)Req.GetResponse();
					StreamReader SR=new System.IO.StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));
					
					result=SR.ReadToEnd();
					
					SR.Close();
					HttpWResp.Close();
					SR=null;
					HttpWResp=null;				
				}
				else{
					System.Net.HttpWebRequest Req = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(Url);
					Req.ContentType="application/x-www-form-urlencoded";

					Req.Timeout = timeOutLimit; 
					Req.Method="GET";
					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)Req.GetResponse();
					StreamReader SR=new StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));

					string  retStr = SR.ReadToEnd();
					result = retStr;
					
					HttpWResp.Close();
					HttpWResp = null;
				}
			}
			catch(Exception) 
			{
				result = "-1";
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttp(string Url, string PostType, string codes, int timeOutLimit, string ptnFlag)
		{
			// Returns only the first response line that matches the regular expression ptnFlag,
			// not the whole body. Reading stops at that line. If the body ends first, ReadLine
			// yields null, Regex.IsMatch throws on it, and the result becomes "-1".
			string result = "";
			try
			{
				if (PostType == "POST")
				{
					string[] tempStr = Url.Split('?');
					string paramsStr = tempStr[tempStr.Length - 1];
					byte[] postBytes = System.Text.Encoding.Default.GetBytes(paramsStr);
					

					System.Net.HttpWebRequest httpWebReq = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(tempStr[0]);
					httpWebReq.Timeout = timeOutLimit; 
					httpWebReq.Method="POST";
					httpWebReq.ContentType="application/x-www-form-urlencoded";
					httpWebReq.ContentLength=postBytes.Length;
					
					
					System.IO.Stream PostData=httpWebReq.GetRequestStream();
					PostData.Write(postBytes,0,postBytes.Length);
					PostData.Close();

					
					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)httpWebReq.GetResponse();
					StreamReader SR=new System.IO.StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));
					while(true)
					{
					   result=(SR.ReadLine());
					   if(System.Text.RegularExpressions.Regex.IsMatch(result,ptnFlag))
					   {
					   	  break;
					   }
					}
					SR.Close();
					HttpWResp.Close();
					SR=null;
					HttpWResp=null;				
				}
				else
				{
					System.Net.HttpWebRequest httpWebReq = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(Url);
					httpWebReq.ContentType="application/x-www-form-urlencoded";

					httpWebReq.Timeout = timeOutLimit; 
					httpWebReq.Method="GET";
					System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)httpWebReq.GetResponse();
					StreamReader SR=new StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(codes));

					while(true)
					{
						result=SR.ReadLine();
						if(System.Text.RegularExpressions.Regex.IsMatch(result,ptnFlag))
						{
							break;
						}
					}
					
					HttpWResp.Close();
					HttpWResp = null;
				}
			}
			catch(Exception) 
			{
				result = "-1";
			}
			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttp(string url, int timeOutLimit, string strCode, bool allowAutoRdrct)
		{
			// Unlike the other GetHttp overloads, this one returns an empty string on failure
			// instead of "-1", and it always uses GET.
			StringBuilder strReturn=new StringBuilder("");
			try
			{
				System.Net.HttpWebRequest httpWebReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

				httpWebReq.AllowAutoRedirect = allowAutoRdrct;
				httpWebReq.Timeout = timeOutLimit; 
				httpWebReq.Method="GET";
				System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)httpWebReq.GetResponse();

				// With automatic redirects off, a redirect response arrives here instead of being
				// followed, and any status above 300 returns an empty string. Error statuses such
				// as 404 already throw in GetResponse and land in the catch, which also gives an
				// empty string.
				if(!allowAutoRdrct && ((int)HttpWResp.StatusCode) > 300) //不允许自动跳转而得到响应是跳转时
				{
					httpWebReq.Abort();
					HttpWResp.Close();
					return "";
				}

				StreamReader SR=new StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(strCode));
				strReturn.Append(SR.ReadToEnd());
				SR.Close();
				httpWebReq.Abort();
				HttpWResp.Close();
			}
			catch
			{
			}
			return strReturn.ToString();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttpTillLastKeyWordLine(string url, string lastKeyWord, int maxRowsCount, int timeOutLimit, string strCode, bool allowAutoRdrct)
		{
			// Reads the response line by line, joining the lines without separators, until the
			// joined text contains lastKeyWord or maxRowsCount lines have been read. A count of
			// zero or less becomes 5000. The text is returned only if it contains the keyword;
			// otherwise the result is an empty string.
			StringBuilder strReturn=new StringBuilder("");
			try
			{
				System.Net.HttpWebRequest httpWebReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

				httpWebReq.AllowAutoRedirect = allowAutoRdrct;
				httpWebReq.Timeout = timeOutLimit; 
				httpWebReq.Method="GET";
				System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)httpWebReq.GetResponse();
				
				if(!allowAutoRdrct && ((int)HttpWResp.StatusCode) > 300) //不允许自动跳转而得到响应是跳转时
				{
					httpWebReq.Abort();
					HttpWResp.Close();
					return "";
				}
				
				StreamReader SR=new StreamReader(HttpWResp.GetResponseStream(),Encoding.GetEncoding(strCode));
				int count=0;

                if (!(maxRowsCount > 0)) 
                {
                    maxRowsCount = 5000;
                }

                while (count < maxRowsCount) 
                {
                    count++;
                    try
                    {
                        // After the end of the stream ReadLine returns null, and appending null
                        // adds nothing, so the loop keeps counting up to the limit instead of
                        // breaking here. The catch ends reading only on a stream error.
                        strReturn.Append(SR.ReadLine());
                    }
                    catch 
                    {
                        break;
                    }
                    
                    // Because line breaks are dropped, a keyword can match across two lines: lines
                    // "ab" and "cd" contain "bc" after the second read.
                    if (strReturn.ToString().Contains(lastKeyWord))
                    {
                        break;
                    }
                }
				SR.Close();
				httpWebReq.Abort();
				HttpWResp.Close();

                if (strReturn.ToString().Contains(lastKeyWord)) 
                {
                    return strReturn.ToString();
                }
                else 
                {
                    return "";
                }
			}
			catch(Exception)
			{
                // An exception outside the read loop returns whatever has been collected, which is
                // empty if nothing was read yet. This path skips the keyword check.
                return strReturn.ToString();
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHttpTillRgxPtnLine(string url, string rgxPtn, int maxRowsCount, int timeOutLimit, string strCode, bool allowAutoRdrct)
		{
			// Gathers lines the same way as GetHttpTillLastKeyWordLine, but the stop-and-accept
			// test is the regular expression rgxPtn, applied to all text gathered so far without
			// line breaks. A pattern anchored with ^ therefore refers to the start of the first
			// line.
			StringBuilder strReturn=new StringBuilder("");
			try
			{
				System.Net.HttpWebRequest httpWebReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

				httpWebReq.AllowAutoRedirect = allowAutoRdrct;
				httpWebReq.Timeout = timeOutLimit; 
				httpWebReq.Method="GET";
				System.Net.HttpWebResponse HttpWResp=(System.Net.HttpWebResponse)httpWebReq.GetResponse();
				
                if (!allowAutoRdrct && ((int)HttpWResp.StatusCode) > 300) //不允许自动跳转而得到响应是跳转时
				{
					httpWebReq.Abort();
					HttpWResp.Close();
					return "";
				}
				
				StreamReader SR = new StreamReader(HttpWResp.GetResponseStream(), Encoding.GetEncoding(strCode));
				int count=0;

                if (!(maxRowsCount > 0))
                {
                    maxRowsCount = 5000;
                }

                while (count < maxRowsCount) 
                {
                    count++;
                    try 
                    {
                        strReturn.Append(SR.ReadLine());
                    }
                    catch 
                    {
                        break;
                    }
                    if (Regex.IsMatch(strReturn.ToString(), rgxPtn)) 
                    {
						break;
					}
				}
				SR.Close();
				httpWebReq.Abort();
				HttpWResp.Close();
                if (Regex.IsMatch(strReturn.ToString(), rgxPtn))
                {
                    return strReturn.ToString();
                }
                else 
                {
                    return "";
                }
			}
			catch(Exception)
			{
                return strReturn.ToString();
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Data.DataTable SplitStrByStr(string strSrc, string strSplit)
		{
			// Splits strSrc at every occurrence of strSplit, one row per piece. pos is the piece's
			// index, value is its text, and len is the offset in strSrc just past the piece's end.
			// For "a,bb,c" split on ",", the rows (pos, len, value) are (0,1,"a"), (1,4,"bb") and
			// (2,6,"c").
			System.Data.DataTable result = new DataTable();
			result.Columns.Add("pos", 1.GetType());
			result.Columns.Add("len",1.GetType());
			result.Columns.Add("value");

			if(strSrc.IndexOf(strSplit)  < 0 )
			{
				DataRow tmpRow = result.NewRow();
				tmpRow["pos"] = 0;
				// When strSplit does not occur, the single row has len -1 instead of the string
				// length, so -1 marks the case where no separator was found.
				tmpRow["len"] = -1;
				tmpRow["value"] = strSrc;
				result.Rows.Add(tmpRow);

				return result;
			}

			int j = 0;
			int RowID=0;

			System.Text.StringBuilder newStrSrc =new System.Text.StringBuilder(strSrc);
            while (!(newStrSrc.ToString().IndexOf(strSplit) < 0))
			{
				DataRow row = result.NewRow();
				row["pos"] = RowID++;
                row["value"] = newStrSrc.ToString().Substring(0, newStrSrc.ToString().IndexOf(strSplit));
                row["len"] = j + row["value"].ToString().Length;
				result.Rows.Add(row);
				// j tracks where the next piece starts in the original string: after each row it
				// grows by the piece length plus the separator length, so "a," moves j from 0 to
				// 2.
				j = j + row["value"].ToString().Length + strSplit.Length;
				
				newStrSrc.Remove(0, (row["value"].ToString()+strSplit).Length);
			}

			DataRow rowLast = result.NewRow();
			rowLast["pos"] = RowID;
			rowLast["value"] = newStrSrc.ToString();
			// The last piece, which is empty when strSrc ends with the separator, ends at the full
			// length of strSrc.
			rowLast["len"] = strSrc.Length;
			result.Rows.Add(rowLast);

			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAppConfigValue(string AppKey, string AppValue)
        {
            // Edits the .config file beside the running executable (Application.ExecutablePath
            // plus ".config"), so it needs a Windows Forms host and write access to that folder. A
            // file without appSettings makes xNode null, and the calls below then throw.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(System.Windows.Forms.Application.ExecutablePath + ".config");

            XmlNode xNode;

            xNode = xDoc.SelectSingleNode("//appSettings");

            // The key is placed inside single quotes in the XPath. The leading // makes the search
            // cover the whole document, not only appSettings, so the first add element with this
            // key anywhere is updated. When none exists, a new add element is appended under
            // appSettings.
            XmlElement element = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");

            if (element != null) element.SetAttribute("value", AppValue);
            else
            {
                XmlElement dslAddElement = xDoc.CreateElement("add");
                dslAddElement.SetAttribute("key", AppKey);
                dslAddElement.SetAttribute("value", AppValue);
                xNode.AppendChild(dslAddElement);
            }      

            // Saving rewrites the whole file on disk. Settings that the running application has
            // already loaded are not refreshed here.
            xDoc.Save(System.Windows.Forms.Application.ExecutablePath + ".config");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAppConfig(string p_strKey, string p_strValue)
        {
            try
            {
                string strFilePath = "";
                XmlDocument xDoc = new XmlDocument();
                strFilePath = System.Windows.Forms.Application.ExecutablePath + ".config";
                xDoc.Load(strFilePath);

                // Updates only keys that already exist as direct children of appSettings,
                // including every duplicate. A missing key leaves the content unchanged, although
                // the file is still saved. Errors, including a missing appSettings section, reach
                // the caller.
                XmlNodeList nodes = xDoc.SelectSingleNode("//appSettings").ChildNodes;
                XmlElement xElem1;

                foreach (XmlNode node in nodes)
                {
                    xElem1 = node as XmlElement;
                    if (xElem1 != null && xElem1.GetAttribute("key") == p_strKey)
                    {
                        xElem1.SetAttribute("value", p_strValue);
                    }
                }
                xDoc.Save(strFilePath);
            }
            catch (NullReferenceException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppConfigValue(string appKey)
        {

            // Reads one appSettings value straight from the .config file on disk, so it sees edits
            // made by SetAppConfigValue at once. A missing file, section or key yields an empty
            // string, which looks the same as a key whose value is empty.
            XmlDocument xDoc = new XmlDocument();

            try
            {
                xDoc.Load(System.Windows.Forms.Application.ExecutablePath + ".config");

                XmlNode xNode;
                XmlElement xElem1;
                xNode = xDoc.SelectSingleNode("//appSettings");

                xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + appKey + "']");


                if (xElem1 != null)
                {
                    return xElem1.GetAttribute("value");
                }
                else
                {
                    return "";
                }

            }
            catch (Exception)
            {
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stream GetMapFromWeb(string url) 
        {
            try 
            {
                // Returns the raw response stream. The caller owns it and must close it, which
                // also releases the response. Failures are rethrown as a plain Exception whose
                // message is the original exception's full text.
                WebRequest wReq = WebRequest.Create(url);
                WebResponse wResp = wReq.GetResponse();
                Stream sResp = wResp.GetResponseStream();
                return sResp;
            }
            catch (Exception e) 
            {
                throw new Exception(e.ToString());
            }
        }
        #region 字符串加密，解密

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncodeStr(string data)
        {
            try
            {
                // Encrypts UTF-8 text with DES in the provider's default mode and padding, then
                // returns Base64 text. The bytes from strIV fill the key argument and strKey fills
                // the IV argument. On any error the exception message is returned instead of
                // ciphertext.
                byte[] bytIV = System.Text.Encoding.ASCII.GetBytes(ShareMethods.strIV.Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(data);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(bytIV, strKey), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecodeStr(string data)
        {
            try
            {
                // Reverses EncodeStr with the same key and IV: Base64 decode, DES decrypt, then
                // UTF-8 decode. Input that is not valid Base64, or that was encrypted with other
                // values, yields the exception message as the result, so the returned string alone
                // does not show whether decryption worked.
                byte[] bytIV = System.Text.Encoding.ASCII.GetBytes(ShareMethods.strIV.Substring(0, 8));
                byte[] inputByteArray = new byte[data.Length];
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(data);
                MemoryStream ms = new MemoryStream();CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(bytIV, strKey), CryptoStreamMode.Write);cs.Write(inputByteArray, 0, inputByteArray.Length);cs.FlushFinalBlock();
                Encoding encoding = Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }
        }
        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.DateTime GetBeijingTime()
        {

            string sURL;

            sURL = "http://www.beijing-time.org/time.asp";
            // The pattern captures six numeric groups (year, month, day, hh, mm and ss), each
            // followed by a fixed delimiter character. They are reassembled below as
            // "year-month-day hh:mm:ss" for Convert.ToDateTime.
            string regexString = @"(?<year>\d+)\u5e74(?<month>\d+)\u6708(?<day>\d+)\u65e5(?<hh>\d+)\u65f6(?<mm>\d+)\u5206(?<ss>\d+)\u79d2";

            try
            {
                // The fetch uses a one-second timeout, decodes as gb2312 and does not follow
                // redirects. On failure it returns an empty string, the regex finds nothing, and
                // Convert.ToDateTime throws on "-- ::", so the catch returns the local clock
                // instead.
                string strResult = GetHttp(sURL, 1000, "gb2312", false);

                return Convert.ToDateTime(System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["year"].Value + "-" +
                            System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["month"].Value + "-" +
                            System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["day"].Value + " " +
                            System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["hh"].Value + ":" +
                            System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["mm"].Value + ":" +
                            System.Text.RegularExpressions.Regex.Match(strResult, regexString).Groups["ss"].Value);
            }
            catch
            {
                return DateTime.Now;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterInfoToRegTbl() 
        {
        }
        //功能：读取机器的注册码
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNetMacAddress()
        {
            // Queries WMI for network adapter configurations. When several have IPEnabled true,
            // the last one enumerated wins; with none, the result is an empty string.
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");//MAC地址
            System.Management.ManagementObjectCollection moc = mc.GetInstances();
            string str = "";
            foreach (System.Management.ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    str = mo["MacAddress"].ToString();
                }
            }
            return str;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMachCodeByMac1()
        {
            // Separators are stripped and the hex pairs reordered: with pairs P0 to P5, the code
            // is "machCode" + P2 P3 "-" P0 P1 P5 P4. The replacements run in order, so earlier
            // results can be replaced again: a 6 becomes 8 and then Q, and a 9 becomes 2 and then
            // Y. Since the hex is lowercase, the only letter rule that fires is C, which turns the
            // prefix into "machZode". An address shorter than twelve hex digits makes Substring
            // throw.
            string strTmp = GetNetMacAddress().ToLower().Replace(":", "").Replace("-", "");
            string str = string.Format("machCode{0}{1}-{2}{3}{4}{5}",
                strTmp.Substring(4, 2),
                strTmp.Substring(6, 2),
                strTmp.Substring(0, 2),
                strTmp.Substring(2, 2),
                strTmp.Substring(10, 2),
                strTmp.Substring(8, 2));
            str = str.Replace("F", "5").Replace("6", "8").Replace("B", "4").Replace("C", "Z")
                .Replace("9", "2").Replace("E", "X").Replace("2", "Y").Replace("A", "1").Replace("8", "Q").Replace("D", "8");
            return str;
        }

        // 功能：对比当前注册信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckRegisterInfoByMac1(string regInfo)
        {
            // Registration succeeds when the decrypted regInfo equals this machine's code, and a
            // blank value fails at once. A decryption error returns an exception message, which
            // does not equal a code beginning with "machZode".
            if (regInfo.Trim() == "")
            {
                return false;
            }

            return DecodeStr(regInfo) == GetMachCodeByMac1();
        }

        //C#将时间转换成Unix标准时间(毫秒)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ConvertUnixTime(DateTime toCvtTime)
        {
            // The epoch is converted from UTC into the local zone, so subtracting it from a local
            // toCvtTime gives milliseconds since the UTC epoch. The difference is rounded to the
            // nearest millisecond with halves away from zero, so 1500.5 ms gives 1501. toCvtTime
            // is used as is, whatever its Kind.
            DateTime dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0)); 
            TimeSpan toNow = toCvtTime - dt1970; 
            long toLong = (long)Math.Round(toNow.TotalMilliseconds, MidpointRounding.AwayFromZero);  
            // 时间戳不能以小数表示 返回long型  
            return toLong;
        }        
        #region 功能：将带特殊字符串的字符串转成正则表达式里面的非特殊字符串
        /// <summary>
        /// Escapes regular-expression metacharacters so that str1 can be matched literally. The
        /// backslash is doubled first: if that step ran later, it would also double the backslashes
        /// added by the other replacements. For example, "a.b*" becomes "a\.b\*".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertRgxSpcialWord(string str1)
        {
            // 正则表达式里面的特殊字符
            str1 = str1.Replace(@"\", @"\\");
            str1 = str1.Replace(@"*", @"\*");
            str1 = str1.Replace(@"+", @"\+");
            str1 = str1.Replace(@"?", @"\?");
            str1 = str1.Replace(@"|", @"\|");
            str1 = str1.Replace(@"{", @"\{"); 
            str1 = str1.Replace(@"[", @"\[");
            str1 = str1.Replace(@"(", @"\(");
            str1 = str1.Replace(@")", @"\)");
            str1 = str1.Replace(@"^", @"\^"); 
            str1 = str1.Replace(@"$", @"\$");
            str1 = str1.Replace(@".", @"\."); 
            str1 = str1.Replace(@"#", @"\#");
            return str1;
        }
        #endregion
    }
}
