using System.ServiceProcess;

namespace QuariTo.AlbeNix.Signatures.Engine.Sisa
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new SisaManager() 
			};
            // Blocks until the service stops; works only when launched by the Service Control
            // Manager.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
