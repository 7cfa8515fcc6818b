namespace Meldelia.SynoVan.Domain.Core.Entities
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Collection property of an entity. Clear removes the items one by one, so the owner's
    /// CollectionChanged handler sees every removed item (a plain Reset carries none).
    /// </summary>
    public class TrackableCollection<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            for (int i = Count - 1; i >= 0; i--)
                RemoveItem(i);
        }
    }
}
