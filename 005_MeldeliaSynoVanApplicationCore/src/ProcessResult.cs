namespace Meldelia.SynoVan.Application.Core
{
    /// <summary>
    /// Contains information whether process is completed or not
    /// </summary>
    public class ProcessResult
    {
        /// <summary>
        /// Gets or sets the Result ID
        /// </summary>
        public int ResultId { get; set; }

        /// <summary>
        /// Gets or sets whether completed or not
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Gets or sets the result message.
        /// </summary>
        public string MessageResult { get; set; }

    }
}
