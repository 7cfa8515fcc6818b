/*
 * Checks import identifiers against the database: whether a device ID exists in TOPOLOGY, and
 * whether a channel is configured for that device in CONFIG. Each method creates its own
 * PSDataAdapter, runs a parameterized query and returns true when at least one row comes back. The
 * reader and connection are closed in a finally block, so calls share no state and need no order.
 */
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Meldelia.SynoVan.Application.ImportExport.Main.CSV.SCADA.Helper
{
    public class SCADAValidation
    {
        public bool VerifyID(string deviceID)
        {
            string strSql;
            PSDataAdapter oDataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            strSql = @"SELECT NOINS FROM TOPOLOGY WHERE NOINS = @DeviceID";
            oDataAdapter.SetCommandText(strSql, CommandType.Text);
            oDataAdapter.AddParameterWithValue("DeviceID", deviceID);

            dataReader = oDataAdapter.ExecuteDataReader();
            try
            {
                if (dataReader != null)
                {
                    // Only existence matters. The selected column is never read, so any matching
                    // row gives true, and duplicate rows change nothing.
                    if (!dataReader.Read())
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            finally { if (dataReader != null) dataReader.Close(); oDataAdapter.CloseConnection(); }
            // Reached only when the adapter returned no reader, which is treated as not found.
            return false;
        }

        public bool VerifyChannels(string deviceID, string channel)
        {
            string strSql;
            PSDataAdapter oDataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;

            // Channel and device must match in the same row, so a channel configured only under
            // another device gives false.
            strSql = @"SELECT IDVAR FROM CONFIG WHERE IDVAR = @Channel AND NOINS = @DeviceID";
            oDataAdapter.SetCommandText(strSql, CommandType.Text);
            oDataAdapter.AddParameterWithValue("Channel", channel);
            oDataAdapter.AddParameterWithValue("DeviceID", deviceID);

            dataReader = oDataAdapter.ExecuteDataReader();
            try
            {
                if (dataReader != null)
                {
                    if (!dataReader.Read())
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            finally { if (dataReader != null) dataReader.Close(); oDataAdapter.CloseConnection(); }
            return false;
        }
    }
}
