using System;
using System.Data;
using System.Windows.Forms;
using TBRaterByr;
using Xunit;

public class Form1Tests : IDisposable
{
    /// <summary>
    /// Taken before the form is built, so it gives the lower bound for ExpiryDate.
    /// </summary>
    readonly DateTime before = DateTime.Now;
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own form.
    /// </summary>
    readonly Form1 form = Ui.Start();

    public void Dispose()
    {
        // Skipped when the test has already closed the form itself.
        if (!form.IsDisposed) Ui.Close(form);
    }

    static int Box(Action act)
    {
        // Every box is answered with OK; the tests assert on how many boxes opened.
        return Ui.Modal(act, box => Ui.Answer(box, DialogResult.OK));
    }

    /// <summary>
    /// Idle means that every action button is enabled and only Stop is disabled.
    /// </summary>
    bool Idle()
    {
        return Ui.Get<Button>(form, "btnTBSearch").Enabled && !Ui.Get<Button>(form, "btnStop").Enabled
            && Ui.Get<Button>(form, "btnStart").Enabled && Ui.Get<Button>(form, "btnSave").Enabled && Ui.Get<Button>(form, "btnCatchStatus").Enabled;
    }

    [Fact]
    public void Load_LeavesAnUnregisteredCopyWithOneDayAndTheRaterTable()
    {
        Assert.False(form.registered);
        Assert.True(Ui.Get<Button>(form, "btnRegister").Visible);
        // Expiry must fall one day after the test began, allowing for the time the test takes.
        Assert.InRange(Ui.Get<DateTime>(form, "ExpiryDate"), before.AddDays(1), DateTime.Now.AddDays(1));
        Assert.Equal(7, Ui.Get<DataTable>(form, "dataRater").Columns.Count);
        Assert.Equal(0, Ui.Get<ComboBox>(form, "cmbSaveType").SelectedIndex);
        Assert.Equal(0, Ui.Get<ComboBox>(form, "cmbSort").SelectedIndex);
    }

