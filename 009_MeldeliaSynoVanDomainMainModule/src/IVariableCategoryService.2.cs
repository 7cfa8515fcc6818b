/*
 * Declares VariableCategory operations: the repository's name, dictionary and list members, plus
 * reading all categories and adding one.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IVariableCategoryService
    {
        VariableCategory GetVariableCategoryByName(string variableCategoryName);
        /// <summary>
        /// Returns IEnumerable rather than List, unlike the read-all members of the other services
        /// in these files.
        /// </summary>
        IEnumerable<VariableCategory> GetVariableCategories();
        void LoadDictionary();
        void ReloadDictionary();
        VariableCategory GetVariableCategoryFromDictionary(string variableCategoryName);
        List<VariableCategory> GetVariableCategory(List<VariableCategory> categoryList);
        void AddVariableCategory(VariableCategory item);
    }
}
