/*
 * Forwards valid-setting operations to an IValidSettingRepository given in the constructor. All
 * four methods, including the read, sit in try blocks whose catch only executes throw;. Every
 * repository exception therefore reaches the caller with its original stack trace, and nothing is
 * traced or wrapped here.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule.ValidSettings
{
    public class ValidSettingService : IValidSettingService
    {
        #region instance members

        private IValidSettingRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public ValidSettingService(IValidSettingRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<ValidSetting> GetValidSettings()
        {
            try
            {
                // ToList runs inside the try, so an error raised while enumerating GetAll's result
                // is rethrown the same way as one from GetAll itself.
                return repository.GetAll().ToList();
            }
            catch
            {
                // throw; rethrows the caught exception unchanged, keeping its stack trace.
                throw;
            }
        }

        public void AddValidSetting(ValidSetting validSetting)
        {
            try
            {
                repository.Add(validSetting);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveValidSetting(ValidSetting validSetting)
        {
            try
            {
                repository.Remove(validSetting);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyValidSetting(ValidSetting validSetting)
        {
            try
            {
                repository.Modify(validSetting);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
