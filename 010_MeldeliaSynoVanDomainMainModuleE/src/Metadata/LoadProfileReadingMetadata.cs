/*
 * Describes how each field of a load profile reading is shown and validated. Each property pairs a
 * DataAnnotations Display attribute, whose Name is a key looked up on the Language resource type,
 * with a ColumnMetadataAttribute that gives the column name, caption, visibility and required
 * flag. Every property is marked Required, and the reading's timestamp is split into separate
 * integer parts.
 */
using Meldelia.SynoVan.Domain.Core.Entities.Metadata;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.Metadata
{
    /// <summary>
    /// Only the attributes carry meaning here; the properties hold no logic, and their column names
    /// match the property names except for DeviceId.
    /// </summary>
    public class LoadProfileReadingMetadata
    {
        /// <summary>
        /// This is the one property with no Display attribute, so it has no localized caption; it
        /// is also hidden.
        /// </summary>
        [ColumnMetadataAttribute(
        ColumnName = "ReadingDetailId",
        ColumnCaption = "ReadingDetailId",
        Visible = false,
        Required = true)]
        public int ReadingDetailId { get; set; }

        /// <summary>
        /// ColumnName is the dotted path ReadingDetail.DeviceId, unlike every other column here,
        /// which repeats its property name.
        /// </summary>
        [Display(Name = "Caption_DeviceId", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "ReadingDetail.DeviceId",
        ColumnCaption = "DeviceId",
        Visible = true,
        Required = true)]
        public string DeviceId { get; set; }

        [Display(Name = "Caption_IdVar", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "IdVar",
        ColumnCaption = "IdVar",
        Visible = true,
        Required = true)]
        public string IdVar { get; set; }

        /// <summary>
        /// The raw value is hidden, while usage and demand below are visible, yet it still has a
        /// localized caption.
        /// </summary>
        [Display(Name = "Caption_ReadingValue", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "ReadingValue",
        ColumnCaption = "ReadingValue",
        Visible = false,
        Required = true)]
        public double ReadingValue { get; set; }

        /// <summary>
        /// Property and column are both ReadingUsage, but the caption and resource key use the
        /// shorter Usage; ReadingDemand follows the same pattern.
        /// </summary>
        [Display(Name = "Caption_Usage", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "ReadingUsage",
        ColumnCaption = "Usage",
        Visible = true,
        Required = true)]
        public double ReadingUsage { get; set; }
        
        [Display(Name = "Caption_Demand", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "ReadingDemand",
        ColumnCaption = "Demand",
        Visible = true,
        Required = true)]
        public double ReadingDemand { get; set; }

        /// <summary>
        /// Year through Minute hold the timestamp as separate integers, and no range attributes are
        /// declared, so a month of 13 or a minute of 60 is not rejected here.
        /// </summary>
        [Display(Name = "Caption_Year", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "Year",
        ColumnCaption = "Year",
        Visible = true,
        Required = true)]
        public int Year { get; set; }

        [Display(Name = "Caption_Month", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "Month",
        ColumnCaption = "Month",
        Visible = true,
        Required = true)]
        public int Month { get; set; }

        [Display(Name = "Caption_Day", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "Day",
        ColumnCaption = "Day",
        Visible = true,
        Required = true)]
        public int Day { get; set; }

        [Display(Name = "Caption_Hour", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "Hour",
        ColumnCaption = "Hour",
        Visible = true,
        Required = true)]
        public int Hour { get; set; }

        [Display(Name = "Caption_Minute", ResourceType = typeof(Language))]
        [ColumnMetadataAttribute(
        ColumnName = "Minute",
        ColumnCaption = "Minute",
        Visible = true,
        Required = true)]
        public int Minute { get; set; }
    }
}