    [Fact]
    public void TypingInABox_ChecksItsOwnSourceAndClearsTheOthers()
    {
        string[] boxes = { "txtItemLinks", "txtKeyHpPc", "txtSearchKwForItems" };
        string[] checks = { "rdoSearchKw4Items", "rdoLItems", "rdoHItems" };
        // The order 1, 2, 0 makes each step clear a box that the step before it checked.
        foreach (int typed in new[] { 1, 2, 0 })
        {
            Ui.Get<TextBox>(form, boxes[typed]).Text = "a";
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(i == typed, Ui.Get<CheckBox>(form, checks[i]).Checked);
            }
        }
    }

    [Fact]
    public void Search_StartsNothingWithoutASourceOrWithAnEmptyBox()
    {
        // Unchecking this leaves no source checked, so exactly one box shows and no worker starts.
        Ui.Get<CheckBox>(form, "rdoSearchKw4Items").Checked = false;
        Assert.Equal(1, Box(() => Ui.Click(form, "btnTBSearch")));

        // A source is checked but its box is empty: no box shows and no thread starts.
        Ui.Get<CheckBox>(form, "rdoHItems").Checked = true;
        Assert.Equal(0, Box(() => Ui.Click(form, "btnTBSearch")));

        Assert.Null(Ui.Get<System.Threading.Thread>(form, "catchThread"));
        Assert.True(Idle());
    }

    [Fact]
    public void Search_ByItemLinks_RunsTheWorkerAndGoesIdleAgain()
    {
        Ui.Get<TextBox>(form, "txtItemLinks").Text = "x";
        Ui.Click(form, "btnTBSearch");

        System.Threading.Thread worker = Ui.Get<System.Threading.Thread>(form, "catchThread");
        Assert.NotNull(worker);
        // The worker ends by itself and leaves breakWhile set.
        Ui.WaitFor(() => !worker.IsAlive);
        Assert.True(Ui.Get<bool>(form, "breakWhile"));
        Assert.True(Idle());
        Assert.Equal(0, Ui.Get<DataGridView>(form, "dgvRaters").Rows.Count);
    }

    [Fact]
    public void Stop_PutsTheButtonsBackToIdle()
    {
        // This puts the buttons into the busy state without starting a worker.
        Ui.Call(form, "triotoCatchBtnStatus");
        Assert.False(Idle());

        Ui.Click(form, "btnStop");

        Assert.True(Ui.Get<bool>(form, "breakWhile"));
        Assert.True(Idle());
    }

    [Fact]
    public void Stop_DuringAPageFetch_KeepsTheButtonsBusyUntilTheWorkerHasEnded()
    {
        string url;
        System.Net.HttpListener listener = Ui.Listen(out url);
        try
        {
            var asked = listener.GetContextAsync();
            Ui.Get<TextBox>(form, "txtKeyHpPc").Text = url;
            Ui.Click(form, "btnTBSearch");
            System.Threading.Thread worker = Ui.Get<System.Threading.Thread>(form, "catchThread");
            Ui.WaitFor(() => asked.IsCompleted);

            Ui.Click(form, "btnStop");
            // While the worker is still inside its fetch, the search button must stay disabled.
            Application.DoEvents();
            Assert.False(Ui.Get<Button>(form, "btnTBSearch").Enabled);

            // Once the page comes, the worker stops at a hidden text and shows the error in a box.
            asked.Result.Response.Close();
            Assert.Equal(1, Box(() => Ui.WaitFor(() => !worker.IsAlive && Idle())));
        }
        finally
        {
            listener.Close();
        }
    }

    [Fact]
    public void FetchBuyerNames_IsRefusedOnAnEmptyGridAndOnceExpired()
    {
        Assert.Equal(1, Box(() => Ui.Click(form, "btnStart")));
        Assert.True(Ui.Get<bool>(form, "breakWhile"));

        // Nine values, so the grid needs at least nine columns.
        Ui.Get<DataGridView>(form, "dgvRaters").Rows.Add("", "", "", "", "", 0, 0, "", "");
        // The grid is no longer empty, so this second refusal comes from the expired date.
        Ui.Set(form, "ExpiryDate", DateTime.Now.AddDays(-1));
        Assert.Equal(1, Box(() => Ui.Click(form, "btnStart")));
        Assert.True(Ui.Get<bool>(form, "breakWhile"));
    }

    [Fact]
    public void OnlineState_RunsOverTheRowsAndGoesIdle()
    {
        DataGridView grid = Ui.Get<DataGridView>(form, "dgvRaters");
        grid.Rows.Add("", "", "", "", "", 0, 0, "x", "");

        Ui.Click(form, "btnCatchStatus");

        Ui.WaitFor(() => Ui.Get<bool>(form, "breakWhile") && Idle());
        // After the run, the first cell of the row is expected to be yellow.
        Assert.Equal(System.Drawing.Color.Yellow, grid.Rows[0].Cells[0].Style.BackColor);
    }

    [Fact]
    public void Save_IsRefusedOnAnEmptyGrid()
    {
        Assert.Equal(1, Box(() => Ui.Click(form, "btnSave")));
    }

    [Fact]
    public void DoubleClickOnAHeader_OpensNothing()
    {
        // Row index -1 is the header row, so nothing opens.
        Assert.Equal(0, Box(() => Ui.Call(form, "dgvRaters_CellDoubleClick", form, new DataGridViewCellEventArgs(0, -1))));
    }

    [Fact]
    public void Close_AsksFirst_NoKeepsTheWindowAndYesClosesIt()
    {
        // Answering No keeps the form open and visible.
        Assert.Equal(1, Ui.Modal(() => form.Close(), box => Ui.Answer(box, DialogResult.No)));
        Assert.False(form.IsDisposed);
        Assert.True(form.Visible);

        Ui.Close(form);
        Assert.True(form.IsDisposed);
    }
}
