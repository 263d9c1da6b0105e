/*
 * Signature for handlers called when an antivirus update completes, receiving the completion
 * arguments.
 */
namespace QuariTo.AlbeNix.Email.AntiVirus {
    public delegate void AntiVirusUpdateCompletedEventHandler(object sender, AntiVirusUpdateCompletedEventArgs e);
}
