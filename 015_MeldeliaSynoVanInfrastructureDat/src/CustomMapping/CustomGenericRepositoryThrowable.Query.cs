/*
 * Gives CustomGenericRepositoryThrowable the IRepository query members. Each one throws
 * NotImplementedException as soon as it is called, before any argument is looked at, so null or
 * out-of-range arguments produce the same exception.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.Core.Specification;

    /// <summary>
    /// The IRepository members the throwable repository does not support, as in CustomGenericRepository.
    /// </summary>
    public partial class CustomGenericRepositoryThrowable<TEntity>
    {
        public IContext StoreContext
        {
            // Even reading the property throws, so any code that reads StoreContext, including
            // code that only checks it for null, fails here.
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<TEntity> GetBySpec(ISpecification<TEntity> specification)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TEntity> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TEntity> GetFilteredElements(Expression<Func<TEntity, bool>> filter)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TEntity> GetFilteredElements<S>(Expression<Func<TEntity, bool>> filter, int pageIndex, int pageCount, Expression<Func<TEntity, S>> orderByExpression, bool ascending)
        {
            throw new NotImplementedException();
        }
    }
}
