/*
 * Service contract for GroupTree with list, add, modify and remove calls and the repository's
 * decimal seqNum lookup. Its filter takes a list of level ids, where IGroupService takes a single
 * levelId.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IGroupTreeService
    {
        List<GroupTree> GetGroupTrees();

        List<GroupTree> GetGroupTreesByLevelIds(List<string> levelIds);

        void AddGroupTree(GroupTree groupTree);

        void ModifyGroupTree(GroupTree groupTree);

        void RemoveGroupTree(GroupTree groupTree);

        GroupTree GetGroupTreeById(decimal seqNum);
    }
}
