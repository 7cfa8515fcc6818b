/*
 * Forwards unit-of-measure operations to an IUomRepository given in the constructor. GetUomById
 * and each write run in a try block whose catch only executes throw;. That rethrows the same
 * exception with its stack trace, so repository failures reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class UomService : IUomService
    {
        #region instance members

        private IUomRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public UomService(IUomRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<Uom> GetUoms()
        {
            // ToList copies the items into a new list on each call, so adding to or removing from
            // the result does not change the repository's contents.
            return repository.GetAll().ToList();
        }

        public List<Uom> GetUomsByList(List<string> uoms)
        {
            // Keeps each stored Uom whose UomName passes uoms.Contains. Duplicate names in uoms
            // add nothing: {"kWh","kWh"} yields each stored kWh unit once. An empty uoms yields an
            // empty list.
            return repository.GetAll().Where(x => uoms.Contains(x.UomName)).ToList();
        }

        public void AddUom(Uom uom)
        {
            try
            {
                repository.Add(uom);
            }
            catch
            {
                // throw; without an operand rethrows the caught exception as is, preserving its
                // original stack trace.
                throw;
            }
        }

        public void RemoveUom(Uom uom)
        {
            try
            {
                repository.Remove(uom);
            }
            catch
            {
                throw;
            }
        }

        public Uom GetUomById(string uom)
        {
            try
            {
                return repository.GetUomById(uom);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyUom(Uom uom)
        {
            try
            {
                repository.Modify(uom);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
