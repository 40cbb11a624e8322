using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using TBRaterByr;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives Form1 as Main builds it; its handlers and fields are private, so they are reached by reflection.
static class Ui
{
    static Ui()
    {
        // Every request the forms make goes to a closed port on this machine; 127.0.0.1 itself is reached directly.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9", true);
    }

    public static int FreePort()
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // A listener on a free port of 127.0.0.1; url is its address.
    public static HttpListener Listen(out string url)
    {
        url = "http://127.0.0.1:" + FreePort() + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        return listener;
    }

    // Answers the next request to listener with body.
    public static System.Threading.Tasks.Task ServeOnce(HttpListener listener, byte[] body)
    {
        return System.Threading.Tasks.Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        });
    }

    public static Form1 Start()
    {
        Form1 form = new Form1();
        form.Show();
        Application.DoEvents();
        return form;
    }

    public static T Get<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    public static void Set(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    public static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }

    public static void Click(object form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    // Runs act while a timer hands each modal window it opens (a message box, a dialog) to handle, once; returns how many came.
    public static int Modal(Action act, Action<Form> handle)
    {
        var seen = new System.Collections.Generic.HashSet<Form>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !seen.Contains(f));
            if (top == null) return;
            seen.Add(top);
            // Posted, so that a window which handle opens in turn is seen by the next tick.
            top.BeginInvoke(handle, top);
        };
        timer.Start();
        try { act(); } finally { timer.Stop(); }
        return seen.Count;
    }

    public static void Answer(Form box, DialogResult answer)
    {
        box.DialogResult = answer;
    }

    // Lets worker threads call back into the form until done holds.
    public static void WaitFor(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        Assert.True(done());
    }

    public static void Close(Form1 form)
    {
        Modal(() => form.Close(), box => Answer(box, DialogResult.Yes));
    }
}
