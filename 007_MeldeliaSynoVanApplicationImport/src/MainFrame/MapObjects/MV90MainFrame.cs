/*
 * Base type for fixed-length MV90 mainframe records. It maps between a byte buffer and the public
 * properties of derived classes that carry MV90Attribute (start position, length, second length).
 * The constructor either adopts existing bytes and at once fills the properties from them through
 * MapToData and MV90Helper, or builds a blank record of spaces with a binary length/code header
 * and a trailing CR LF. MapToBytes goes the other way: it formats each tagged property as
 * fixed-width text at its position and stamps CR LF at the end again. Both directions share the
 * Data buffer and the Encoding, so an object can be read, changed and written back.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Helper;

    /// <summary>
    /// Base class for the MV90 records 
    /// </summary>
    public abstract class MV90MainFrame
    {
        /// <summary>
        /// Constructor MV90MainFrame
        /// </summary>
        /// <param name="recordLength">Total of bytes to map from the MV90 extract</param>
        /// <param name="recordCode">Code of the record</param>
        /// <param name="data">Data to map for the current record</param>
        /// <param name="encoding">Encoding of the record data</param>
        public MV90MainFrame(int recordLength, int recordCode, byte[] data, System.Text.Encoding encoding)
        {
            this.RecordCode = recordCode;
            this.RecordLength = recordLength;
            this.HasCrlf = true;
            // A non-empty array becomes the record buffer itself rather than a copy, so MapToBytes
            // later writes into the caller's array. An empty array selects the blank-record path.
            if (data.Count() > 0)
            {
                this.Data = data;
            }
            else
            {
                // Fills the buffer with encoded spaces. With a single-byte encoding such as IBM037
                // this is exactly recordLength bytes, and any field MapToBytes never writes stays
                // as spaces.
                string cleanLine = new string(Convert.ToChar(" "), recordLength);
                this.Data = encoding.GetBytes(cleanLine);

                // The first four bytes hold length and record code as 16-bit binary in big-endian
                // byte order, not as text; values above 32767 wrap.
                byte[] dataShort = BitConverter.GetBytes((Int16)recordLength);
                // For example, recordLength 80 gives 0x0050, stored as bytes 00 50 at offsets 0
                // and 1 once reversed on a little-endian machine; the record code follows at
                // offsets 2 and 3.
                byte[] codeShort = BitConverter.GetBytes((Int16)recordCode);
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(dataShort);
                    Array.Reverse(codeShort);
                }
                Array.Copy(dataShort, 0, this.Data, 0, 2);
                Array.Copy(codeShort, 0, this.Data, 2, 2);

                if (this.HasCrlf)
                {
                    byte[] crlf = { 0xD, 0xA };
                    // HasCrlf was set to true just above, so a blank record always ends with the
                    // raw bytes 0x0D 0x0A, written directly rather than through the Encoding.
                    Array.Copy(crlf, 0, this.Data, recordLength - 2, 2);
                }
            }
            // Encoding must be assigned before MapToData runs, because every field is decoded with
            // it.
            this.Encoding = encoding;

            if (data.Count() > 0)
            {
                this.MapToData();
            }
           
        }

        public int RecordLength { get; set; }

        public int RecordCode { get; set; }

        public bool HasCrlf { get; set; }

        public System.Text.Encoding Encoding { get; set; }

        public byte[] Data { get; set; }

        /// <summary>
        /// This method is used to map the object to bytes -> From object to MV90 extract file
        /// </summary>
        public void MapToBytes()
        {
            // GetType returns the runtime derived type, so its public properties are scanned. That
            // includes the inherited properties declared here, which carry no MV90Attribute and
            // are skipped.
            var type = this.GetType();
            PropertyInfo[] properties = type.GetProperties();//get a list of the properties that this object holds
            Type propertyType;
            Object[] attrs;
            int startPosition = 0;
            int length = 0;
            int length2 = 0;

            foreach (var prop in properties)
            {
                propertyType = prop.PropertyType;//retrieve the TYPE of the current property

                attrs = prop.GetCustomAttributes(true);//get all attributed it holds.
                startPosition = 0;
                length = 0;
                length2 = 0;

                // A property with several MV90Attribute instances is written once per attribute,
                // each at its own start position.
                foreach (Attribute attr in attrs)
                {
                    MV90Attribute propAttr = attr as MV90Attribute;//casting it to MV90Attribute to see if this object implements it.
                    if (propAttr != null)
                    {
                        startPosition = propAttr.StartPosition;
                        length = propAttr.Length;
                        length2 = propAttr.SecondLength;

                        #region String to Array
                        if (propertyType == typeof(string))
                        {
                            object propValue = prop.GetValue(this);
                            if (propValue != null)
                            {
                                string text = prop.GetValue(this).ToString();
                                // Longer text is cut to Length. Shorter text writes only its own
                                // bytes, leaving the rest of the field as the buffer already held
                                // it (spaces in a blank record). A null string leaves the field
                                // untouched.
                                if (text.Length > length)
                                {
                                    text = text.Substring(0, length);
                                }

                                this.Encoding.GetBytes(text, 0, text.Length, this.Data, startPosition);
                            }
                        }
                        #endregion

                        #region Int to Array
                        else if (propertyType == typeof(Int32) || propertyType == typeof(Int16))
                        {
                            Object curValue = prop.GetValue(this);
                            string text = string.Empty;
                            string textFill = string.Empty;
                            if (curValue != null)
                            {
                                text = curValue.ToString();
                                // Numbers are left-padded with zeros to Length, e.g. 42 with
                                // Length 5 becomes "00042". Values that are too long keep their
                                // rightmost Length characters, e.g. 12345 with Length 3 becomes
                                // "345".
                                if (text.Length < length)
                                {
                                    textFill = new String(Convert.ToChar("0"), length - text.Length);
                                }
                                else if (text.Length > length)
                                {
                                    text = text.Substring(text.Length - length, length);
                                }

                            }
                            else
                            {
                                textFill = new String(Convert.ToChar("0"), length - text.Length);
                            }
                            text = string.Format("{0}{1}", textFill, text);

                            this.Encoding.GetBytes(text, 0, text.Length, this.Data, startPosition);

                        }
                        #endregion

                        #region Date to Array
                        else if (propertyType == typeof(DateTime?))
                        {
                            Object dateObject = prop.GetValue(this);
                            string dateString = string.Empty;
                            if (dateObject != null)
                            {
                                DateTime dateValue = Convert.ToDateTime(dateObject);
                                // The pair of lengths picks the layout. Length 6 with SecondLength
                                // 4 writes ten characters: month, day, two-digit year, hour and
                                // minute. Length 6 with SecondLength 0 writes the date only. Any
                                // other combination yields an empty string, so the field is left
                                // as it was.
                                if (length2 == 4 && length == 6)
                                {
                                    dateString = dateValue.ToString("MMddyyHHmm");
                                }
                                else if (length2 == 0 && length == 6)
                                {
                                    dateString = dateValue.ToString("MMddyy");
                                }
                            }
                            else
                            {
                                // A null date fills Length plus SecondLength zeros, e.g. ten zeros
                                // for a date-time field.
                                dateString = new String(Convert.ToChar("0"), length + length2);
                            }
                            this.Encoding.GetBytes(dateString, 0, dateString.Length, this.Data, startPosition);
                        }
                        #endregion

                        #region Double to Array
                        else if (propertyType == typeof(Double))
                        {
                            Object propValue = prop.GetValue(this);
                            string numberStringValue = string.Empty;
                            string textFill = string.Empty;
                            if (propValue != null)
                            {
                                // SecondLength is the count of implied decimal places. The value
                                // is rounded to that many decimals, scaled by 10^SecondLength and
                                // written as a zero-padded integer. For example, 7.5 with Length 5
                                // and SecondLength 2 becomes 750 and then "00750".
                                double multiplier = Math.Pow(10, length2);
                                double valueFloat = Math.Round(System.Convert.ToDouble(propValue), length2) * multiplier;
                                Int32 valueInt = System.Convert.ToInt32(valueFloat);
                                numberStringValue = valueInt.ToString();

                                if (numberStringValue.Length != length)
                                {
                                    textFill = new String(Convert.ToChar("0"), length - numberStringValue.Length);
                                }                                
                            }
                            else
                            {
                                numberStringValue = new String(Convert.ToChar("0"), length);
                            }
                            numberStringValue = string.Format("{0}{1}", textFill, numberStringValue);
                            this.Encoding.GetBytes(numberStringValue, 0, numberStringValue.Length, this.Data, startPosition);
                        }
                        #endregion

                    }
                }
            }

            // CR LF is stamped after all fields, so it takes precedence over any field that
            // reaches into the last two bytes.
            if (this.HasCrlf)
            {
                byte[] crlf = { 0xD, 0xA };
                Array.Copy(crlf, 0, this.Data, this.RecordLength - 2, 2);
            }
        }

        /// <summary>
        /// Maps MV90 extract data into properties of the current object.
        /// </summary>
        private void MapToData()
        {
            // Mirrors MapToBytes by decoding each tagged field from Data; it is only called from
            // the constructor when bytes were supplied.
            var type = this.GetType();
            System.Reflection.PropertyInfo[] properties = type.GetProperties();//get a list of the properties that this object holds
            System.Type propertyType;
            Object[] attrs;
            int startPosition = 0;
            int length = 0;
            int length2 = 0;
            foreach (System.Reflection.PropertyInfo prop in properties)
            {
                propertyType = prop.PropertyType;//retrieve the TYPE of the current property

                attrs = prop.GetCustomAttributes(true);//get all attributed it holds.
                startPosition = 0;
                length = 0;
                length2 = 0;

                foreach (System.Attribute attr in attrs)
                {
                    MV90Attribute propAttr = attr as MV90Attribute;//casting it to MV90Attribute to see if this object implements it.
                    if (propAttr != null)
                    {
                        startPosition = propAttr.StartPosition;
                        length = propAttr.Length;
                        length2 = propAttr.SecondLength;

                        #region To String
                        if (propertyType == typeof(string))
                        {
                            // The decoded string keeps any padding spaces from the field; no
                            // trimming is done here.
                            string value = this.Encoding.GetString(MV90Helper.GetArray(this.Data, startPosition, length));
                            prop.SetValue(this, value);
                        }
                        #endregion

                        #region To Int
                        else if (propertyType == typeof(int))
                        {
                            // Only int properties are read back. Int16 properties, which
                            // MapToBytes can write, are left unset by this pass.
                            int value = MV90Helper.GetNumericIntValue(this.Data, startPosition, length, this.Encoding);

                            prop.SetValue(this, value);
                        }
                        #endregion

                        #region To DateTime
                        else if (propertyType == typeof(DateTime?))
                        {
                            // Both Length and SecondLength are passed, mirroring the two date
                            // layouts MapToBytes writes.
                            DateTime? value = MV90Helper.GetDateTime(this.Data, startPosition, length, length2, this.Encoding);
                            prop.SetValue(this, value);
                        }
                        #endregion

                        #region To Double
                        else if (propertyType == typeof(double))
                        {
                            // SecondLength is passed along as the decimal count, matching the
                            // implied decimals MapToBytes writes.
                            double value = MV90Helper.GetDecimalValue(this.Data, startPosition, length, this.Encoding, length2);
                            prop.SetValue(this, value);
                        }
                        #endregion

                    }
                }
            }
        }
    }
}
