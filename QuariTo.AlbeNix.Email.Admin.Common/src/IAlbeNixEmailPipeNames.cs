namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Names of the four named pipes that the console uses to reach a computer's server.
    /// </summary>
    public interface IAlbeNixEmailPipeNames
    {
        /// <summary>
        /// This property contains the configuration pipe name this object is connected to.
        /// </summary>
        string Configuration { get; }

        /// <summary>
        /// This property contains the folders pipe name this object is connected to.
        /// </summary>
        string Folders { get; }

        /// <summary>
        /// This property contains the events pipe name this object is connected to.
        /// </summary>
        string Events { get; }

        /// <summary>
        /// This property contains the history pipe name this object is connected to.
        /// </summary>
        string History { get; }
    }
}
