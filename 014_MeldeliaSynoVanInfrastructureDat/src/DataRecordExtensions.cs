using System;
using System.Data;

namespace Meldelia.SynoVan.Infrastructure.Data.Core
{
    /// <summary>
    /// Metodos de extencion para la clase IDataRecord
    /// </summary>
    public static class DataRecordExtensions
    {
        /// <summary>
        /// Returns if Idatarecord has the column specified in the arguments, isDetail parameter
        /// used to specify reader detail and avoid the first coincidence, IsDetail true will
        /// return the last column index
        /// </summary>
        /// <param name="dr"> Instan of IDataRecord with the data </param>
        /// <param name="columnName"> specifiy the column </param>
        /// <param name="isDetail"> specify true if the detail tabl is wanted </param>
        /// <returns></returns>
        public static int HasColumn(this IDataReader dr, string columnName, bool isDetail)
        {
            // -1 means the column is absent; names are compared case-insensitively.
            int index = -1;
            for (int i = 0; i < dr.FieldCount; i++)
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Joined result sets can repeat a column name; isDetail chooses the last match
                    // instead of the first.
                    if (!isDetail)
                        return i;
                    else
                        index = i;
                }
            return index;
        }
    }
}
