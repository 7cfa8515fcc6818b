/*
 * Decodes fixed-layout MV90 binary records: two-byte big-endian integers, space-padded ASCII-style
 * numbers, decimals and dates, plus blocks of interval readings. It also classifies a record by
 * its numeric code and splits device identifiers into a base id and a channel number. The frame
 * factory and record classes call these methods with byte offsets into one record buffer. Every
 * reader copies its slice out first, so the caller's buffer is never changed. Offsets and lengths
 * are not checked, so a slice past the end of the buffer throws from Array.Copy.
 */
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper
{
    public static class MV90Helper
    {
        /// <summary>
        /// Reads two bytes and reverses them before BitConverter, which uses host byte order. On a
        /// little-endian host, bytes 0x01 0x02 give 258. The reader advances by two bytes.
        /// </summary>
        public static int GetInt16Value(BinaryReader binaryReader)
        {
            byte[] byteArray = binaryReader.ReadBytes(2);
            Array.Reverse(byteArray);

            int value = BitConverter.ToInt16(byteArray, 0);

            return value;
        }

        /// <summary>
        /// Reverses only when needReverse is set, for big-endian fields such as the record header.
        /// BitConverter.ToInt16 reads only the first two bytes of the slice, so any length above 2
        /// is ignored and a length below 2 throws.
        /// </summary>
        public static int GetInt16Value(byte[] data, int start, int length, bool needReverse = false)
        {
            byte[] byteArray = GetArray(data, start, length);
            if (needReverse)
            {
                Array.Reverse(byteArray);            
            }

            int value = BitConverter.ToInt16(byteArray, 0);

            return value;
        }

        /// <summary>
        /// Returns a new array so callers can reverse or parse it in place without touching the
        /// record data.
        /// </summary>
        public static byte[] GetArray(byte[] data, int start, int length)
        {
            byte[] array = new byte[length];
            Array.Copy(data, start, array, 0, length);

            return array;
        }

        /// <summary>
        /// Builds a blank outgoing record: recordLength space characters, encoded, with the
        /// big-endian length in bytes 0-1 and the record code in bytes 2-3. The byte count equals
        /// recordLength only for a one-byte-per-character encoding.
        /// </summary>
        public static byte[] GetDataBase(Int16 recordLength, Int16 recordCode, Encoding encoding)
        {
            string payload = new string(Convert.ToChar(" "), recordLength);
           
            byte[] bytes = encoding.GetBytes(payload);

            byte[] lengthBytes = BitConverter.GetBytes(recordLength);
            Array.Reverse(lengthBytes);

            byte[] sequenceNoBytes = BitConverter.GetBytes(recordCode);
            Array.Reverse(sequenceNoBytes);

            Array.Copy(lengthBytes, 0, bytes, 0, 2);
            Array.Copy(sequenceNoBytes, 0, bytes, 2, 2);

            return bytes;
        }

        /// <summary>
        /// Text that fails int.TryParse, such as blanks or letters, gives 0 rather than an error.
        /// Leading and trailing spaces are allowed by the default number style.
        /// </summary>
        public static int GetNumericIntValue(byte[] data, int start, int length, Encoding encoding)
        {
            int returnValue = 0;
            string text = encoding.GetString(MV90Helper.GetArray(data, start, length));

            int.TryParse(text, out returnValue);

            return returnValue;
        }

        /// <summary>
        /// The last decimalPos characters of the field are the implied fraction. For example,
        /// length 7, decimalPos 2 and text 0012345 give integral 00123 = 123 and fraction 45, so
        /// 123 + 45/100 = 123.45.
        /// </summary>
        public static double GetDecimalValue(byte[] data, int start, int length, Encoding encoding, int decimalPos)
        {
            int integralPart = MV90Helper.GetNumericIntValue(data, start, length - decimalPos, encoding);

            double returnValue = 0;

            if (decimalPos != 0)
            {
                int decimalPart = MV90Helper.GetNumericIntValue(data, start + (length - (decimalPos)), decimalPos, encoding);
                double pow = Math.Pow(10, decimalPos);
                
                returnValue = Convert.ToDouble(integralPart) + (Convert.ToDouble(decimalPart) / pow);
            }
            else
            {
                returnValue = integralPart;
            }

            return returnValue;
        }

        /// <summary>
        /// Reads intervalDataNumber consecutive readings starting at offset start, each a
        /// big-endian Int16 value. Each value is followed by optional status words unless the block
        /// holds 96 readings. With 96×2, 48×4 or 32×6 bytes, each layout uses the same 192 bytes.
        /// </summary>
        public static List<Reading> GetReadigns(int intervalDataNumber, bool channelStatus, bool intervalStatus, byte[] data, int start, DateTime? startOn, int noIntervals)
        {
            List<Reading> readings = new List<Reading>();

            for (int i = 1; i <= intervalDataNumber; i++)
            {
                Reading reading = new Reading();

                byte[] array = MV90Helper.GetArray(data, start, 2);
                array = array.ToArray().Reverse().ToArray();
                // startOn must have a value, or .Value throws. Because startOn is a local copy,
                // advancing it here does not change the caller's variable.
                reading.ReadingDateTime = startOn.Value;

                // The step is whole minutes per interval within an hour: noIntervals 4 gives 15,
                // and 0 throws DivideByZeroException.
                int minuteInterval = (60 / noIntervals);
                startOn = startOn.Value.AddMinutes(minuteInterval);
                reading.ReadingValue = BitConverter.ToInt16(array, 0);

                start = start + 2;
                // A 96-reading block has no room for status words, so the status flags are ignored
                // in that case.
                if (intervalDataNumber != 96)
                {
                    if (channelStatus)
                    {
                        array = MV90Helper.GetArray(data, start, 2);
                        Array.Reverse(array);
                        reading.ChannelStatusValue = BitConverter.ToInt16(array, 0);
                        start = start + 2;
                    }

                    if (intervalStatus)
                    {
                        array = MV90Helper.GetArray(data, start, 2);
                        Array.Reverse(array);
                        reading.IntervalStatusValue = BitConverter.ToInt16(array, 0);
                        start = start + 2;
                    }
                }

                readings.Add(reading);
            }

            return readings;
        }

        /// <summary>
        /// Maps a record code to a frame type. Code 1 is the customer header, 10 the channel header
        /// and 9999 the trailer. Codes 1001-9998 are interval data. Codes 101-999 are channel
        /// header variants, with any unlisted code in that range treated as SD0. Anything else is
        /// None.
        /// </summary>
        public static MV90FrameType GetFrameType(int recordCode)
        {
            MV90FrameType frameType;

            switch (recordCode)
            {
                case 1:
                    frameType = MV90FrameType.CustomerHeaderRecord;
                    break;

                case 10:
                    frameType = MV90FrameType.ChannelHeaderRecord;
                    break;

                case 9999:
                    frameType = MV90FrameType.TrailerRecordLayout0;
                    break;

                default:
                    {
                        if (recordCode >= 1001 && recordCode <= 9998)
                        {
                            frameType = MV90FrameType.IntervalDataRecord;
                        }
                        else
                        {
                            if (recordCode >= 101 && recordCode <= 999)
                            {
                                switch (recordCode)
                                {
                                    case 101:
                                        frameType = MV90FrameType.ChannelHeaderRecordNR;
                                        break;

                                    case 102:
                                        frameType = MV90FrameType.ChannelHeaderRecordMM;
                                        break;

                                    case 110:
                                        frameType = MV90FrameType.ChannelHeaderRecordSD0;
                                        break;

                                    case 111:
                                        frameType = MV90FrameType.ChannelHeaderRecordSD1;
                                        break;

                                    case 112:
                                        frameType = MV90FrameType.ChannelHeaderRecordO;
                                        break;

                                    default:
                                        frameType = MV90FrameType.ChannelHeaderRecordSD0;
                                        break;
                                }
                            }
                            else
                            {
                                frameType = MV90FrameType.None;
                            }
                        }
                    }
                    break;
            }

            return frameType;
        }

        /// <summary>
        /// Parses an MMddyy date with the invariant culture and returns null when dateLength is not
        /// 6 or the text does not match. When timeLength is 4, HHmm text must follow the date
        /// directly. For example, 1430 adds 14 hours and 30 minutes to midnight. If the hour text
        /// does not parse, the time stays at midnight and the minutes are skipped.
        /// </summary>
        public static DateTime? GetDateTime(byte[] data, int start, int dateLength, int timeLength, Encoding encoding)
        {
            DateTime dateTime = new DateTime();
            DateTime? returnValue = new DateTime?();            

            string dateText = encoding.GetString(GetArray(data, start, dateLength));
            if (dateLength == 6 && DateTime.TryParseExact(dateText, "MMddyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {                
                if (timeLength == 4)
                {
                    string hourText = encoding.GetString(GetArray(data, start + 6, 2));                    
                    string mintText = encoding.GetString(GetArray(data, start + 8, 2));

                    int hour = 0; 
                    int mint = 0; 

                    if (int.TryParse(hourText, out hour))
                    {
                        dateTime = dateTime.AddHours(hour);
                        if (int.TryParse(mintText, out mint))
                        {
                            dateTime = dateTime.AddMinutes(mint);
                        }
                    }
                }

                returnValue = dateTime;
            }
            else
            {
                returnValue = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Reads a user-defined column by reflection: elementId 3 looks up property UserDefined03.
        /// A null value becomes an empty string. An id with no matching property makes GetProperty
        /// return null, and the GetValue call then throws.
        /// </summary>
        public static string GetValuesFromSocketUdf(int elementId, Socket socket)
        {
            string propertyName = string.Format("UserDefined{0:D2}", elementId);

            var orderPropertyInfo = typeof(Socket).GetProperty(propertyName);
            string returnValue = orderPropertyInfo.GetValue(socket) != null ? orderPropertyInfo.GetValue(socket).ToString() : string.Empty;
           
            return returnValue; 
        }

        /// <summary>
        /// Same reflection lookup as the socket version, applied to the device user-defined fields.
        /// </summary>
        public static string GetValuesFromDeviceUdf(int elementId, DeviceUserDefinedFields deviceUserDefinedFields)
        {
            string propertyName = string.Format("UserDefined{0:D2}", elementId);

            var orderPropertyInfo = typeof(DeviceUserDefinedFields).GetProperty(propertyName);
            string returnValue = orderPropertyInfo.GetValue(deviceUserDefinedFields) != null ? orderPropertyInfo.GetValue(deviceUserDefinedFields).ToString() : string.Empty;

            return returnValue;
        }

        /// <summary>
        /// Strips a trailing numeric -suffix, so Meter-2 becomes Meter. Meter-A and ids without a
        /// hyphen are returned unchanged. GetChannel reads the same suffix as a number.
        /// </summary>
        public static string GetDeviceId(string deviceId)
        {
            //Device - 1, Device - 2, ...
            string returnValue = deviceId;
            string deviceSuffix = string.Empty;

            int index = deviceId.LastIndexOf("-");
            if (index != -1)
            {
                deviceSuffix = deviceId.Substring(index + 1, deviceId.Length - index - 1);
                int suffix = 0;

                if (int.TryParse(deviceSuffix, out suffix))
                {
                    returnValue = deviceId.Substring(0, index);
                }                
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the number after the last hyphen, for example 2 for Meter-2. An id without a
        /// hyphen is channel 1, and a non-numeric suffix gives 0 because TryParse fails.
        /// </summary>
        public static short GetChannel(string deviceId)
        {
            //Device - 1, Device - 2, ...
            string deviceSuffix = string.Empty;
            short channel = 0;

            int index = deviceId.LastIndexOf("-");
            if (index != -1)
            {
                deviceSuffix = deviceId.Substring(index + 1, deviceId.Length - index - 1);
                short.TryParse(deviceSuffix, out channel);
            }
            else
            {
                channel = 1;
            }

            return channel;
        }
    }
}
