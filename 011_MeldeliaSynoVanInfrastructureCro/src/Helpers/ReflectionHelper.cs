using System;
using System.Linq.Expressions;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Name of the property an expression reads, e.g. "DeviceId" for () => new Device().DeviceId.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression)
                body = ((UnaryExpression)body).Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
