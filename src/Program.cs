/*
 * Keeps the launcher to one instance. A named auto-reset event reveals an already running
 * launcher, which is signalled instead of opening a second window, and a named 1 MB shared memory
 * block carries one byte from a "--quit" run.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;

namespace INTLLauncherCS
{
    static class Program
    {
        internal static EventWaitHandle programStarted;
        private static readonly string startEventName = "Chimeraland_SEA_Start";
        internal static MemoryMappedFile sharedMem;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Opened before the event check, so both the first instance and later ones map the
            // same block.
            sharedMem = MemoryMappedFile.CreateOrOpen(startEventName + "SM", 1024 * 1024);

            string[] args = Environment.GetCommandLineArgs();

            // The first shared byte is set to 0 before any running instance is signalled below.
            if (args.Length > 1 && args[1] == "--quit")
            {
                var view = sharedMem.CreateViewStream();
                view.Seek(0, System.IO.SeekOrigin.Begin);
                view.WriteByte(0);
                view.Dispose();
            }

            programStarted = new EventWaitHandle(false,
                EventResetMode.AutoReset, startEventName, out bool createdNew);

            // Another process already created the event; setting it wakes that process, and this
            // one exits.
            if (!createdNew)
            {
                // Launcher is already opened.
                programStarted.Set();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
