/*
 * Keeps the variable categories both in the database and in the static list
 * VariableCategoryHelper.VariableCategoryDictionary, which acts as a process-wide cache. Lookups
 * by name or id through the dictionary methods search only that list and never query the database.
 * Every write path (Add, AddItems with a non-empty input) ends with ReloadDictionary, which
 * replaces the list with a fresh GetAll result. GetVariableCategory is the bulk entry point: it
 * inserts whichever names the cache lacks and then hands back the cache. LoadDictionary should run
 * before the dictionary lookups so the list is filled.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class VariableCategoryCustomRepository : CustomGenericRepository<VariableCategory>, IVariableCategoryRepository
    {
        public VariableCategoryCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }


        /// <summary>
        /// Fills the cache lazily. An empty list triggers a full reload; a non-empty one is left as
        /// it is, so rows added to the table by other means are not picked up here.
        /// </summary>
        public void LoadDictionary()
        {
            if (VariableCategoryHelper.VariableCategoryDictionary.Count == 0)
            {
                ReloadDictionary();
            }
        }
        /// <summary>
        /// Return the Dictionary and loads categories in the Category Helper static dictionary
        /// </summary>
        /// <param name="categoryList"></param>
        /// <returns></returns>
        public List<VariableCategory> GetVariableCategory(List<VariableCategory> categoryList)
        {
            List<VariableCategory> NewItems = new List<VariableCategory>();

            foreach (var item in categoryList)
            {
                var varibaleDictionary = VariableCategoryHelper.VariableCategoryDictionary;
                // Names are compared with ==, so matching is exact and case-sensitive. A category
                // counts as new when no cached entry has its name.
                if (varibaleDictionary.Where(r => r.VariableCategoryName == item.VariableCategoryName).ToList().Count == 0)
                {
                    NewItems.Add(item);
                }
            }

            //Insert new items in database - dictionary is reloaded
            if (NewItems.Count > 0)
            {
                // AddItems inserts with primary key errors ignored and then reloads the cache, so
                // the list returned below includes the new rows.
                AddItems(NewItems);
            }

       

            // Returns the whole cached list, not only the categories passed in.
            return VariableCategoryHelper.VariableCategoryDictionary;
        }



        /// <summary>
        /// Appends to the caller's list rather than building a new one, and drops rows for which
        /// MapEntity returns null.
        /// </summary>
        private void SelectVariableCategory(List<VariableCategory> result, string command)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            try
            {
                adapter.SetCommandText(command, CommandType.Text);

                reader = adapter.ExecuteDataReader();
                while (reader.Read())
                {
                    VariableCategory entity = MapEntity(reader, false);
                    if (entity != null)
                    {
                        result.Add(entity);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the variable category that has the given name.
        /// </summary>
        /// <param name="variableCategoryName"></param>
        /// <returns></returns>
        public VariableCategory GetVariableCategoryByName(string variableCategoryName)
        {
            PSDataAdapter adapter = new PSDataAdapter();
            DbDataReader reader = null;
            VariableCategory deviceEntity = null;
            DeviceUserDefinedFieldsRepository deviceUserDefinedFieldsRepository = new DeviceUserDefinedFieldsRepository(TraceManager);
            LastReadCustomRepository lastReadRepository = new LastReadCustomRepository(TraceManager);



            try
            {
                // Parameterised lookup that goes to the database directly, bypassing the cached
                // list.
                adapter.SetCommandText("SELECT VAR_CATEGORY_ID, VAR_CATEGORY_NAME, VARIABLE_TYPE FROM VARIABLE_CATEGORY WHERE VAR_CATEGORY_NAME = @Category", CommandType.Text);
                adapter.AddParameterWithValue("Category", variableCategoryName);
                reader = adapter.ExecuteDataReader();


                // Only the first matching row is mapped. Null is returned when no row has the
                // name.
                if (reader.Read())
                {
                    //read variable category entity
                    deviceEntity = MapEntity(reader, false);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return deviceEntity;
        }




        public virtual bool AddItems(IEnumerable<VariableCategory> items)
        {
            bool result = false;
            // An empty input returns true without touching the database or the cache.
            if (items.Count() == 0)
            {
                return true;
            }

           foreach (var category in items)
            {
                // Each item is added with primary key errors ignored. The result is true when at
                // least one add reports success.
                if (base.Add(category, true))
                    result = true;
            }

           // The cache is reloaded once after the whole batch, not after each insert.
           ReloadDictionary();

            return result;
        }

        /// <summary>
        /// Add with primarykey validation.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual bool Add(VariableCategory item, bool ignorePrimaryKeyError=false)
        {
            // Reloads the cache after every single add, whether or not the add succeeded.
            bool success = base.Add(item,ignorePrimaryKeyError);
            ReloadDictionary();
            return success;
        }

        public void ReloadDictionary()
        {
            // Replaces the list reference instead of editing the list in place, so code still
            // holding the old list keeps the old contents.
            VariableCategoryHelper.VariableCategoryDictionary = GetAll().ToList();
        }
             
        public VariableCategory GetVariableCategoryFromDictionary(string variableCategoryName)
        {
            // Searches only the cached list. List.Find returns null when no entry has this name,
            // including when the cache has not been loaded.
            return VariableCategoryHelper.VariableCategoryDictionary.Find(x => x.VariableCategoryName == variableCategoryName);
        }

        public VariableCategory GetVariableCategoryFromDictionary(short variableCategoryId)
        {
            // Same cache-only search, by numeric id. Returns null when no entry has that id.
            return VariableCategoryHelper.VariableCategoryDictionary.Find(x => x.VariableCategoryId == variableCategoryId);
        }       

    }
}
