/*
 * Collects reviewer records for lists of product links and exports them from a Windows form. The
 * three input modes are pasted links, links scraped from one page, or a keyword search. Each mode
 * ends with a link list in the hidden txtKwForItems box, which CatchRaters reads on a background
 * thread, adding each new reviewer to the dataRater table and the grid. CatchNicks then fills a
 * per-row value wherever it is still empty, and CatchStatuses fills the online column; both can
 * also be started from their own buttons. The breakWhile flag is shared by the UI and the one
 * worker thread: it is false while a run is active and is set to true to stop or when a run ends.
 * A registration file decides whether the nickname step is limited and sets the date that the
 * Start button checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using PRITAZA.Entity;
using RemoteStatus;
using App.Ranking;
using Resources;

namespace TBRaterByr
{
    public class Form1 : Form
    {
        /// <summary>
        /// Set only in Form1_Load when CheckReg accepts the stored registration text; while false,
        /// CatchNicks stops after tryCount rows.
        /// </summary>
        public Boolean registered = false;//用来判断是否已注册

        /// <summary>
        /// Starts as load time plus one day and is replaced by the date decoded in CheckReg;
        /// IsNotExpired compares it with the time from ShareMethods.GetBeijingTime.
        /// </summary>
        internal DateTime ExpiryDate;//停止日期，其间使用此软件

        /// <summary>
        /// Used both as part of the registration file path read in Form1_Load and as the argument
        /// to the Register dialog, so both refer to the same name.
        /// </summary>
        string regUrl = StringTable.OMODsZlh1D(0);

        string fileFullName = "";//保存文件的路径名
        /// <summary>
        /// HTML shown in the banner when LoadBanner gets an empty page back.
        /// </summary>
        string youerOidForReg = StringTable.OMODsZlh1D(30);//广告栏加载失败时显示的内容


        /// <summary>
        /// Replaced for each link in CatchRaters, so after a run it holds the last link processed;
        /// btnSave_Click takes its status code for the default file name.
        /// </summary>
        RemoteStatusRecord itemRater;

        /// <summary>
        /// Holds every collected reviewer row; the grid is filled row by row alongside it, and
        /// CatchNicks and btnSave_Click read it back through Select lookups.
        /// </summary>
        DataTable dataRater;

        /// <summary>
        /// Set by StartByKeyword from the sort choice and placed into each search URL by
        /// CatchByKeyword.
        /// </summary>
        string regexFeedUrl = "";//搜索结果的排序参数
        string regexNick = "";//抓取商品链接的正则表达式

        /// <summary>
        /// With tryCount 3 an unregistered run handles three rows: stopCount goes 0, 1, 2, then the
        /// fourth row sees 3 &gt;= 3 and CatchNicks stops with a message.
        /// </summary>
        int tryCount = 3;//未注册时可抓取的次数

        /// <summary>
        /// Reset to 0 only by btnTBSearch_Click, so a later Start click reuses the spent count and
        /// stops at once when unregistered.
        /// </summary>
        int stopCount = 0;//已抓取的次数

        string itemsLinkHtml = StringTable.OMODsZlh1D(1844);//广告栏的网址

        /// <summary>
        /// True means idle or stop requested; every worker loop polls it between steps, and each
        /// worker sets it back to true when it finishes.
        /// </summary>
        bool breakWhile = true;

        /// <summary>
        /// The only worker reference kept, so btnStop_Click can wait on the most recent run.
        /// </summary>
        Thread catchThread;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvRaters;
        private System.Windows.Forms.TextBox txtItemLinks;
        private System.Windows.Forms.Button btnTBSearch;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox cmbSaveType;
        private System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.CheckBox ckbAutoDyn;
        private System.Windows.Forms.Button btnCatchStatus;
        private System.Windows.Forms.Label lblTip2;
        private System.Windows.Forms.TextBox txtKeyHpPc;
        private System.Windows.Forms.Label lblTip1;
        private System.Windows.Forms.CheckBox rdoSearchKw4Items;
        private System.Windows.Forms.CheckBox rdoLItems;
        private System.Windows.Forms.TextBox txtKwForItems;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.CheckBox rdoHItems;
        private System.Windows.Forms.TextBox txtSearchKwForItems;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.CheckBox ckbOption;
        private System.Windows.Forms.Label lblExpiryTitle;
        private System.Windows.Forms.Label lblExpiry;
        private System.Windows.Forms.WebBrowser webAd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLink;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRaterNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRaterTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBuyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnline;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKey;


        //构造
        public Form1()
        {
            InitializeComponent();
        }

        //关闭时
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Only a Yes answer lets the window close; any other answer cancels the close.
            if (System.Windows.Forms.MessageBox.Show(this, StringTable.OMODsZlh1D(1952), StringTable.OMODsZlh1D(1970), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        //判断注册是否成功
        internal bool CheckReg(string regStr)
        {
            // An empty or blank registration text fails before any decoding.
            if (regStr.Trim() == "")
            {
                return false;
            }

            try
            {
                // Any decode, match or date-parse failure in this block is caught below and
                // reported as not registered.
                string regCodeStr = ShareMethods.DecodeStr(regStr);
                // ExpiryDate and the label are updated before the machine code is compared, so a
                // text for another machine still changes the shown expiry while returning false.
                ExpiryDate = DateTime.Parse(Regex.Match(regCodeStr, Register.DQX4a4IklV).Groups[StringTable.OMODsZlh1D(1984)].Value);

                lblExpiry.Text = ExpiryDate.ToString(StringTable.OMODsZlh1D(2012));

                // Registration holds only when the machine-code group in the decoded text equals
                // the code computed for this computer.
                return (Regex.Match(regCodeStr, Register.DQX4a4IklV).Groups[StringTable.OMODsZlh1D(2036)].Value == ShareMethods.GetMachCodeByMac1());
            }
            catch
            {
                return false;
            }
        }

        //窗体加载
        private void Form1_Load(object sender, EventArgs e)
        {
            // The banner is fetched first, so a slow banner page (up to the 5000 timeout) delays
            // the rest of loading.
            LoadBanner();

            // Default for unregistered use: one day from now, which CheckReg overwrites when the
            // text decodes.
            ExpiryDate = DateTime.Now.AddDays(1d);

            string regStr = ShareMethods.GetFileInfo(Application.StartupPath + StringTable.OMODsZlh1D(2054) + regUrl);

            if (CheckReg(regStr))
            {
                registered = true;
            }

            if (registered)
            {
                btnRegister.Visible = false;
                // Trims the window title at a marker string once registration is confirmed.
                this.Text = this.Text.Substring(0, this.Text.IndexOf(StringTable.OMODsZlh1D(2060)));
            }

            cmbSaveType.SelectedIndex = 0;

            // Column order matters: the third column is DateTime and the fifth and sixth are int,
            // matching the parsed values CatchRaters stores.
            dataRater = new DataTable();
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2074));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2102));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2120), typeof(DateTime));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2142));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2162), typeof(int));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2186), typeof(int));
            dataRater.Columns.Add(StringTable.OMODsZlh1D(2204));

            cmbSort.SelectedIndex = 0;
        }

        //加载广告栏
        private void LoadBanner()
        {
            // Fetches the banner page with a 5000 timeout; an empty result falls back to the fixed
            // HTML.
            string html = RankRecord.FetchPage(itemsLinkHtml, 5000, StringTable.OMODsZlh1D(2234), true);

            if (html == "")
            {
                html = youerOidForReg;
            }

            webAd.DocumentText = html;
        }

        //查库按钮
        private void btnTBSearch_Click(object sender, EventArgs e)
        {
            // The three checkboxes act like radio buttons but can all be cleared, so this guard
            // covers the case where none is chosen.
            if (!rdoSearchKw4Items.Checked && !rdoLItems.Checked && !rdoHItems.Checked)
            {
                System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(2248));
                return;
            }

            // Starting a new search restores the unregistered row allowance used by CatchNicks.
            stopCount = 0;

            fileFullName = Application.StartupPath + StringTable.OMODsZlh1D(2276) + DateTime.Now.ToString(StringTable.OMODsZlh1D(2282)) + StringTable.OMODsZlh1D(2314);

            if (rdoSearchKw4Items.Checked)
            {
                StartByItemLinks();
            }
            else if (rdoLItems.Checked)
            {
                StartByPageLink();
            }
            else if (rdoHItems.Checked)
            {
                StartByKeyword();
            }
        }

        //按商品链接开始采集
        private void StartByItemLinks()
        {
            // Copies the pasted links into the hidden box that CatchRaters splits, so all three
            // modes feed the same input.
            txtKwForItems.Text = txtItemLinks.Text.Trim();

            if (txtKwForItems.Text == "")
            {
                return;
            }

            // Cleared before the thread starts, because CatchRaters returns at once if breakWhile
            // is still true.
            breakWhile = false;

            dataRater.Clear();
            dgvRaters.Rows.Clear();

            // Background thread, so a run still going does not keep the process alive after the
            // form closes.
            catchThread = new Thread(CatchRaters);
            catchThread.IsBackground = true;
            catchThread.Start();
        }

        //按页面链接开始采集
        private void StartByPageLink()
        {
            // Writes the trimmed text back to the box, so the worker later reads the same value
            // that was checked here.
            txtKeyHpPc.Text = txtKeyHpPc.Text.Trim();

            if (txtKeyHpPc.Text == "")
            {
                return;
            }

            breakWhile = false;

            dataRater.Clear();
            dgvRaters.Rows.Clear();

            catchThread = new Thread(CatchByPageLink);
            catchThread.IsBackground = true;
            catchThread.Start();
        }

        //按关键词开始采集
        private void StartByKeyword()
        {
            txtSearchKwForItems.Text = txtSearchKwForItems.Text.Trim();

            if (txtSearchKwForItems.Text == "")
            {
                return;
            }

            breakWhile = false;

            dataRater.Clear();
            dgvRaters.Rows.Clear();

            // Default sort parameter; index 1 of cmbSort swaps in the other one.
            regexFeedUrl = StringTable.OMODsZlh1D(2326);

            if (cmbSort.SelectedIndex == 1)
            {
                regexFeedUrl = StringTable.OMODsZlh1D(2346);
            }

            // The keyword results are searched with the same item-link pattern that
            // CatchByPageLink uses.
            regexNick = RemoteStatusRecord.ResourceTextThree;

            catchThread = new Thread(CatchByKeyword);
            catchThread.IsBackground = true;
            catchThread.Start();
        }

        //停止按钮
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Workers see the flag at their next check, so a fetch already in progress still
            // finishes first.
            breakWhile = true;

            // 采集线程可能还在等网页返回，等它结束后再恢复按钮，免得新的采集和它同时运行
            Thread worker = catchThread;
            if (worker != null && worker.IsAlive)
            {
                // Joining on a helper thread keeps the UI thread free, so a worker blocked in
                // Invoke can still finish; the buttons are restored only afterwards.
                Thread th = new Thread(() => { worker.Join(); powerRaterBtnStatus(); });
                th.IsBackground = true;
                th.Start();
                return;
            }

            // No live worker, so the buttons can be reset at once.
            powerRaterBtnStatus();
        }

        #region 多线程

        private delegate void SetIdleStateHandler();

        //查库按钮状态刷新
        private void powerRaterBtnStatus()
        {

            // Called from both the UI thread and workers; off the UI thread it re-enters itself
            // through a blocking Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetIdleStateHandler(this.powerRaterBtnStatus));
            }
            else
            {
                // Idle layout: search, Start, Save and status are enabled and Stop is disabled.
                btnTBSearch.Enabled = true;//查库按钮

                btnStop.Enabled = false;

                btnStart.Enabled = true;
                btnSave.Enabled = true;
                btnCatchStatus.Enabled = true;

            }
        }

        private delegate void SetBusyStateHandler();

        //查库按钮状态刷新
        private void triotoCatchBtnStatus()
        {

            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the buttons have changed, which is why callers
                // check breakWhile again afterwards.
                this.Invoke(new SetBusyStateHandler(this.triotoCatchBtnStatus));
            }
            else
            {
                btnTBSearch.Enabled = false;//查库按钮

                btnStop.Enabled = true;
                btnStart.Enabled = false;
                btnSave.Enabled = false;
                btnCatchStatus.Enabled = false;

            }
        }


        private delegate void AddResultRowHandler(DataGridView dgv1, object[] objs);

        //表格增加行
        private void AddResultRow(DataGridView dgv, object[] objs)
        {
            if (this.InvokeRequired)
            {
                // Invoke waits until the row is added, so rows appear in the same order as rowNum.
                AddResultRowHandler d = new AddResultRowHandler(AddResultRow);

                this.Invoke(d, new object[] { dgv, objs });
            }
            else
            {
                // Eight values fill nine columns: the fifth value, passed as an empty string,
                // starts the buyer column empty, and a literal empty string fills the online
                // column before the key column.
                dgv.Rows.Add(objs[0], objs[1], objs[2], objs[3], objs[4], objs[5], objs[6], "", objs[7]);
            }
        }

        #endregion

        #region 查询商品卖家

        //开始采集商品评价者
        private void CatchRaters()
        {

            // Also reached at the end of CatchByPageLink and CatchByKeyword, so a stop pressed
            // during link collection skips this step.
            if (breakWhile)
            {
                return;
            }


            triotoCatchBtnStatus();

            // Row numbering runs across all links in one run, not per link.
            int rowNum = 0;

            // Reads the hidden box that the start methods or SetKeywordText filled before this
            // runs.
            string[] itemLinkArray = Regex.Split(txtKwForItems.Text, StringTable.OMODsZlh1D(2360));

            foreach (string itemLink in itemLinkArray)
            {
                // Early returns here and below skip the button reset; btnStop_Click does that
                // after the thread ends.
                if (breakWhile)
                {
                    return;
                }

                if (itemLink.Trim() == "") continue;

                itemRater = new RemoteStatusRecord(itemLink);

                // A status code of -1 makes the link be skipped without any fetch.
                if (itemRater.GetStatusCode() == -1L)
                {
                    continue;
                }

                // Pages up to 100 of review listings per link; the first page with no matching
                // record ends the link early.
                for (int i = 1; i <= 100; i++)
                {
                    // The URL takes the parsed size, status code, an optional flag added when
                    // ckbAutoDyn is ticked, the page number and a fixed suffix.
                    string raterListUrl = string.Format(RankRecord.RankRegexPattern,
                        itemRater.GetParsedSize(),
                        itemRater.GetStatusCode(),
                        ckbAutoDyn.Checked ? StringTable.OMODsZlh1D(2368) : "",
                        i,
                        StringTable.OMODsZlh1D(2374));

                    string s = RankRecord.FetchPage(raterListUrl, 5000, StringTable.OMODsZlh1D(2402), true);


                    // A page with no record match, including an empty result from a failed fetch,
                    // is treated as past the last page.
                    if (!Regex.IsMatch(s, RankRecord.RecordSqlFilter))
                    {
                        break;
                    }

                    MatchCollection matches = Regex.Matches(s, RankRecord.RecordSqlFilter);

                    foreach (Match match in matches)
                    {
                        //如果为空，继续查下一个

                        if (match.Value == "" || match.Groups[StringTable.OMODsZlh1D(2418)].Value == "") continue;

                        if (match.Groups[StringTable.OMODsZlh1D(2430)].Value.Contains(StringTable.OMODsZlh1D(2464))) continue;

                        //防止重复

                        if ((dataRater.Select(StringTable.OMODsZlh1D(2472) + match.Groups[StringTable.OMODsZlh1D(2504)].Value.Replace("'", "''") + StringTable.OMODsZlh1D(2538)).Length > 0)) continue;


                        // Any parse failure, such as a non-numeric count or bad date, drops just
                        // that record through the empty catch.
                        try
                        {
                            Int32 ratersc = Int32.Parse(match.Groups[StringTable.OMODsZlh1D(2544)].Value);

                            string unick = RankRecord.NormalizeSeparators(match.Groups[StringTable.OMODsZlh1D(2556)].Value);

                            DateTime raterTime = DateTime.Parse(match.Groups[StringTable.OMODsZlh1D(2572)].Value);

                            Int32 die = Int32.Parse(match.Groups[StringTable.OMODsZlh1D(2592)].Value);

                            // The table row is added before the grid row, so CatchNicks can find
                            // it by the grid's key value.
                            DataRow nTable = dataRater.NewRow();
                            nTable[StringTable.OMODsZlh1D(2608)] = match.Groups[StringTable.OMODsZlh1D(2636)].Value;
                            nTable[StringTable.OMODsZlh1D(2670)] = unick;
                            nTable[StringTable.OMODsZlh1D(2688)] = raterTime;
                            nTable[StringTable.OMODsZlh1D(2710)] = ratersc;
                            nTable[StringTable.OMODsZlh1D(2734)] = die;
                            nTable[StringTable.OMODsZlh1D(2752)] = match.Groups[StringTable.OMODsZlh1D(2782)].Value;
                            dataRater.Rows.Add(nTable);

                            AddResultRow(dgvRaters, new object[] {
                                ++rowNum,//编号
                               match.Groups[StringTable.OMODsZlh1D(2802)].Value,
                                unick,      //昵称
                               raterTime.ToString(StringTable.OMODsZlh1D(2836)),//评价时间
                               "",
                               ratersc,     //信用
                                die,//分值
                                match.Groups[StringTable.OMODsZlh1D(2872)].Value//去重字符串
                            });

                            if (breakWhile)
                            {
                                return;
                            }
                        }
                        catch
                        {
                        }
                    }//foreach


                    if (breakWhile)
                    {
                        return;
                    }

                }//循环     
            }//foreach (string itemLink in itemLinkArray)


            // Runs the nickname pass on this same thread while breakWhile is still false;
            // CatchNicks ends by setting the flag and restoring the buttons.
            CatchNicks();
            breakWhile = true;
            powerRaterBtnStatus();
        }

        private delegate void SetKeywordTextHandler(string toCatchItemLinks);

        //设置要抓取的商品链接

        private void SetKeywordText(string toCatchItemLinks)
        {

            // Called from the worker threads; the text is set on the UI thread, and Invoke returns
            // only after the box is updated.
            if (this.InvokeRequired)
            {
                SetKeywordTextHandler d = new SetKeywordTextHandler(this.SetKeywordText);

                this.Invoke(d, new object[] { toCatchItemLinks });
            }
            else
            {
                txtKwForItems.Text = toCatchItemLinks;

            }
        }

        //从页面链接中抓取商品链接

        private void CatchByPageLink()
        {
            // Runs the whole page-link mode: fetch one page, collect unique links, then call
            // CatchRaters on this thread.
            triotoCatchBtnStatus();

            try
            {
                string s = RemoteStatusRecord.FetchPage(txtKeyHpPc.Text, 5000, StringTable.OMODsZlh1D(2892), true);

                // The fetched HTML is rewritten with a fixed replacement before the link pattern
                // runs on it.
                s = s.Replace(StringTable.OMODsZlh1D(2908), StringTable.OMODsZlh1D(2922));

                MatchCollection matches = Regex.Matches(s, RemoteStatusRecord.ResourceTextThree);
                string itemLinks = "";
                foreach (Match match in matches)
                {
                    if (breakWhile)
                    {
                        return;
                    }
                    // Duplicate check: a link already present with its separator after it is not
                    // appended again.
                    if (itemLinks.Contains(match.Value + StringTable.OMODsZlh1D(2928))) continue;
                    itemLinks = itemLinks + match.Value + StringTable.OMODsZlh1D(2936);
                }

                // Trims the trailing separator characters left by the last append before handing
                // the list on.
                SetKeywordText(itemLinks.TrimEnd(StringTable.OMODsZlh1D(2944).ToCharArray()));
            }
            catch (Exception ex)
            {
                // A failed fetch or parse shows the exception, marks the run idle and restores the
                // buttons without collecting reviewers.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                breakWhile = true;
                powerRaterBtnStatus();
                return;
            }//得到itemURL

            CatchRaters();
        }

        //按关键词搜索商品

        private void CatchByKeyword()
        {
            triotoCatchBtnStatus();

            try
            {
                string itemLinks = "";

                // Reads up to 100 result pages; the offset grows by 96 per page, so page 2 starts
                // at 96 and page 3 at 192.
                for (int i = 0; i < 100; i++)
                {
                    // The keyword is URL-encoded with a specific code page before being placed
                    // into the search URL with the sort parameter and offset.
                    string url = string.Format(RemoteStatusRecord.ResourceTextTwo, System.Web.HttpUtility.UrlEncode(txtSearchKwForItems.Text, Encoding.GetEncoding(StringTable.OMODsZlh1D(3160))), regexFeedUrl, i * 96);//URL替换要抓取的关键字

                    string s = RemoteStatusRecord.FetchPage(url, 5000, StringTable.OMODsZlh1D(3174), true);


                    // The first page without any item link ends the search.
                    if (!Regex.IsMatch(s, regexNick))
                    {
                        break;
                    }

                    MatchCollection matches = Regex.Matches(s, regexNick);

                    foreach (Match match in matches)
                    {
                        // A stop here returns before CatchRaters, leaving the collected links
                        // unused.
                        if (breakWhile)
                        {
                            return;
                        }
                        if (itemLinks.Contains(match.Value + StringTable.OMODsZlh1D(3190))) continue;
                        itemLinks = itemLinks + match.Value + StringTable.OMODsZlh1D(3198);
                    }
                }

                SetKeywordText(itemLinks.TrimEnd(StringTable.OMODsZlh1D(3206).ToCharArray()));

                // CatchRaters runs once, after every result page has been read, on the whole list
                // of links. It ends with CatchNicks, which sets breakWhile to true, so it cannot
                // run between pages.
                CatchRaters();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                breakWhile = true;
                powerRaterBtnStatus();
                return;
            }//得到itemURL

            // Normal end of the keyword mode; the flag and buttons are set again after CatchRaters
            // has already done so.
            breakWhile = true;
            powerRaterBtnStatus();


        }

        #endregion

        #region btn

        //是否过期的判断

        private bool IsNotExpired()
        {
            try
            {
                // Any failure getting the server time counts as expired, so Start is refused while
                // that time cannot be read.
                DateTime serverTime = ShareMethods.GetBeijingTime();

                return serverTime <= ExpiryDate;

            }
            catch
            {
                return false;
            }

        }

        //开始按钮
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Refuses to run once the server time passes ExpiryDate.
            if (!IsNotExpired())
            {
                System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(3214));
                return;
            }

            // The nickname pass needs rows produced by an earlier search.
            if (dgvRaters.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(3242));
                return;
            }

            // Runs only the nickname pass; rows already filled are skipped, so this continues an
            // earlier run.
            breakWhile = false;


            catchThread = new Thread(CatchNicks);

            catchThread.IsBackground = true;

            catchThread.Start();

        }

        //更新dgv表格的昵称
        private delegate void SetRowNickHandler(DataGridViewRow dgvr, String unick);


        /// <summary>
        /// Marshals to the UI thread and writes the value into the row's nickname cell.
        /// </summary>
        private void SetRowNick(DataGridViewRow dgvr, String unick)
        {
            if (this.InvokeRequired)
            {
                SetRowNickHandler d = new SetRowNickHandler(SetRowNick);

                this.Invoke(d, new object[] { dgvr, unick });
            }
            else
            {
                dgvr.Cells[StringTable.OMODsZlh1D(3254)].Value = unick;
            }
        }

        //抓取昵称
        private void CatchNicks()
        {
            // The flag is checked before and after the blocking button update, so a stop pressed
            // during the update ends the pass.
            if (breakWhile)
            {
                return;
            }

            triotoCatchBtnStatus();


            if (breakWhile)
            {
                return;
            }


            foreach (DataGridViewRow dgvr in dgvRaters.Rows)
            {

                // The counter is increased before the already-filled check, so skipped rows also
                // use up the unregistered allowance.
                if (!registered)
                {
                    if (stopCount++ >= tryCount)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(StringTable.OMODsZlh1D(3272), tryCount));

                        break;
                    }
                }

                // Rows that already have a value are skipped, which lets repeated runs resume.
                if ((String)dgvr.Cells[StringTable.OMODsZlh1D(3346)].Value != "")  //如果已抓取，则直接跳过此循环
                {
                    continue;
                }

                // Finds the table row whose key equals the grid row's key, with single quotes
                // doubled for the filter.
                DataRow dr = dataRater.Select(StringTable.OMODsZlh1D(3364) + Convert.ToString(dgvr.Cells[StringTable.OMODsZlh1D(3396)].Value).Replace("'", "''") + StringTable.OMODsZlh1D(3422))[0];

                // Rows whose cell matches the pattern get their value from a fetched page; other
                // rows copy it from another column of the same table row.
                if (Regex.IsMatch((String)dgvr.Cells[StringTable.OMODsZlh1D(3428)].Value, StringTable.OMODsZlh1D(3454)))
                {
                    // Fetches a rewritten form of the cell's address; the value taken is one regex
                    // group, which is empty when the page does not match.
                    string gethtml = RankRecord.FetchPage(((String)dgvr.Cells[StringTable.OMODsZlh1D(3472)].Value).Replace(StringTable.OMODsZlh1D(3498), StringTable.OMODsZlh1D(3520)), 5000, StringTable.OMODsZlh1D(3540), true);
                    dr[StringTable.OMODsZlh1D(3556)] = Regex.Match(gethtml, StringTable.OMODsZlh1D(3576)).Groups[StringTable.OMODsZlh1D(3638)].Value;
                    SetRowNick(dgvr, dr[StringTable.OMODsZlh1D(3658)].ToString());
                }
                else
                {
                    dr[StringTable.OMODsZlh1D(3678)] = dr[StringTable.OMODsZlh1D(3698)].ToString();
                    SetRowNick(dgvr, dr[StringTable.OMODsZlh1D(3726)].ToString());

                }

                if (breakWhile)
                {
                    break;
                }
            }

            // Marks the run finished for every exit from the loop, including the unregistered
            // limit.
            breakWhile = true;

            powerRaterBtnStatus();
        }

        //更新dgv表格的旺旺状态
        private delegate void SetRowStatusHandler(DataGridViewRow dgvr, String olstatus);


        private void SetRowStatus(DataGridViewRow dgvr, String olstatus)
        {
            // Worker-called; all cell writes and colours happen on the UI thread.
            if (this.InvokeRequired)
            {
                SetRowStatusHandler d = new SetRowStatusHandler(SetRowStatus);

                this.Invoke(d, new object[] { dgvr, olstatus });
            }
            else
            {
                dgvr.Cells[StringTable.OMODsZlh1D(3746)].Value = olstatus;

                // One status value gets dark red on yellow, the other light grey, and any other
                // value only a white background.
                if (olstatus == StringTable.OMODsZlh1D(3766))
                {
                    dgvr.Cells[StringTable.OMODsZlh1D(3772)].Style.ForeColor = Color.DarkRed;
                    dgvr.Cells[StringTable.OMODsZlh1D(3792)].Style.BackColor = Color.Yellow;
                }
                else if (olstatus == StringTable.OMODsZlh1D(3812))
                {
                    dgvr.Cells[StringTable.OMODsZlh1D(3818)].Style.ForeColor = Color.Black;
                    dgvr.Cells[StringTable.OMODsZlh1D(3838)].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvr.Cells[StringTable.OMODsZlh1D(3858)].Style.BackColor = Color.White;
                }

            }
        }

        //抓取旺旺状态

        private void CatchStatuses()
        {
            if (breakWhile)
            {
                return;
            }

            triotoCatchBtnStatus();

            if (breakWhile)
            {
                return;
            }


            // Each row gets a status from a lookup of its nickname; rows without a nickname get an
            // empty status and are not looked up.
            foreach (DataGridViewRow dgvr in dgvRaters.Rows)
            {

                if ((String)dgvr.Cells[StringTable.OMODsZlh1D(3878)].Value == "") //昵称为空
                {
                    SetRowStatus(dgvr, "");

                }
                else
                {
                    // A lookup returning exactly one row yields the first status; zero or several
                    // rows yield the second.
                    if (RankRecord.SearchSplitTerms((String)dgvr.Cells[StringTable.OMODsZlh1D(3896)].Value).Rows.Count == 1)
                    {
                        SetRowStatus(dgvr, StringTable.OMODsZlh1D(3914));
                    }
                    else
                    {
                        SetRowStatus(dgvr, StringTable.OMODsZlh1D(3920));
                    }

                    // The stop check runs only after rows that had a nickname.
                    if (breakWhile)
                    {
                        break;
                    }
                }
            }

            breakWhile = true;

            powerRaterBtnStatus();
        }

        #region 保存数据

        private void btnSave_Click(object sender, EventArgs e) //保存按钮
        {
            // An empty grid means nothing to save, so the dialog is not shown.
            if (dgvRaters.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(3926));
                return;
            }


            // The default name combines the last item's status code, the chosen save type and the
            // current time.
            string saveName = string.Format(StringTable.OMODsZlh1D(3946), itemRater.GetStatusCode(), (string)cmbSaveType.SelectedItem, DateTime.Now.ToString(StringTable.OMODsZlh1D(3988)));

            saveFile.FileName = saveName;
            if (saveFile.ShowDialog() == DialogResult.OK)
            {

                StringBuilder stringBuilder = new StringBuilder(""); //注意：当需要使用StringBuilder时，必须先实例化！ 

                foreach (DataRow dr in dataRater.Rows)
                {
                    //如果没有昵称就略过
                    if (dr[StringTable.OMODsZlh1D(4008)] == System.DBNull.Value || (String)dr[StringTable.OMODsZlh1D(4028)] == "") continue;

                    //如果选择了保存方式
                    if (cmbSaveType.SelectedIndex != 0)
                    {
                        if (((string)cmbSaveType.SelectedItem).Contains(StringTable.OMODsZlh1D(4048)))
                        {
                            if (dr[StringTable.OMODsZlh1D(4054)].ToString().Contains(StringTable.OMODsZlh1D(4072)))
                            {
                                // The threshold is the number found in the chosen entry's text; a
                                // row whose own number is lower is skipped, so a threshold of 3
                                // drops a row showing 2.
                                int keyword = Convert.ToInt32(Regex.Match(((string)cmbSaveType.SelectedItem), StringTable.OMODsZlh1D(4078)).Value);
                                int creditRating = Convert.ToInt32(Regex.Match(dr[StringTable.OMODsZlh1D(4088)].ToString(), StringTable.OMODsZlh1D(4106)).Value);

                                if (creditRating < keyword) continue;

                            }
                        }
                        else if (((string)cmbSaveType.SelectedItem).Contains(StringTable.OMODsZlh1D(4116)))
                        {
                            // This save type first excludes rows carrying one marker, then applies
                            // the same threshold rule as above.
                            if (dr[StringTable.OMODsZlh1D(4122)].ToString().Contains(StringTable.OMODsZlh1D(4140))) continue;

                            if (dr[StringTable.OMODsZlh1D(4146)].ToString().Contains(StringTable.OMODsZlh1D(4164)))
                            {
                                int keyword = Convert.ToInt32(Regex.Match(((string)cmbSaveType.SelectedItem), StringTable.OMODsZlh1D(4170)).Value);
                                int creditRating = Convert.ToInt32(Regex.Match(dr[StringTable.OMODsZlh1D(4180)].ToString(), StringTable.OMODsZlh1D(4198)).Value);

                                if (creditRating < keyword) continue;

                            }
                        }
                        else if (((string)cmbSaveType.SelectedItem).Contains(StringTable.OMODsZlh1D(4208)))
                        {
                            // This save type excludes rows carrying either of two markers before
                            // the threshold rule.
                            if (dr[StringTable.OMODsZlh1D(4214)].ToString().Contains(StringTable.OMODsZlh1D(4232))
                                || dr[StringTable.OMODsZlh1D(4238)].ToString().Contains(StringTable.OMODsZlh1D(4256))
                                ) continue;

                            if (dr[StringTable.OMODsZlh1D(4262)].ToString().Contains(StringTable.OMODsZlh1D(4280)))
                            {
                                int keyword = Convert.ToInt32(Regex.Match(((string)cmbSaveType.SelectedItem), StringTable.OMODsZlh1D(4286)).Value);
                                int creditRating = Convert.ToInt32(Regex.Match(dr[StringTable.OMODsZlh1D(4296)].ToString(), StringTable.OMODsZlh1D(4314)).Value);

                                if (creditRating < keyword) continue;

                            }
                        }
                    }

                    // Only one column is written, one value per line.
                    stringBuilder.Append((string)dr[StringTable.OMODsZlh1D(4324)] + Environment.NewLine);
                }
                // Filters can remove every row, in which case no file is written.
                if (stringBuilder.Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(4344));
                    return;
                }

                try
                {

                    // Write errors are shown to the user instead of ending the form.
                    ShareMethods.SaveFile(saveFile.FileName, stringBuilder.ToString(), false);

                    System.Windows.Forms.MessageBox.Show(StringTable.OMODsZlh1D(4360));
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }
        }

        #endregion

        //抓取旺旺按钮
        private void btnCatchStatus_Click(object sender, EventArgs e)
        {
            // Starts the status pass on the current grid rows without a row-count check.
            breakWhile = false;

            catchThread = new Thread(CatchStatuses);

            catchThread.IsBackground = true;

            catchThread.Start();
        }

        //双击列表的昵称，在浏览器中打开

        private void dgvRaters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on header cells carry index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Only the nickname column opens a browser search for that cell's value.
            if (dgvRaters.Columns[e.ColumnIndex].Name == StringTable.OMODsZlh1D(4378))
            {
                RankRecord.OpenSearchInBrowser((String)dgvRaters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

        }

        //复选框之间的联动
        private void rdoSearchKw4Items_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other boxes fires their handlers, but those act only when checked, so
            // the changes do not loop.
            if (rdoSearchKw4Items.Checked)
            {
                rdoLItems.Checked = false;
                rdoHItems.Checked = false;
            }
        }

        private void rdoLItems_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoLItems.Checked)
            {
                rdoSearchKw4Items.Checked = false;
                rdoHItems.Checked = false;
            }
        }

        private void rdoHItems_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoHItems.Checked)
            {
                rdoLItems.Checked = false;
                rdoSearchKw4Items.Checked = false;
            }
        }

        //输入商品链接的时候自动变成选中的状态       

        private void txtItemLinks_TextChanged(object sender, EventArgs e)
        {
            // Typing in a mode's input box selects that mode, so btnTBSearch_Click dispatches to
            // it.
            rdoSearchKw4Items.Checked = true;
        }

        //输入关键词链接的时候

        private void txtKeyHpPc_TextChanged(object sender, EventArgs e)
        {
            rdoLItems.Checked = true;
        }

        //输入搜索关键词的时候

        private void txtSearchKwForItems_TextChanged(object sender, EventArgs e)
        {
            rdoHItems.Checked = true;
        }


        #endregion

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The dialog gets this form as prtForm and the same registration name used at load.
            Register reg = new Register(regUrl);
            reg.prtForm = this;

            reg.ShowDialog();
        }

        /// <summary>
        /// Disposes designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the grid column order here is the order AddResultRow relies on, and
        /// the Stop button starts disabled to match the idle state.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvRaters = new System.Windows.Forms.DataGridView();
            this.txtItemLinks = new System.Windows.Forms.TextBox();
            this.btnTBSearch = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.cmbSaveType = new System.Windows.Forms.ComboBox();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.btnStart = new System.Windows.Forms.Button();
            this.ckbAutoDyn = new System.Windows.Forms.CheckBox();
            this.btnCatchStatus = new System.Windows.Forms.Button();
            this.lblTip2 = new System.Windows.Forms.Label();
            this.txtKeyHpPc = new System.Windows.Forms.TextBox();
            this.lblTip1 = new System.Windows.Forms.Label();
            this.rdoSearchKw4Items = new System.Windows.Forms.CheckBox();
            this.rdoLItems = new System.Windows.Forms.CheckBox();
            this.txtKwForItems = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.rdoHItems = new System.Windows.Forms.CheckBox();
            this.txtSearchKwForItems = new System.Windows.Forms.TextBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.ckbOption = new System.Windows.Forms.CheckBox();
            this.lblExpiryTitle = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.webAd = new System.Windows.Forms.WebBrowser();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRaterNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRaterTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOnline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRaters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvRaters
            // 
            this.dgvRaters.AllowUserToAddRows = false;
            this.dgvRaters.AllowUserToDeleteRows = false;
            this.dgvRaters.AllowUserToResizeColumns = false;
            this.dgvRaters.AllowUserToResizeRows = false;
            this.dgvRaters.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRaters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRaters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNo,
            this.colLink,
            this.colRaterNick,
            this.colRaterTime,
            this.colBuyerNick,
            this.colCredit,
            this.colScore,
            this.colOnline,
            this.colKey});
            this.dgvRaters.Location = new System.Drawing.Point(15, 204);
            this.dgvRaters.Name = StringTable.OMODsZlh1D(4396);
            this.dgvRaters.RowHeadersVisible = false;
            this.dgvRaters.RowTemplate.Height = 23;
            this.dgvRaters.Size = new System.Drawing.Size(708, 312);
            this.dgvRaters.TabIndex = 0;
            this.dgvRaters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRaters_CellDoubleClick);
            // 
            // txtItemLinks
            // 
            this.txtItemLinks.Location = new System.Drawing.Point(102, 91);
            this.txtItemLinks.Multiline = true;
            this.txtItemLinks.Name = StringTable.OMODsZlh1D(4422);
            this.txtItemLinks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtItemLinks.Size = new System.Drawing.Size(621, 45);
            this.txtItemLinks.TabIndex = 2;
            this.txtItemLinks.TextChanged += new System.EventHandler(this.txtItemLinks_TextChanged);
            // 
            // btnTBSearch
            // 
            this.btnTBSearch.Location = new System.Drawing.Point(729, 90);
            this.btnTBSearch.Name = StringTable.OMODsZlh1D(4444);
            this.btnTBSearch.Size = new System.Drawing.Size(78, 23);
            this.btnTBSearch.TabIndex = 3;
            this.btnTBSearch.Text = StringTable.OMODsZlh1D(4460);
            this.btnTBSearch.UseVisualStyleBackColor = true;
            this.btnTBSearch.Click += new System.EventHandler(this.btnTBSearch_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(562, 96);
            this.lblMessage.Name = StringTable.OMODsZlh1D(4472);
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(813, 90);
            this.btnStop.Name = StringTable.OMODsZlh1D(4496);
            this.btnStop.Size = new System.Drawing.Size(41, 23);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = StringTable.OMODsZlh1D(4514);
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(729, 260);
            this.btnSave.Name = StringTable.OMODsZlh1D(4522);
            this.btnSave.Size = new System.Drawing.Size(41, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = StringTable.OMODsZlh1D(4544);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbSaveType
            // 
            this.cmbSaveType.FormattingEnabled = true;
            this.cmbSaveType.Items.AddRange(new object[] {
            StringTable.OMODsZlh1D(4552),
            StringTable.OMODsZlh1D(4564),
            StringTable.OMODsZlh1D(4578),
            StringTable.OMODsZlh1D(4592),
            StringTable.OMODsZlh1D(4606),
            StringTable.OMODsZlh1D(4620),
            StringTable.OMODsZlh1D(4634),
            StringTable.OMODsZlh1D(4648),
            StringTable.OMODsZlh1D(4662),
            StringTable.OMODsZlh1D(4676),
            StringTable.OMODsZlh1D(4690),
            StringTable.OMODsZlh1D(4704),
            StringTable.OMODsZlh1D(4718),
            StringTable.OMODsZlh1D(4732),
            StringTable.OMODsZlh1D(4746)});
            this.cmbSaveType.Location = new System.Drawing.Point(776, 262);
            this.cmbSaveType.Name = StringTable.OMODsZlh1D(4760);
            this.cmbSaveType.Size = new System.Drawing.Size(101, 20);
            this.cmbSaveType.TabIndex = 4;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(729, 173);
            this.btnStart.Name = StringTable.OMODsZlh1D(4786);
            this.btnStart.Size = new System.Drawing.Size(78, 23);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = StringTable.OMODsZlh1D(4812);
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // ckbAutoDyn
            // 
            this.ckbAutoDyn.AutoSize = true;
            this.ckbAutoDyn.Location = new System.Drawing.Point(729, 120);
            this.ckbAutoDyn.Name = StringTable.OMODsZlh1D(4824);
            this.ckbAutoDyn.Size = new System.Drawing.Size(132, 16);
            this.ckbAutoDyn.TabIndex = 6;
            this.ckbAutoDyn.Text = StringTable.OMODsZlh1D(4854);
            this.ckbAutoDyn.UseVisualStyleBackColor = true;
            // 
            // btnCatchStatus
            // 
            this.btnCatchStatus.Location = new System.Drawing.Point(729, 204);
            this.btnCatchStatus.Name = StringTable.OMODsZlh1D(4876);
            this.btnCatchStatus.Size = new System.Drawing.Size(125, 23);
            this.btnCatchStatus.TabIndex = 3;
            this.btnCatchStatus.Text = StringTable.OMODsZlh1D(4900);
            this.btnCatchStatus.UseVisualStyleBackColor = true;
            this.btnCatchStatus.Click += new System.EventHandler(this.btnCatchStatus_Click);
            // 
            // lblTip2
            // 
            this.lblTip2.AutoSize = true;
            this.lblTip2.Location = new System.Drawing.Point(27, 123);
            this.lblTip2.Name = StringTable.OMODsZlh1D(4920);
            this.lblTip2.Size = new System.Drawing.Size(65, 12);
            this.lblTip2.TabIndex = 1;
            this.lblTip2.Text = StringTable.OMODsZlh1D(4936);
            // 
            // txtKeyHpPc
            // 
            this.txtKeyHpPc.Location = new System.Drawing.Point(102, 142);
            this.txtKeyHpPc.Name = StringTable.OMODsZlh1D(4954);
            this.txtKeyHpPc.Size = new System.Drawing.Size(621, 21);
            this.txtKeyHpPc.TabIndex = 2;
            this.txtKeyHpPc.TextChanged += new System.EventHandler(this.txtKeyHpPc_TextChanged);
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = true;
            this.lblTip1.Location = new System.Drawing.Point(27, 110);
            this.lblTip1.Name = StringTable.OMODsZlh1D(4980);
            this.lblTip1.Size = new System.Drawing.Size(65, 12);
            this.lblTip1.TabIndex = 1;
            this.lblTip1.Text = StringTable.OMODsZlh1D(4996);
            // 
            // rdoSearchKw4Items
            // 
            this.rdoSearchKw4Items.AutoSize = true;
            this.rdoSearchKw4Items.Checked = true;
            this.rdoSearchKw4Items.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdoSearchKw4Items.Location = new System.Drawing.Point(15, 94);
            this.rdoSearchKw4Items.Name = StringTable.OMODsZlh1D(5012);
            this.rdoSearchKw4Items.Size = new System.Drawing.Size(84, 16);
            this.rdoSearchKw4Items.TabIndex = 6;
            this.rdoSearchKw4Items.Text = StringTable.OMODsZlh1D(5038);
            this.rdoSearchKw4Items.UseVisualStyleBackColor = true;
            this.rdoSearchKw4Items.CheckedChanged += new System.EventHandler(this.rdoSearchKw4Items_CheckedChanged);
            // 
            // rdoLItems
            // 
            this.rdoLItems.AutoSize = true;
            this.rdoLItems.Location = new System.Drawing.Point(15, 144);
            this.rdoLItems.Name = StringTable.OMODsZlh1D(5052);
            this.rdoLItems.Size = new System.Drawing.Size(84, 16);
            this.rdoLItems.TabIndex = 6;
            this.rdoLItems.Text = StringTable.OMODsZlh1D(5082);
            this.rdoLItems.UseVisualStyleBackColor = true;
            this.rdoLItems.CheckedChanged += new System.EventHandler(this.rdoLItems_CheckedChanged);
            // 
            // txtKwForItems
            // 
            this.txtKwForItems.Location = new System.Drawing.Point(729, 142);
            this.txtKwForItems.Multiline = true;
            this.txtKwForItems.Name = StringTable.OMODsZlh1D(5096);
            this.txtKwForItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKwForItems.Size = new System.Drawing.Size(148, 21);
            this.txtKwForItems.TabIndex = 7;
            this.txtKwForItems.Visible = false;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(729, 311);
            this.btnRegister.Name = StringTable.OMODsZlh1D(5138);
            this.btnRegister.Size = new System.Drawing.Size(148, 23);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = StringTable.OMODsZlh1D(5164);
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // rdoHItems
            // 
            this.rdoHItems.AutoSize = true;
            this.rdoHItems.Location = new System.Drawing.Point(15, 178);
            this.rdoHItems.Name = StringTable.OMODsZlh1D(5176);
            this.rdoHItems.Size = new System.Drawing.Size(72, 16);
            this.rdoHItems.TabIndex = 6;
            this.rdoHItems.Text = StringTable.OMODsZlh1D(5204);
            this.rdoHItems.UseVisualStyleBackColor = true;
            this.rdoHItems.CheckedChanged += new System.EventHandler(this.rdoHItems_CheckedChanged);
            // 
            // txtSearchKwForItems
            // 
            this.txtSearchKwForItems.Location = new System.Drawing.Point(102, 173);
            this.txtSearchKwForItems.Name = StringTable.OMODsZlh1D(5216);
            this.txtSearchKwForItems.Size = new System.Drawing.Size(401, 21);
            this.txtSearchKwForItems.TabIndex = 2;
            this.txtSearchKwForItems.TextChanged += new System.EventHandler(this.txtSearchKwForItems_TextChanged);
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(509, 178);
            this.lblSort.Name = StringTable.OMODsZlh1D(5240);
            this.lblSort.Size = new System.Drawing.Size(53, 12);
            this.lblSort.TabIndex = 8;
            this.lblSort.Text = StringTable.OMODsZlh1D(5256);
            // 
            // cmbSort
            // 
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Items.AddRange(new object[] {
            StringTable.OMODsZlh1D(5268),
            StringTable.OMODsZlh1D(5278)});
            this.cmbSort.Location = new System.Drawing.Point(564, 173);
            this.cmbSort.Name = StringTable.OMODsZlh1D(5288);
            this.cmbSort.Size = new System.Drawing.Size(121, 20);
            this.cmbSort.TabIndex = 9;
            // 
            // ckbOption
            // 
            this.ckbOption.AutoSize = true;
            this.ckbOption.Checked = true;
            this.ckbOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOption.Location = new System.Drawing.Point(729, 233);
            this.ckbOption.Name = StringTable.OMODsZlh1D(5310);
            this.ckbOption.Size = new System.Drawing.Size(90, 16);
            this.ckbOption.TabIndex = 6;
            this.ckbOption.Text = StringTable.OMODsZlh1D(5336);
            this.ckbOption.UseVisualStyleBackColor = true;
            this.ckbOption.Visible = false;
            // 
            // lblExpiryTitle
            // 
            this.lblExpiryTitle.AutoSize = true;
            this.lblExpiryTitle.Location = new System.Drawing.Point(730, 341);
            this.lblExpiryTitle.Name = StringTable.OMODsZlh1D(5354);
            this.lblExpiryTitle.Size = new System.Drawing.Size(53, 12);
            this.lblExpiryTitle.TabIndex = 10;
            this.lblExpiryTitle.Text = StringTable.OMODsZlh1D(5370);
            // 
            // lblExpiry
            // 
            this.lblExpiry.AutoSize = true;
            this.lblExpiry.Location = new System.Drawing.Point(789, 341);
            this.lblExpiry.Name = StringTable.OMODsZlh1D(5382);
            this.lblExpiry.Size = new System.Drawing.Size(0, 12);
            this.lblExpiry.TabIndex = 10;
            // 
            // webAd
            // 
            this.webAd.IsWebBrowserContextMenuEnabled = false;
            this.webAd.Location = new System.Drawing.Point(0, 0);
            this.webAd.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAd.Name = StringTable.OMODsZlh1D(5416);
            this.webAd.ScrollBarsEnabled = false;
            this.webAd.Size = new System.Drawing.Size(886, 88);
            this.webAd.TabIndex = 15;
            // 
            // colNo
            // 
            this.colNo.HeaderText = "";
            this.colNo.Name = StringTable.OMODsZlh1D(5440);
            this.colNo.ReadOnly = true;
            this.colNo.Width = 70;
            // 
            // colLink
            // 
            this.colLink.DataPropertyName = StringTable.OMODsZlh1D(5450);
            this.colLink.HeaderText = StringTable.OMODsZlh1D(5478);
            this.colLink.Name = StringTable.OMODsZlh1D(5496);
            this.colLink.ReadOnly = true;
            this.colLink.Width = 103;
            // 
            // colRaterNick
            // 
            this.colRaterNick.DataPropertyName = StringTable.OMODsZlh1D(5522);
            this.colRaterNick.HeaderText = StringTable.OMODsZlh1D(5540);
            this.colRaterNick.Name = StringTable.OMODsZlh1D(5552);
            this.colRaterNick.ReadOnly = true;
            this.colRaterNick.Width = 77;
            // 
            // colRaterTime
            // 
            this.colRaterTime.DataPropertyName = StringTable.OMODsZlh1D(5568);
            this.colRaterTime.FillWeight = 120F;
            this.colRaterTime.HeaderText = StringTable.OMODsZlh1D(5590);
            this.colRaterTime.Name = StringTable.OMODsZlh1D(5602);
            this.colRaterTime.ReadOnly = true;
            this.colRaterTime.Width = 105;
            // 
            // colBuyerNick
            // 
            this.colBuyerNick.DataPropertyName = StringTable.OMODsZlh1D(5622);
            this.colBuyerNick.HeaderText = StringTable.OMODsZlh1D(5642);
            this.colBuyerNick.Name = StringTable.OMODsZlh1D(5674);
            this.colBuyerNick.ReadOnly = true;
            this.colBuyerNick.Width = 180;
            // 
            // colCredit
            // 
            this.colCredit.DataPropertyName = StringTable.OMODsZlh1D(5692);
            this.colCredit.HeaderText = StringTable.OMODsZlh1D(5716);
            this.colCredit.Name = StringTable.OMODsZlh1D(5730);
            this.colCredit.ReadOnly = true;
            this.colCredit.Visible = false;
            this.colCredit.Width = 88;
            // 
            // colScore
            // 
            this.colScore.HeaderText = StringTable.OMODsZlh1D(5752);
            this.colScore.Name = StringTable.OMODsZlh1D(5766);
            this.colScore.ReadOnly = true;
            this.colScore.Visible = false;
            this.colScore.Width = 70;
            // 
            // colOnline
            // 
            this.colOnline.HeaderText = StringTable.OMODsZlh1D(5782);
            this.colOnline.Name = StringTable.OMODsZlh1D(5790);
            this.colOnline.ReadOnly = true;
            this.colOnline.Width = 52;
            // 
            // colKey
            // 
            this.colKey.DataPropertyName = StringTable.OMODsZlh1D(5810);
            this.colKey.HeaderText = StringTable.OMODsZlh1D(5840);
            this.colKey.Name = StringTable.OMODsZlh1D(5866);
            this.colKey.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 528);
            this.Controls.Add(this.webAd);
            this.Controls.Add(this.lblExpiry);
            this.Controls.Add(this.lblExpiryTitle);
            this.Controls.Add(this.cmbSort);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.txtKwForItems);
            this.Controls.Add(this.rdoHItems);
            this.Controls.Add(this.rdoLItems);
            this.Controls.Add(this.rdoSearchKw4Items);
            this.Controls.Add(this.ckbOption);
            this.Controls.Add(this.ckbAutoDyn);
            this.Controls.Add(this.cmbSaveType);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCatchStatus);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnTBSearch);
            this.Controls.Add(this.txtSearchKwForItems);
            this.Controls.Add(this.txtKeyHpPc);
            this.Controls.Add(this.txtItemLinks);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTip1);
            this.Controls.Add(this.lblTip2);
            this.Controls.Add(this.dgvRaters);
            this.MaximizeBox = false;
            this.Name = StringTable.OMODsZlh1D(5892);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.OMODsZlh1D(5906);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRaters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}//END
