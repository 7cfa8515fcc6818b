/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE.MapObjects
{
    public class Class1
    {
    }
}
