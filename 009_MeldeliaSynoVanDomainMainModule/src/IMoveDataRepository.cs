/*
 * Four operations keyed by a PSVarType; unlike the other repositories here, it inherits neither
 * IRepository nor IUnitOfWork.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IMoveDataRepository
    {
        bool HasItemsToMove(PSVarType type);
        bool MoveItems(PSVarType type);
        double ItemsToMove(PSVarType type);
        int ResidentialItemsToMove(PSVarType type);
    }
}
