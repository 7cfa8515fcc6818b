namespace Meldelia.SynoVan.Domain.Core.Entities.Metadata
{
    using System;

    /// <summary>
    /// Describes how an entity property is shown as a grid column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ColumnMetadataAttribute : Attribute
    {
        public string ColumnName { get; set; }
        public string ColumnCaption { get; set; }
        public bool Visible { get; set; }
        public bool Required { get; set; }
    }
}
