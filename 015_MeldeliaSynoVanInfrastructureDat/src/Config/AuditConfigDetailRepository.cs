#region Usings

using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

#endregion

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Config
{
    /// <summary>
    /// Class for performing data operations on Domain Objects
    /// </summary>
    public class AuditConfigDetailRepository : CustomGenericRepository<AuditConfigDetail>
    {
        #region Constructor

        /// <summary>
        /// Constructor for Data Context Consumer
        /// </summary>        
        /// <param name="traceManager">Trace Manager where the errors will be published</param>
        public AuditConfigDetailRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }

        #endregion

    }
}
