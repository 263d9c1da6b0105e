using System;
using System.ServiceProcess;

namespace QuariTo.Common
{
    /// <summary>
    /// Starts, stops and queries a Windows service on a computer.
    /// </summary>
    public static class ServiceUtils
    {
        private static ServiceController GetController(IComputer computer, string serviceName)
        {
            string machine = computer == null || string.IsNullOrEmpty(computer.Name) ? "." : computer.Name;
            return new ServiceController(serviceName, machine);
        }

        /// <summary>True when the service runs; false when it is stopped, missing or unreachable.</summary>
        public static bool ServiceIsStarted(IComputer computer, string serviceName)
        {
            try
            {
                using (ServiceController sc = GetController(computer, serviceName))
                    return sc.Status == ServiceControllerStatus.Running;
            }
            catch (InvalidOperationException) { return false; }
            catch (System.ComponentModel.Win32Exception) { return false; }
            catch (NotImplementedException) { return false; } // no service controller on this platform (Mono on Unix)
        }

        /// <summary>Starts the service and waits up to timeout for it to run; true when it runs.</summary>
        public static bool StartService(IComputer computer, string serviceName, TimeSpan timeout)
        {
            try
            {
                using (ServiceController sc = GetController(computer, serviceName))
                {
                    if (sc.Status == ServiceControllerStatus.Running) return true;
                    if (sc.Status != ServiceControllerStatus.StartPending) sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    return sc.Status == ServiceControllerStatus.Running;
                }
            }
            catch (System.ServiceProcess.TimeoutException) { return false; }
            catch (InvalidOperationException) { return false; }
            catch (System.ComponentModel.Win32Exception) { return false; }
            catch (NotImplementedException) { return false; } // no service controller on this platform (Mono on Unix)
        }

        /// <summary>Stops the service and waits up to timeout; true when it has stopped.</summary>
        public static bool StopService(IComputer computer, string serviceName, TimeSpan timeout)
        {
            try
            {
                using (ServiceController sc = GetController(computer, serviceName))
                {
                    if (sc.Status == ServiceControllerStatus.Stopped) return true;
                    if (sc.Status != ServiceControllerStatus.StopPending) sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    return sc.Status == ServiceControllerStatus.Stopped;
                }
            }
            catch (System.ServiceProcess.TimeoutException) { return false; }
            catch (InvalidOperationException) { return false; }
            catch (System.ComponentModel.Win32Exception) { return false; }
            catch (NotImplementedException) { return false; } // no service controller on this platform (Mono on Unix)
        }
    }
}
