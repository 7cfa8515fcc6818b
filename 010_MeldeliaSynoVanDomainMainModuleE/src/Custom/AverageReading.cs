namespace Meldelia.SynoVan.Domain.MainModule.Entities.Custom
{
    /// <summary>
    /// Average load profile value of one time of day (TimeShort) for a day type.
    /// </summary>
    public class AverageReading
    {
        public string TimeShort { get; set; }
        public double Value { get; set; }
        public string DayTypeId { get; set; }
    }
}
