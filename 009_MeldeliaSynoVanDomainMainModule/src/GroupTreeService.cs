/*
 * Gives callers access to group trees stored in a repository. The two reads materialize
 * repository.GetAll with ToList, and add, remove, modify and the single lookup pass their argument
 * straight to the repository. No method here calls Commit, unlike the register and settings
 * services, so whether a change is saved is left to the repository or its caller. Each try block
 * only rethrows, so repository exceptions reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class GroupTreeService : IGroupTreeService
    {
        private IGroupTreeRepository repository;
        private ITraceManager traceManager;

        public GroupTreeService(IGroupTreeRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<GroupTree> GetGroupTrees()
        {

            return repository.GetAll().ToList();

        }

        /// <summary>
        /// Keeps only trees whose LevelId appears in levelIds. For levelIds {"A","B"} and trees
        /// with LevelId A, C and B, the result holds the A and B trees, and an empty levelIds gives
        /// an empty list.
        /// </summary>
        public List<GroupTree> GetGroupTreesByLevelIds(List<string> levelIds)
        {
            return repository.GetAll().Where(x => levelIds.Contains(x.LevelId)).ToList();
        }

        public void AddGroupTree(GroupTree groupTree)
        {
            // The bare catch rethrows with throw;, which keeps the original stack trace. The same
            // pattern in the methods below adds no handling either.
            try
            {
                repository.Add(groupTree);
            }
            catch
            {
                throw;
            }

        }

        public void RemoveGroupTree(GroupTree groupTree)
        {
            try
            {
                repository.Remove(groupTree);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up by the decimal seqNum key and returns whatever the repository yields for it.
        /// </summary>
        public GroupTree GetGroupTreeById(decimal seqNum)
        {
            try
            {
                return repository.GetGroupTreeById(seqNum);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyGroupTree(GroupTree groupTree)
        {

            try
            {
                repository.Modify(groupTree);

            }
            catch
            {
                throw;
            }

        }
    }
}
