/*
 * Compares Socket entities by SocketId, ignoring case and leading or trailing whitespace. Equals
 * and GetHashCode use the same normalised key.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class SocketComparer : IEqualityComparer<Socket>
    {
        public bool Equals(Socket x, Socket y)
        {
            if (x.SocketId.Trim().ToLower() == y.SocketId.Trim().ToLower())
                return true;
            else
                return false;
        }

        public int GetHashCode(Socket obj)
        {
            return obj.SocketId.Trim().ToLower().GetHashCode();
        }
    }
}
