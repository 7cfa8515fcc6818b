/*
 * Carries a meter's address, time zone and GPS position between a Device entity and an XML form.
 * The Device constructor reads the entity, turning hemisphere-lettered GPS strings into signed
 * doubles and converting the device's time zone through LocationHelper into a zone name plus an
 * index looked up from that name. AssignLocationValues writes the same fields back, turning the
 * GPS doubles into invariant-culture strings. Address and time zone fields travel as XML
 * attributes, while the GPS values have no attribute mapping and are written as child elements.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;
using System.Globalization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class LocationDTO
    {
        /// <summary>
        /// Both coordinates start null, so a document that lacks them deserializes with no
        /// position.
        /// </summary>
        public LocationDTO()
        {
            //set to default the gps value
            GPSLongitude = null;
            GPSLatitude = null;
        }
        /// <summary>
        /// Requires a non-null device. A latitude or longitude that is blank, or that still fails
        /// to parse once its letters are stripped, leaves the property null instead of throwing.
        /// </summary>
        public LocationDTO(Device device)
        {
            this.AddressComments = device.AddressComments;
            this.City = device.City;

            string stringGpsValue;
            Double doubleValue;

            // Verify if the GPS string value contents a double value 
            if (!string.IsNullOrWhiteSpace(device.GPSLatitude))
            {
                // Hemisphere letters are stripped before parsing, so "12.5S" becomes 12.5 and the
                // sign of the south half is applied after parsing.
                stringGpsValue = device.GPSLatitude.Replace("S", String.Empty).Replace("N", String.Empty);
                // Parsing uses the invariant culture, so a comma decimal such as "12,5" fails and
                // the latitude stays null.
                if (Double.TryParse(stringGpsValue, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
                {
                    this.GPSLatitude = device.GPSLatitude.Contains("S") ? -doubleValue : doubleValue;
                }
            }
            if (!string.IsNullOrWhiteSpace(device.GPSLongitude))
            {
                stringGpsValue = device.GPSLongitude.Replace("W", String.Empty).Replace("E", String.Empty);
                if (Double.TryParse(stringGpsValue, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
                {
                    // Same rule as latitude: "73.9W" parses as 73.9 and is stored as -73.9, while
                    // "73.9E" stays positive.
                    this.GPSLongitude = device.GPSLongitude.Contains("W") ? -doubleValue : doubleValue;
                }
            }

            this.LocationAddress1 = device.LocationAddress1;
            this.LocationAddress2 = device.LocationAddress2;
            this.LocationAddress3 = device.LocationAddress3;
            // The index below is looked up from this converted zone, not from device.TimeZone, so
            // these two steps must keep this order.
            this.MeterTimeZone = LocationHelper.GetWindowsZoneFromPSZone(device.TimeZone);
            this.State = device.State;
            this.TimeZoneIndex = LocationHelper.GetTimeZoneIndex(this.MeterTimeZone);
        }
        [XmlAttribute("MeterTimeZone")]
        public string MeterTimeZone { get; set; }
        [XmlAttribute("TimeZoneIndex")]
        public int TimeZoneIndex { get; set; }
        [XmlAttribute("AddressLine1")]
        public string LocationAddress1 { get; set; }
        [XmlAttribute("AddressLine2")]
        public string LocationAddress2 { get; set; }
        [XmlAttribute("AddressLine3")]
        public string LocationAddress3 { get; set; }
        [XmlAttribute("City")]
        public string City { get; set; }
        [XmlAttribute("State")]
        public string State { get; set; }
        [XmlAttribute("AddressComments")]
        public string AddressComments { get; set; }
        public double? GPSLongitude { get; set; }
        public double? GPSLatitude { get; set; }

        /// <summary>
        /// Copies every location field onto the passed device object. The ref parameter itself is
        /// never reassigned.
        /// </summary>
        public void AssignLocationValues(ref Device device)
        {
            device.AddressComments = AddressComments;
            device.City = City;
            device.LocationAddress1 = LocationAddress1;
            device.LocationAddress2 = LocationAddress2;
            device.LocationAddress3 = LocationAddress3;
            device.TimeZone = MeterTimeZone;
            device.State = State;
            // The index is narrowed to short for the entity.
            device.TimeZoneId = (short) TimeZoneIndex;
            // A stored -12.5 is written back as "-12.5", not "12.5S", so a read-then-assign round
            // trip changes the string's form. A missing value is written as null.
            device.GPSLongitude = GPSLongitude.HasValue ? GPSLongitude.Value.ToString(CultureInfo.InvariantCulture) : null;
            device.GPSLatitude = GPSLatitude.HasValue ? GPSLatitude.Value.ToString(CultureInfo.InvariantCulture) : null;
        }
    }
}
