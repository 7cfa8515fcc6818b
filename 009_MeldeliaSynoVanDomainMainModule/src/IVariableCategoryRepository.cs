/*
 * Declares storage for VariableCategory entities. It adds a by-name query, void load and reload
 * members, a by-name lookup named for the dictionary, and a query that takes a category list.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IVariableCategoryRepository : IRepository<VariableCategory>, IUnitOfWork
    {
        VariableCategory GetVariableCategoryByName(string variableCategoryName);
        void LoadDictionary();
        void ReloadDictionary();
        /// <summary>
        /// Takes and returns lists of VariableCategory rather than names.
        /// </summary>
        List<VariableCategory> GetVariableCategory(List<VariableCategory> categoryList);
        VariableCategory GetVariableCategoryFromDictionary(string variableCategoryName);
    }
}
