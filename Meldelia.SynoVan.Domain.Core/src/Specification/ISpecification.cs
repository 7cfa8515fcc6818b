namespace Meldelia.SynoVan.Domain.Core.Specification
{
    /// <summary>
    /// A query criterion over entities of type T (IRepository.GetBySpec).
    /// </summary>
    public interface ISpecification<T> where T : class
    {
    }
}
