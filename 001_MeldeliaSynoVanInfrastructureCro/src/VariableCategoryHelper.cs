/*
 * Keeps one shared, process-wide list of variable categories that any caller can read, fill or
 * replace.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Global
{
    public static class VariableCategoryHelper
    {
        private static List<VariableCategory> variableCategoryDictionary;

        public static List<VariableCategory> VariableCategoryDictionary
        {
            get
            {
                // The list is created lazily on first read, so a read never returns null, even
                // after null was assigned.
                if (variableCategoryDictionary == null)
                {
                    variableCategoryDictionary = 
                        new List<VariableCategory>();
                }
                return variableCategoryDictionary;
            }
            set
            {
                // Swaps the list for every caller; items added through an earlier reference stay
                // in the old list.
                variableCategoryDictionary = value;
            }
        }

        
    }
}
