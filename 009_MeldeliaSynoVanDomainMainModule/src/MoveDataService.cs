/*
 * Wraps an IMoveDataRepository that checks for, counts and moves data items of a given PSVarType.
 * Each method catches repository exceptions, traces them and returns false or 0. Callers therefore
 * cannot tell a failure from an empty result by the return value alone.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class MoveDataService : IMoveDataService
    {
        private IMoveDataRepository repository;
        private ITraceManager traceManager;

        public MoveDataService(IMoveDataRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public bool HasItemsToMove(PSVarType type)
        {
            try
            {
                return repository.HasItemsToMove(type); ;
            }
            catch(Exception ex)
            {
                // Code 11001 is used only here; the false returned looks the same as having
                // nothing to move.
                traceManager.TraceError(new PSException(11001, $"Error getting items to move for {type}.", ex));
                return false;
            }
        }

        public bool MoveItems(PSVarType type)
        {
            try
            {
                return repository.MoveItems(type); ;
            }
            catch(Exception ex)
            {
                // A message containing "Error Primary Key" is logged only as a warning that
                // another workstation is running the same move. Any other failure becomes error
                // 11002. Both cases return false.
                if(ex.Message.Contains("Error Primary Key"))
                    traceManager.TraceWarning("There are other workstation running this service", $"Moving data for {type}.");
                else
                    traceManager.TraceError(new PSException(11002, $"Error moving data for {type}.", ex));

                return false;
            }
        }

        public double ItemsToMove(PSVarType type)
        {
            try
            {
                return repository.ItemsToMove(type);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11003, $"Error getting items to move for {type}.", ex));
                // A zero on failure looks the same as nothing to move. ResidentialItemsToMove
                // below does the same and shares code 11003.
                return 0;
            }
        }

        public int ResidentialItemsToMove(PSVarType type)
        {
            try
            {
                return repository.ResidentialItemsToMove(type);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11003, $"Error getting items to move for {type}.", ex));
                return 0;
            }
        }
    }
}
