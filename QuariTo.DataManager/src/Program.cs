using System;
using System.ServiceProcess;
using System.Threading;

namespace QuariTo.DataManager
{
    static class Program
    {
        /// <summary>
        /// Runs the service; with /debug (or -debug) runs it in the console until Enter or Ctrl+C.
        /// </summary>
        static void Main(string[] args)
        {
            DataManager service = new DataManager();
            if (args.Length == 0 || args[0].TrimStart('/', '-').ToLowerInvariant() != "debug")
            {
                ServiceBase.Run(service);
                return;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
            Thread input = new Thread(delegate() { if (Console.ReadLine() != null) stop.Set(); });
            input.IsBackground = true;
            input.Start();

            service.DebugStart();
            if (DataManager.State != DataManagerStateEnum.Running)
            {
                Console.WriteLine("{0} failed to start ({1}); see its log", service.ServiceName, DataManager.State);
                Environment.ExitCode = 1;
                return;
            }
            Console.WriteLine("{0} running ({1}); press Enter or Ctrl+C to stop", service.ServiceName, DataManager.State);
            stop.WaitOne();
            service.DebugStop();
        }
    }
}
