/*
 * Runs an antivirus engine scan on a thread-pool worker and limits how long the caller waits. Scan
 * stores its inputs in fields, queues ExecuteSync, and blocks on an AutoResetEvent that
 * ExecuteSync signals. The result comes back through a shared field.
 */
using System;
using System.Threading;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiVirus {

   public class AntiVirusScanner : IAntiVirusScanner, IDisposable {

      private IAntiVirusEngine _engine;
      private string _file;
      private AntiVirusEngineScanOptionsEnum _options;
      private AutoResetEvent _evt;

      private AntiVirusScanResult _result;

      public AntiVirusScanner(IAntiVirusEngine engine) {
         _engine = engine;
      }

      public AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options) {

         _file = file;
         _options = options;

         _result = new AntiVirusScanResult(AntiVirusScanResultEnum.UnhandledException);
         _evt = new AutoResetEvent(false);
         ThreadPool.QueueUserWorkItem(ExecuteSync, _evt);
         // If the configured timeout passes before the worker signals, the caller gets a Timeout
         // result and stops waiting.
         if (_evt.WaitOne(QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.AntiVirusScanningTimeout, false) == false) {
            _result = new AntiVirusScanResult(AntiVirusScanResultEnum.Timeout);
         }

         return _result;
      }

      public virtual void ExecuteSync(object state) {

         try {
            _result = _engine.Scan(_file, _options);
         }
         catch (Exception ex) {
            _result = new AntiVirusScanResult(AntiVirusScanResultEnum.UnhandledException, ex.Message);
         }
         finally {
            // Signalling in finally wakes Scan even when the engine throws.
            _evt.Set();
         }
      }

      public void Dispose() {}

   }

}
