using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IVariableCategoryService
    {
        /// <summary>
        /// Get a variableCategory by its name
        /// </summary>
        /// <param name="variableCategoryName">Name of the variableCategory</param>
        /// <returns>Null or the variableCategory instance</returns>
        VariableCategory GetVariableCategoryByName(string variableCategoryName);

        IEnumerable<VariableCategory> GetVariableCategories();

        /// <summary>
        /// Loads the name-keyed cache that GetVariableCategoryFromDictionary reads from.
        /// </summary>
        void LoadDictionary();

        /// <summary>
        /// Refreshes that cache, for when categories change after loading.
        /// </summary>
        void ReloadDictionary();

        /// <summary>
        /// Cached lookup by name, as distinct from GetVariableCategoryByName, which goes to the
        /// repository.
        /// </summary>
        VariableCategory GetVariableCategoryFromDictionary(string variableCategoryName);

        List<VariableCategory> GetVariableCategory(List<VariableCategory> categoryList);

        void AddVariableCategory(VariableCategory item);
    }
}
