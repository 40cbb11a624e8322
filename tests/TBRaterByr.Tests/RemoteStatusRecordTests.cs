using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using TBRaterByr;
using Xunit;

public class RemoteStatusRecordTests
{
    /// <summary>
    /// The type is looked up by name and used through reflection.
    /// </summary>
    static readonly Type RecordType = typeof(Form1).Assembly.GetType("RemoteStatus.RemoteStatusRecord");

    // Serves body once, in GB2312, from a listener on 127.0.0.1, and reads it as the item page.
    static object Read(string body)
    {
        string url;
        HttpListener listener = Ui.Listen(out url);
        try
        {
            // Serving has to start before the record is built, because building it fetches the
            // page.
            Task serve = Ui.ServeOnce(listener, Encoding.GetEncoding("GB2312").GetBytes(body));
            object record = Activator.CreateInstance(RecordType, url + "item");
            // Fails the test if the record never asked for the page within five seconds.
            Assert.True(serve.Wait(5000));
            return record;
        }
        finally
        {
            listener.Close();
        }
    }

    static object Field(object record, string getter)
    {
        return RecordType.GetMethod(getter).Invoke(record, null);
    }

    [Fact]
    public void AnItemPage_GivesIdSizeStatusTitleAndTheMessageForCZ88()
    {
        // For example, ":12345 67890 3 abc CZ88" gives id 12345, size 67890, status 3 and title
        // abc.
        object record = Read("<p>:12345 67890 3 abc CZ88</p>");
        Assert.Equal(12345L, Field(record, "GetParsedId"));
        Assert.Equal(67890L, Field(record, "GetParsedSize"));
        Assert.Equal(3L, Field(record, "GetStatusCode"));
        Assert.Equal("abc", Field(record, "GetTitle"));
        Assert.Equal("中国", Field(record, "GetMessage"));

        // The same line without CZ88 at the end gives a different message.
        Assert.Equal("法国", Field(Read(":12345 67890 3 abc "), "GetMessage"));
    }

    [Fact]
    public void AnEmptyPage_GivesStatusMinusOneAndNoFields()
    {
        // An empty body gives status -1, zero for both numbers and null for both strings.
        object record = Read("");
        Assert.Equal(-1L, Field(record, "GetStatusCode"));
        Assert.Equal(0L, Field(record, "GetParsedId"));
        Assert.Equal(0L, Field(record, "GetParsedSize"));
        Assert.Null(Field(record, "GetTitle"));
        Assert.Null(Field(record, "GetMessage"));
    }
}
