/*
 * Service contract for Group with list, add, modify and remove calls, a filter by string levelId,
 * and the same decimal seqNum lookup as IGroupRepository.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IGroupService
    {
        List<Group> GetGroups();

        List<Group> GetGroupsByLevelId(string levelId);

        void AddGroup(Group group);

        void ModifyGroup(Group group);

        void RemoveGroup(Group group);

        Group GetGroupById(decimal seqNum);
    }
}
