/*
 * Calls the launcher's entry point twice in one process: the first run hosts the form on a
 * background STA thread, the test minimises it, and the second call must close it when the test
 * got any argument or restore it otherwise.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using INTLLauncherCS;

static class LauncherTests
{
    static int failed;

    static void Check(string name, Func<bool> done)
    {
        bool ok = false;
        // Retries up to 150 times, 100 ms apart (about 15 s); an exception, such as form still
        // being null, counts as not done yet.
        for (int i = 0; i < 150 && !ok; i++, Thread.Sleep(100))
            try { ok = done(); } catch { }
        if (!ok) { failed++; Console.WriteLine("FAIL: " + name); }
    }

    static int Main(string[] args)
    {
        var main = typeof(MainForm).Assembly.EntryPoint;
        var first = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
        first.SetApartmentState(ApartmentState.STA);
        first.Start();
        Form form = null;
        bool Minimized() => (bool)form.Invoke((Func<bool>)(() => form.WindowState == FormWindowState.Minimized));
        Check("start opens MainForm", () => (form = Application.OpenForms[0]) is MainForm);
        form.Invoke((Action)(() => form.WindowState = FormWindowState.Minimized));
        Check("minimised", Minimized);
        main.Invoke(null, null);
        if (args.Length > 0)
            Check("--quit closes it", () => !first.IsAlive);
        else
            Check("later start restores it", () => !Minimized() && first.IsAlive);
        Console.WriteLine($"{failed} failed");
        return failed;
    }
}
