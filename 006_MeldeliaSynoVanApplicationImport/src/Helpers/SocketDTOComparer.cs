/*
 * Compares SocketDTOs by SocketId, ignoring case and outer whitespace. This is the same rule
 * SocketComparer applies to entities, so DTO and entity deduplication agree.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class SocketDTOComparer : IEqualityComparer<SocketDTO>
    {
        public bool Equals(SocketDTO x, SocketDTO y)
        {
            if (x.SocketId.Trim().ToLower() == y.SocketId.Trim().ToLower())
                return true;
            else
                return false;
        }

        public int GetHashCode(SocketDTO obj)
        {
            return obj.SocketId.Trim().ToLower().GetHashCode();
        }
    }
}
