using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    /// <summary>
    /// Last export dates service
    /// </summary>
    public class LastExportDateService : ILastExportDateService
    {
        /// <summary>
        /// Both are set only by the constructor.
        /// </summary>
        private ILastExportDateRepository repository;
        private ITraceManager traceManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="traceManager"></param>
        public LastExportDateService(ILastExportDateRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Gets LastExportDates collection
        /// </summary>
        /// <returns></returns>
        public List<LastExportDate> GetLastExportDates()
        {
            try
            {
                // A failed load traces code 11000 and returns null.
                return this.repository.GetAll().ToList();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11000, "Error Loading Last export dates", ex), "");
                return null;
            }
        }

        /// <summary>
        /// Adds a LastExportDate object
        /// </summary>
        /// <param name="lastExportDate"></param>
        public void AddLastExportDate(LastExportDate lastExportDate)
        {
            // The copy built below is never used; the caller's object itself is what gets added.
            LastExportDate tempLastExportDate;
            try
            {
                tempLastExportDate = new LastExportDate();
                tempLastExportDate.DeviceId = lastExportDate.DeviceId;
                tempLastExportDate.Type = lastExportDate.Type;
                tempLastExportDate.ExportDate = lastExportDate.ExportDate;
                // The caller's instance is handed to the repository.
                this.repository.Add(lastExportDate, false);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                // Each method here traces its own error code, from 11001 to 11005.
                this.traceManager.TraceError(new PSException(11001, "Error Saving LastExportDate", ex), "");
            }
        }

        /// <summary>
        /// Removes an LastExportDate
        /// </summary>
        /// <param name="lastExportDate"></param>
        public void RemoveLastExportDate(LastExportDate lastExportDate)
        {
            try
            {
                this.repository.Remove(lastExportDate);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11002, "Error Removing LastExportDate", ex), "");
            }
        }

        /// <summary>
        /// Adds a LastExportDates collection
        /// </summary>
        /// <param name="lastExportDates"></param>
        public void AddLastExportDates(List<LastExportDate> lastExportDates)
        {
            try
            {
                // A null or failing list is traced with 11003 and nothing is rethrown.
                this.repository.AddItems(lastExportDates);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new PSException(11003, "Error Saving LastExportDates", ex), "");
            }
        }

        /// <summary>
        /// Gets All export dates for a specific device
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<LastExportDate> GetDeviceLastExportDates(string deviceId)
        {
            try
            {
                // The device id appears in the traced message, so a null id still formats without
                // throwing.
                return repository.GetDeviceLastExportDates(deviceId);
            }
            catch (Exception ex)
            {
                // Null is returned on failure; callers must tell this apart from an empty result.
                this.traceManager.TraceError(new PSException(11004, String.Format("Error Loading LastExportDates for device {0}", deviceId), ex), "");
                return null;
            }
        }

        /// <summary>
        /// Modifies Last export date
        /// </summary>
        /// <param name="lastExportDate"></param>
        public void ModifyLastExportDate(LastExportDate lastExportDate)
        {
            try
            {
                // Commit follows Modify, so each update is saved on its own.
                this.repository.Modify(lastExportDate);
                this.repository.Commit();
            }
            catch (Exception ex)
            {
                // lastExportDate.DeviceId is read here, so a null argument throws again inside the
                // catch.
                this.traceManager.TraceError(new PSException(11005, String.Format("Error updating LastExportDates for device {0}", lastExportDate.DeviceId), ex), "");
            }
        }

        /// <summary>
        /// Gets first export date for specific devices
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <returns></returns>
        public DateTime GetCMEPLastExportDate(List<string>deviceIds)
        {
            try
            {
                // Errors propagate to the caller; DateTime cannot be null, so a failure has no
                // sentinel value.
                return repository.GetCMEPLastExportDate(deviceIds);
                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets first CMEP export date. This command is used when the user has not
        /// customized a workstation device list to pull CMEP data for
        /// </summary>
        /// <returns></returns>
        public DateTime GetCMEPLastExportDate()
        {
            try
            {
                // Same as the overload above: exceptions reach the caller unchanged.
                return repository.GetCMEPLastExportDate();
            }
            catch
            {
                throw;
            }
        }
    }
}
