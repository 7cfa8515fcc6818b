/*
 * Lists the languages the program can choose between, numbered from 1, so an unset PSLanguage
 * holds 0 and matches no named language.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;

//-------------------------------------------------------------------------------------------------
namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization
{
    //---------------------------------------------------------------------------------------------
    /// <summary>
    /// Language Enumeration
    /// </summary>
    public enum PSLanguage
    {
        /// <summary>
        /// Fixed numbers keep each language's value stable if members are reordered.
        /// </summary>
        English = 1,
        Spanish = 2,
        Portugues = 3
    }
}
//-------------------------------------------------------------------------------------------------
