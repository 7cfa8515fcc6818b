/*
 * Domain service for groups over an injected IGroupRepository. It offers listing, a filter by
 * level, lookup by sequence number, and add, remove and modify. Write and lookup errors are
 * rethrown unchanged.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class GroupService : IGroupService
    {
        private IGroupRepository repository;
        private ITraceManager traceManager;
        public GroupService(IGroupRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        public List<Group> GetGroups()
        {

            return repository.GetAll().ToList();
        }

        public List<Group> GetGroupsByLevelId(string levelId)
        {
            // Applies the LevelId filter to the full GetAll sequence before building the list, so
            // a level with no groups gives an empty list.
            return repository.GetAll().Where(x => x.LevelId == levelId).ToList();
        }

        public void AddGroup(Group group)
        {
            try
            {
                repository.Add(group, false);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveGroup(Group group)
        {
            try
            {
                repository.Remove(group);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Groups are looked up by a decimal sequence number, not by the string ids used for
        /// devices and clients.
        /// </summary>
        public Group GetGroupById(decimal seqNum)
        {
            try
            {
                return repository.GetGroupById(seqNum);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyGroup(Group group)
        {
            try
            {
                // Any exception from Modify is rethrown as is, so the caller must handle update
                // failures.
                repository.Modify(group);
            }
            catch
            {
                throw;
            }

        }
    
    }
}
