using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    /// <summary>
    /// Readings of one device are duplicates when variable name, type and date match; the name
    /// ignores case and surrounding spaces.
    /// </summary>
    public class ReadingDTOComparer : IEqualityComparer<ReadingDTO>
    {
        public bool Equals(ReadingDTO x, ReadingDTO y)
        {
            return x.VariableName.Trim().ToLower() == y.VariableName.Trim().ToLower() && x.VariableType == y.VariableType && x.ReadingDate == y.ReadingDate;
        }

        public int GetHashCode(ReadingDTO obj)
        {
            return obj.VariableName.Trim().ToLower().GetHashCode() + obj.VariableType.GetHashCode() + obj.ReadingDate.GetHashCode();
        }
    }
}
