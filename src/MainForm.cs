/*
 * Runs a window that outside signals can restore or close: loading writes 1 to shared memory, and
 * every signal of the start handle rereads that byte on the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace INTLLauncherCS
{
    public class MainForm : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 0 means quit.
            using (var view = Program.sharedMem.CreateViewStream()) view.WriteByte(1);
            // Passing false keeps the wait registered for every later signal.
            ThreadPool.RegisterWaitForSingleObject(Program.programStarted,
                (state, timedOut) => BeginInvoke((Action)OnStarted), null, Timeout.Infinite, false);
        }

        private void OnStarted()
        {
            if (Program.sharedMem.CreateViewStream().ReadByte() == 0)
            {
                Close();
                return;
            }
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}
