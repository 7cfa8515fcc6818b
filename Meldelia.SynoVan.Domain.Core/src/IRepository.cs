/*
 * Declares the storage contract for one reference type T: add one item or many, remove and modify
 * it, and read it back in one of four ways. These are all items, by specification, by a filter
 * expression, or a page ordered by a key selector, which can be combined with a filter.
 * StoreContext exposes the IContext the store works through.
 */
namespace Meldelia.SynoVan.Domain.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Meldelia.SynoVan.Domain.Core.Specification;

    /// <summary>
    /// Store of one entity type. The 015 repositories implement it on top of CustomGenericRepository.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        IContext StoreContext { get; }
        bool Add(T item, bool ignorePrimaryKeyError = false);
        bool AddItems(IEnumerable<T> items);
        void Remove(T item);
        bool Modify(T item);
        IEnumerable<T> GetAll();
        IEnumerable<T> GetBySpec(ISpecification<T> specification);
        /// <summary>
        /// S is the type of the ordering key and is inferred from orderByExpression; ascending
        /// picks the direction of that key.
        /// </summary>
        IEnumerable<T> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<T, S>> orderByExpression, bool ascending);
        IEnumerable<T> GetFilteredElements(Expression<Func<T, bool>> filter);
        IEnumerable<T> GetFilteredElements<S>(Expression<Func<T, bool>> filter, int pageIndex, int pageCount, Expression<Func<T, S>> orderByExpression, bool ascending);
    }
}
