/*
 * Equality comparers for Client entities and ClientDTOs that match on ClientId, ignoring case and
 * surrounding whitespace. They are meant for Distinct, dictionaries and set operations. Both
 * Equals and GetHashCode use the same normalised key, so items that compare equal also hash
 * equally.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class ClientComparer : IEqualityComparer<Client>
    {
        public bool Equals(Client x, Client y)
        {
            // " AB1 " and "ab1" both become "ab1" here, so they match. A null ClientId on either
            // side throws.
            if (x.ClientId.Trim().ToLower() == y.ClientId.Trim().ToLower())
                return true;
            else
                return false;
        }

        public int GetHashCode(Client obj)
        {
            return obj.ClientId.Trim().ToLower().GetHashCode();
        }
    }


    public class ClientDTOComparer : IEqualityComparer<ClientDTO>
    {
        public bool Equals(ClientDTO x, ClientDTO y)
        {
            // The DTO side uses the same trim-and-lowercase key as ClientComparer, so entity and
            // DTO deduplication agree.
            if (x.ClientId.Trim().ToLower() == y.ClientId.Trim().ToLower())
                return true;
            else
                return false;
        }

        public int GetHashCode(ClientDTO obj)
        {
            return obj.ClientId.Trim().ToLower().GetHashCode();
        }
    }
}
