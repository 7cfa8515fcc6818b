/*
 * Encodes a DateTime as a four-byte day number, counted from PQDifTypes.ZERODATETIME and offset by
 * two, followed by the seconds since that day's midnight as an eight-byte double: twelve bytes in
 * all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    public class TIMESTAMPPQDIF : PQDIfBase
    {
        PQDifTypes.UINT4 day = null;
        PQDifTypes.REAL8 sec = null;



        /// <summary>
        /// Need to calculate day from date
        /// Day is UINT4
        /// value 2 = 1 January 1900
        /// </summary>
        /// <param name="datetime"></param>
        public TIMESTAMPPQDIF(DateTime datetime)
        {
            // DateTime subtraction ignores Kind, so the clock reading is used as given, with no
            // conversion to or from UTC. TimeSpan.Days truncates toward zero, so an input half a
            // day before the origin gets Days 0 and the same day number as the origin itself.
            TimeSpan lessdt = datetime - PQDifTypes.ZERODATETIME;
            // For example, a date 36524 days after the origin gives day 36526. Three or more days
            // before the origin the sum turns negative, and the cast wraps it in an unchecked
            // context, so -1 becomes 4294967295.
            day = new PQDifTypes.UINT4((uint)(lessdt.Days + 2));
            // Midnight of the input's own day, used only to measure the time of day.
            DateTime startdatetime = new DateTime(datetime.Year, datetime.Month, datetime.Day);
            TimeSpan lesstime = datetime - startdatetime;
            // For example, at 12:30:15.5 this is 45015.5 seconds; the value stays below 86400
            // because both times fall on the same day.
            sec = new PQDifTypes.REAL8(lesstime.TotalSeconds);
           
        }


        /// <summary>
        /// Writes day then sec with no count prefix, unlike the vector classes; the single zero
        /// byte appears only when a field is null.
        /// </summary>
        public override byte[] ToBinary()
        {
            List<byte> list = new List<byte>();
            if (day != null && sec != null)
            {
                list.AddRange(day.ToBinary().ToList());
                list.AddRange(sec.ToBinary().ToList());
            }
            else
            {
                byte B = (byte)0;
                list.Add(B);

            }
            return list.ToArray();
        }
    }
}
