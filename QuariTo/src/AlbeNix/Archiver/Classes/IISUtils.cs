/*
 * Works out whether IIS runs application pools as 32-bit or 64-bit by running IIS command-line
 * tools and parsing their text output. GetIISMode reads the installed IIS major version from the
 * registry and hands off to the IIS 6 or IIS 7 probe. Both probes launch an external program
 * through Execute, which returns the exit code and a reader over what the program printed. When
 * the output gives no answer, the bitness of the current process decides; results are 32, 64, or 0
 * when the version is neither 6 nor 7.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    public static class IISUtils
    {

        /// <summary>
        /// Only major versions 6 and 7 are probed; any other version, including the 0.0 returned
        /// when IIS is absent, leaves the result at 0, so IIS 10 yields 0.
        /// </summary>
        public static int GetIISMode(string appPoolName)
        {
            int iisMode = 0;
            Version version = GetIISVersion();

            if (version.Major == 7) iisMode = GetIIS7Mode(appPoolName);
            if (version.Major == 6) iisMode = GetIIS6Mode();

            return iisMode;
        }

        /// <summary>
        /// Expands environment variables such as %WINDIR% in both name and arguments, starts the
        /// program hidden, waits up to waitTime milliseconds and returns its standard output as an
        /// in-memory reader.
        /// </summary>
        public static int Execute(string appName, string appArgs, out StreamReader outputReader, int waitTime = 5000)
        {
            try
            {
                ProcessStartInfo process = new ProcessStartInfo(Environment.ExpandEnvironmentVariables(appName), Environment.ExpandEnvironmentVariables(appArgs));
                process.RedirectStandardError = true;
                process.RedirectStandardInput = true;
                process.RedirectStandardOutput = true;
                process.UseShellExecute = false;
                process.WindowStyle = ProcessWindowStyle.Hidden;
                process.CreateNoWindow = true;

                System.Diagnostics.Process my_process = new System.Diagnostics.Process();
                my_process.StartInfo = process;
                my_process.Start();

                StreamWriter processSysIn = my_process.StandardInput;
                StreamReader output = my_process.StandardOutput;
                StreamReader processSysError = my_process.StandardError;

                // Both output and error are drained asynchronously before waiting, so the child
                // cannot stall on a full pipe buffer while this thread waits for it.
                Task<string> outputText = output.ReadToEndAsync();
                processSysError.ReadToEndAsync();
                my_process.WaitForExit(waitTime);
                // Output is kept only if the process finished within waitTime; otherwise reading
                // ExitCode of the still-running process throws and the catch below runs.
                outputReader = new StreamReader(new MemoryStream(output.CurrentEncoding.GetBytes(my_process.HasExited ? outputText.Result : string.Empty)), output.CurrentEncoding);
                return my_process.ExitCode;
            }
            catch (Exception)
            {
                // A missing program or a timeout yields an empty reader and int.MaxValue, which
                // the IIS 7 probe checks for.
                outputReader = new StreamReader(new MemoryStream());
                return int.MaxValue;
            }
        }

        /// <summary>
        /// A missing setup key or a missing MajorVersion or MinorVersion value gives 0.0.
        /// </summary>
        public static Version GetIISVersion()
        {
            using (RegistryKey componentsKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp", false))
            {
                if (componentsKey != null)
                {
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }

                return new Version(0, 0);
            }

        }

        private static int GetIIS6Mode()
        {
            StreamReader iis6Process;
            int exitCode = Execute("cscript", "%SYSTEMDRIVE%" + @"\inetpub\adminscripts\adsutil.vbs GET W3SVC/AppPools/Enable32bitAppOnWin64", out iis6Process);

            if(iis6Process != null){

                string pattern = @"(((Enable32bitAppOnWin64)[ :]*(\(BOOLEAN\)))[ ]*(True|False))|(""Enable32bitAppOnWin64"")";
                string contents = iis6Process.ReadToEnd();

                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                Match enable32BitOnWin64Match = regex.Match(contents);

                if(enable32BitOnWin64Match.Success){
                    switch (enable32BitOnWin64Match.Groups[4].Value.ToLower())
                    {
                        case "true": return 32;
                        case "false": return 64;
                    }

                    if (enable32BitOnWin64Match.Groups[5].Value == "\"Enable32bitAppOnWin64\""){
                        if (IntPtr.Size == 8 || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                            return 64;
                        return 32;
                    }
                    
                }
                else
                {
                    // No match in the output: IntPtr.Size is 8 in a 64-bit process, and
                    // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process on 64-bit Windows,
                    // so either gives 64; a 32-bit process on 32-bit Windows gives 32.
                    if (IntPtr.Size == 8 || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                        return 64;
                    return 32;
                }
            }
            return 32;
        }

        private static int GetIIS7Mode(string appPoolName)
        {
            StreamReader iis7Process;
            // Lists only pools with 32-bit applications disabled, so a pool that appears runs
            // 64-bit.
            int exitCode = Execute(@"%WINDIR%\System32\inetsrv\appcmd.exe", "list apppool /Enable32BitAppOnWin64:false", out iis7Process);

            if (iis7Process != null)
            {
                // Captures the quoted name after APPPOOL; a line like APPPOOL "DefaultAppPool"
                // (...) gives DefaultAppPool in group 2.
                string pattern = @"(APPPOOL[ ]*)""(.*)""";
                string contents = iis7Process.ReadToEnd();

                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                Match iis7ModeMatch = regex.Match(contents);
                

                if (iis7ModeMatch.Success)
                {
                    
                    // Every listed pool is compared. A match means the pool runs 64-bit,
                    // and any other name gives 32.
                    for (; iis7ModeMatch.Success; iis7ModeMatch = iis7ModeMatch.NextMatch())
                    if(iis7ModeMatch.Groups[2].Value.Equals(appPoolName, StringComparison.InvariantCultureIgnoreCase)){
                        return 64;
                    } 
                    return 32;
                    
                } else if (exitCode == int.MaxValue)
                {
                    // The tool could not run or timed out, so process bitness decides, as in the
                    // IIS 6 probe.
                    if (IntPtr.Size == 8 || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                        return 64;
                    return 32;
                }
            }

            // The tool ran but listed no pools, so the result is 32.
            return 32;
        }
    }
}
