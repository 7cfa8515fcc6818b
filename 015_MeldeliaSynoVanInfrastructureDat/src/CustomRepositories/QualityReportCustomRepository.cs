/*
 * Reads quality report rows with handwritten SQL. One query lists the distinct channel codes for a
 * quality sequence number, and the other loads every reading of one channel within that sequence.
 * Both build the SQL by concatenating quoted literals passed through EscapeSqlLiteral, open a new
 * adapter per call, and close the reader and then the connection in finally. Any failure yields an
 * empty list rather than an exception.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

using System;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;

using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class QualityReportCustomRepository : CustomGenericRepository<QualityReport>, IQualityReportRepository
    {

        public QualityReportCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        }

        /// <summary>
        /// Doubles each single quote, so ab'c becomes ab''c inside the quoted literal. Null stays
        /// null and concatenates as an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public List<string> GetChannelCodes(string seqnum_quality)
        {
            PSDataAdapter oPSData = new PSDataAdapter();
            DbDataReader drQualityRep = null;
            List<string> listCodes = new List<string>();
            try
            {
                string sqlCommand = @"select distinct(code) from quality_report where seqnum_quality = '" + EscapeSqlLiteral(seqnum_quality) + "'";
                oPSData.SetCommandText(sqlCommand, CommandType.Text);
                drQualityRep = oPSData.ExecuteDataReader();
                if (drQualityRep.HasRows)
                {
                    // loop rows.
                    while (drQualityRep.Read())
                    {
                        // Trims each code, so a padded value such as 'V1  ' is returned as 'V1'.
                        listCodes.Add(drQualityRep.GetString(0).Trim());
                    }
                }
                return listCodes;
            }
            catch
            {
                // Clearing discards any rows added before the failure. Callers therefore get an
                // empty list both when nothing matches and when the query fails.
                listCodes.Clear();
                return listCodes;
            }
            finally { if (drQualityRep != null) drQualityRep.Close(); oPSData.CloseConnection(); }
        }

        /// <summary>
        /// Each matching row becomes a QualityReport through the base class MapEntity. The query
        /// has no ORDER BY, so the list follows the order in which the database returns rows.
        /// </summary>
        public List<QualityReport> GetWaveFormReadingsByChannel(string seqnum_quality, string ChannelCode)
        {
            PSDataAdapter oPSData = new PSDataAdapter();
            // Get reader.
            DbDataReader drQualityRep = null;
            // Setup the list
            List<QualityReport> listQualityReport = new List<QualityReport>();
            try
            {
                // Build SQL Command.
                string sqlCommand = @"select SEQNUM_QUALITY, CODE, DATETIME, VALUE, MICROSECONDS from quality_report where seqnum_quality = '" + EscapeSqlLiteral(seqnum_quality) + "'" + "and code = '" + EscapeSqlLiteral(ChannelCode) + "'";
                oPSData.SetCommandText(sqlCommand, CommandType.Text);
                drQualityRep = oPSData.ExecuteDataReader();
                if (drQualityRep.HasRows)
                {
                    // loop rows.
                    while (drQualityRep.Read())
                    {
                        // populate list.
                        listQualityReport.Add(MapEntity(drQualityRep, false));
                    }
                }
                return listQualityReport;
            }
            catch
            {
                // As in GetChannelCodes, partial results are dropped and the empty list is
                // returned.
                listQualityReport.Clear();
                return listQualityReport;
            }
            finally { if (drQualityRep != null) drQualityRep.Close(); oPSData.CloseConnection(); }
        }
    }
}
