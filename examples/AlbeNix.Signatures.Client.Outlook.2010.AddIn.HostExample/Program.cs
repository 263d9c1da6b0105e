// Example host for the Signatures Outlook 2010 add-in, in place of Outlook, which can't be
// had: it creates the add-in, starts it as Outlook does once it has loaded it, and shuts it down on
// Enter (or after the seconds given). Meanwhile the add-in asks the server's ClientAccess service for
// the signature of the Windows profile named for this user and applies it (its log is
// AlbeNix.Signatures.Client.Outlook.2010.AddIn.log in the temporary folder).
//   AlbeNix.Signatures.Client.Outlook.2010.AddIn.HostExample [seconds]
using System;
using System.Threading;
using AlbeNix.Signatures.Client.Outlook._2010.AddIn;

namespace AlbeNix.Signatures.Client.Outlook.AddIn.HostExample
{
    public class Program
    {
        public static void Main(string[] args)
        {
            ThisAddIn addIn = new ThisAddIn();
            addIn.OnStartup();
            Console.WriteLine("Add-in started");
            if (args.Length > 0)
                Thread.Sleep(int.Parse(args[0]) * 1000);
            else
                Console.ReadLine();
            addIn.OnShutdown();
            // the add-in's monitor looks at its stop flag once a second
            Thread.Sleep(1500);
            Console.WriteLine("Add-in shut down");
        }
    }
}
