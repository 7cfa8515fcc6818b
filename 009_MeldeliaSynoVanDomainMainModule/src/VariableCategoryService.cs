/*
 * Forwards every variable-category operation directly to an IVariableCategoryRepository, with no
 * try blocks and no tracing, so each repository exception reaches the caller. Name lookup,
 * dictionary loading, reloading and lookup, list lookup and add are all handled in the repository.
 * Their ordering needs and caching are set there. The trace manager is only stored by the
 * constructor.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class VariableCategoryService : IVariableCategoryService
    {
        #region instance members

        private IVariableCategoryRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public VariableCategoryService(IVariableCategoryRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public VariableCategory GetVariableCategoryByName(string variableCategoryName)
        {
            return repository.GetVariableCategoryByName(variableCategoryName);
        }

        public IEnumerable<VariableCategory> GetVariableCategories()
        {
            // The repository's sequence is returned as is, not copied into a list like the other
            // services' getters, so the caller receives exactly what GetAll yields.
            return repository.GetAll();
        }

        public void LoadDictionary()
        {
            repository.LoadDictionary();
        }

        public void ReloadDictionary()
        {
            repository.ReloadDictionary();
        }

        public VariableCategory GetVariableCategoryFromDictionary(string variableCategoryName)
        {
            // Reads from the repository's dictionary, whose contents depend on LoadDictionary and
            // ReloadDictionary as implemented there.
            return repository.GetVariableCategoryFromDictionary(variableCategoryName);
        }

        public List<VariableCategory> GetVariableCategory(List<VariableCategory> categoryList)
        {
            return repository.GetVariableCategory(categoryList);
        }

        public void AddVariableCategory(VariableCategory item)
        {
            // No handler here, unlike most services in this module, so an add failure propagates
            // as thrown by the repository.
            repository.Add(item);
        }
        #endregion
    }
}
