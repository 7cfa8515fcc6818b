/*
 * Checks for and moves staged readings out of the TMP_READINGS_* tables. A variable type picks the
 * staging table. HasItemsToMove counts category 2 rows for NewEvent and NewCumulative types and
 * category 1 rows for the others. MoveItems runs the spInsertReadings stored procedure for a type
 * and checks its error output and return value. The class has no mapper, so the table names are
 * fixed here.
 */
using System;
using System.Data;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// Move Data Custom Repository
    /// </summary>
    public class MoveDataCustomRepository : IMoveDataRepository
    {
        /// <summary>
        /// Interval maps to TMP_READINGS_LP. Cumulative and NewCumulative share TMP_READINGS_RG,
        /// and Event and NewEvent share TMP_READINGS_EV. Any other type gives an empty string,
        /// which leaves no table name in the count queries.
        /// </summary>
        public static string GetAlternativeTableFromType(PSVarType type)
        {
            switch (type)
            {
                case PSVarType.Interval:
                    return "TMP_READINGS_LP";
                case PSVarType.Cumulative:
                    return "TMP_READINGS_RG";
                case PSVarType.NewCumulative:
                    return "TMP_READINGS_RG";
                case PSVarType.Event:
                    return "TMP_READINGS_EV";
                case PSVarType.NewEvent:
                    return "TMP_READINGS_EV";
                default:
                    return string.Empty;
            }
        }

        public bool HasItemsToMove(PSVarType type)
        {
            bool returnValue = false;
            try
            {
                // The New types and the older types share staging tables and are told apart by
                // CATEGORY. Example: NewEvent counts CATEGORY = 2 rows in TMP_READINGS_EV, and
                // Event counts CATEGORY = 1 rows in the same table.
                if (type == PSVarType.NewEvent || type == PSVarType.NewCumulative)
                {
                    returnValue = ResidentialItemsToMove(type) > 0;
                }
                else
                {
                    returnValue = ItemsToMove(type) > 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnValue;
        }

        public int ResidentialItemsToMove(PSVarType type)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            int returnValue = 0;
            // Counts the category 2 rows of the staging table that GetAlternativeTableFromType
            // picks for the type.
            string sql = "SELECT COUNT(*) TOTAL FROM [TABLE] WHERE CATEGORY = 2";
            try
            {
                sql = sql.Replace("[TABLE]", GetAlternativeTableFromType(type));
                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataReader = dataAdapter.ExecuteDataReader();
                if (dataReader.Read())
                {
                    // Convert.ToInt32 accepts whatever numeric type the provider returns for
                    // COUNT(*). If no row is read, the count stays 0.
                    returnValue = Convert.ToInt32(dataReader["TOTAL"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                dataAdapter.CloseConnection();
            }
            return returnValue;
        }

        /// <summary>
        /// Counts category 1 rows. The count is an int that is widened to double on return, and
        /// HasItemsToMove only compares it with zero.
        /// </summary>
        public double ItemsToMove(PSVarType type)
        {
            PSDataAdapter dataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            int returnValue = 0;
            string sql = "SELECT COUNT(*) TOTAL FROM [TABLE] WHERE CATEGORY = 1";
            try
            {
                sql = sql.Replace("[TABLE]", GetAlternativeTableFromType(type));
                dataAdapter.SetCommandText(sql, CommandType.Text);
                dataReader = dataAdapter.ExecuteDataReader();
                if (dataReader.Read())
                {
                    returnValue = Convert.ToInt32(dataReader["TOTAL"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();

                }
                dataAdapter.CloseConnection();
            }
            return returnValue;
        }

        public bool MoveItems(PSVarType type)
        {
            bool returnValue = true;
            PSDataAdapter dataAdapter = new PSDataAdapter();
            try
            {
                dataAdapter.SetCommandText("spInsertReadings", CommandType.StoredProcedure);
                // The type is passed to the procedure as the string that PSVariableTypeHelper
                // produces for it.
                dataAdapter.AddParameterWithValue("pType", PSVariableTypeHelper.GetStringFromVarType(type), ParameterDirection.Input);                
                // Cerror is an output parameter of size 100 that carries the procedure's status
                // text.
                dataAdapter.AddParameterWithValue("Cerror", string.Empty, ParameterDirection.Output, 100);
                dataAdapter.AddParameterWithValue("Result", 0, ParameterDirection.ReturnValue);
                dataAdapter.ExecuteScalar(false);
                // The output and return parameters are read only after the procedure has run.
                int? result = Convert.ToInt32(dataAdapter.GetParameterValue("Result"));
                string error = Convert.ToString(dataAdapter.GetParameterValue("Cerror"));
                // Any status other than exactly "Successful" throws PSException with the
                // ErrorMoveOGWData code, the type and the procedure's message.
                if (!error.Equals("Successful"))
                {
                    throw new PSException((int)ExceptionCodes.ErrorMoveOGWData, string.Format("Error moving data of type {0}: {1}", type, error));
                }
                // When the status is Successful, the move counts as done only if the procedure's
                // return value is 1. Any other value returns false.
                returnValue = result == 1 && result.HasValue;
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally
            {
                // The connection is closed in finally, whether the procedure succeeded, reported
                // an error or threw.
                dataAdapter.CloseConnection();                
            }
            return returnValue;
        }
        
    }
}
