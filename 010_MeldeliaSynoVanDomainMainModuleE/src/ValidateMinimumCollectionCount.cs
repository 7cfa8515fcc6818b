/*
 * A validation attribute that passes only when the value is a list holding at least the given
 * number of elements.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class ValidateMinimumCollectionCount : ValidationAttribute
    {
        private readonly int minElements;

        public ValidateMinimumCollectionCount(int minElements)
        {
            this.minElements = minElements;
        }

        public override bool IsValid(object value)
        {
            // A null value, or any value that is not an IList, fails validation.
            var list = value as IList;
            return list != null && list.Count >= minElements;
        }
    }
}
