/*
 * Reads reading detail rows for one device through the generic expression lookup, or for several
 * devices through a SQL template from ConstantHelper. For the multi-device query, the template's
 * tokens for the device list, schema, table and device column are filled from the id list and the
 * entity mapper. The ids are then bound as @deviceN parameters and each row is mapped with
 * MapEntity.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class ReadingDetailCustomRepository : CustomGenericRepository<ReadingDetail>, IReadingDetailRepository
    {
        public ReadingDetailCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        { }

        public List<ReadingDetail> GetDeviceReadingDetails(string deviceId)
        {
            return GetEntitiesByExpression(c => c.DeviceId == deviceId, deviceId).ToList();
        }

        public List<ReadingDetail> GetDevicesReadingDetails(List<string> ids)
        {
            var whereIds = string.Empty;
            var index = 0;
            // ids must not be null, because this loop runs before the try block and would throw
            // there. For two ids the list text is "@device0, @device1".
            foreach(var id in ids)
            {
                if (string.IsNullOrEmpty(whereIds))
                    whereIds = string.Format("@device{0}", index);
                else
                    whereIds += string.Format(", @device{0}", index);
                index++;
            }

            var query = string.Format(ConstantHelper.GET_READING_DETAILS, whereIds);
            query = query.Replace(ConstantHelper.SCHEMA, Mapper.Schema)
                .Replace(ConstantHelper.TABLE, Mapper.TableName);

            // The device column name is taken from the mapping of the DeviceId property, so the
            // query follows whatever column that property is mapped to.
            var deviceField = Mapper.GetPropertyColumnName(ReflectionHelper.GetPropertyName<string>(() => new ReadingDetail().DeviceId));
            query = query.Replace(ConstantHelper.DEVICEFIELD, deviceField);

            var DataAdapter = new PSDataAdapter();
            DbDataReader dataReader = null;
            try
            {
                var details = new List<ReadingDetail>();
                DataAdapter.SetCommandText(query, System.Data.CommandType.Text);

                for (var i = 0; i < ids.Count; i++)
                    DataAdapter.AddParameterWithValue(string.Format("device{0}", i), ids[i] ?? string.Empty);

                dataReader = DataAdapter.ExecuteDataReader();
                while (dataReader.Read())
                {
                    details.Add(this.MapEntity(dataReader));
                }

                return details;
            }
            catch (Exception ex)
            {
                // The exception text is stored in PSConnection.ErrorMessage before the exception
                // is rethrown unchanged; the finally block still closes the reader and the
                // connection.
                PSConnection.ErrorMessage = ex.ToString();
                throw;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
                if (DataAdapter != null)
                {
                    DataAdapter.CloseConnection();
                }
            }
        }
    }
}
