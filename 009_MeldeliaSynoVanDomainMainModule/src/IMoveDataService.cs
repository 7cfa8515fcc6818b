/*
 * Declares the same four PSVarType operations and signatures as IMoveDataRepository; ItemsToMove
 * returns double while ResidentialItemsToMove returns int.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IMoveDataService
    {
        bool HasItemsToMove(PSVarType type);
        bool MoveItems(PSVarType type);
        double ItemsToMove(PSVarType type);
        int ResidentialItemsToMove(PSVarType type);
    }
}
