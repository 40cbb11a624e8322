using System;
using System.Net;
using System.Threading.Tasks;
using PRITAZA.Entity;
using Xunit;

public class ShareMethodsTests
{
    [Fact]
    public void FindUrlIP_FindsTheFlagPageInTheSegmentOfItsStartAddressAndGivesUpAfterIt()
    {
        int port = Ui.FreePort();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.1.1.3:" + port + "/");
        listener.Start();
        try
        {
            Ui.ServeOnce(listener, System.Text.Encoding.UTF8.GetBytes("flag"));
            Assert.Equal("127.1.1.3", ShareMethods.FindUrlIP(127, 1, 1, 1, ":" + port + "/flag", "flag"));
        }
        finally
        {
            listener.Close();
        }

        // The listener is closed by now, so the scan must give up and answer "-1".
        Task<string> scan = Task.Run(() => ShareMethods.FindUrlIP(127, 1, 1, 1, ":" + port + "/flag", "flag"));
        // Bounded at one minute, so a scan that hangs fails the test.
        Assert.True(scan.Wait(60000));
        Assert.Equal("-1", scan.Result);
    }
}
