/*
 * Lays out the customer header record of an MV90 export over a byte buffer, with MV90 attributes
 * placing fields from offset 4 up to the 10-byte Expansion ending at 216. Most getters compute
 * their value from context objects assigned after construction: Devices, Socket, ExportSchedule
 * and MainFrameSettings. They store the result in the backing field, so that context must be set
 * before fields are read, mapped or validated. With a context object null, a getter returns
 * whatever was last set or computed. Blank text fields fall back to spaces or fixed codes, and
 * Validate reports every failing field in one message.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    public class CustomerHeaderRecord : MV90MainFrame
    {
        /// <summary>
        /// Backing fields for the computed properties. Getters overwrite most of them whenever
        /// their context object is present, so a setter's value survives only while that context is
        /// null.
        /// </summary>
        private string expansion;
        private string rateCode;
        private string sicMode;
        private string commentField;
        private string uploadFlag;
        private string dataSetName;
        private string customerAccountNumber;
        private string padding;
        private string billingDistrict;
        private string calendarMonthBilling;
        private int totalLogicalChannels;
        private string transmissionType;
        private string applicationCode;
        private string customerId;
        private string customerName;
        private string customerAddressLine1;
        private string customerAddressLine2;

        /// <summary>
        /// Bytes 0–1 and 2–3 give the base its two header values. CustomerSet passes in a blank
        /// 216- or 218-byte buffer.
        /// </summary>
        public CustomerHeaderRecord(byte[] data, Encoding encoding)
            : base(MV90Helper.GetInt16Value(data, 0, 2, true), MV90Helper.GetInt16Value(data, 2, 2, true), data, encoding)
        {
        }

        /// <summary>
        /// The first device supplies the id, name, account number and data set name; all devices
        /// are summed for TotalLogicalChannels.
        /// </summary>
        public List<Device> Devices { get; set; }

        /// <summary>
        /// Source of both address lines, the comment field and the UDF values behind RateCode and
        /// ApplicationCode.
        /// </summary>
        public Socket Socket { get; set; }

        /// <summary>
        /// Its FileSettings indexes choose the TransmissionType and ApplicationCode names.
        /// </summary>
        public ExportSchedule ExportSchedule { get; set; }

        /// <summary>
        /// Supplies the UDF positions for ApplicationCode and RateCode; each stored position is
        /// increased by one before the lookup.
        /// </summary>
        public MainFrameSettings MainFrameSettings { get; set; }

        /// <summary>
        /// With Devices non-null the set value is ignored. An empty list yields string.Empty;
        /// otherwise the first device's ClientId is used.
        /// </summary>
        [MV90(Length = 20, StartPosition = 4)]
        public string CustomerId
        {
            get
            {
                if (Devices != null)
                {
                    customerId = string.Empty;
                    if (Devices.Count() > 0)
                    {
                        customerId = Devices.FirstOrDefault().ClientId;
                    }
                }

                return customerId;
            }
            set
            {
                customerId = value;
            }
        }

        /// <summary>
        /// Same rule as CustomerId, taking the first device's Client.Description, so that device
        /// needs a Client once the list is non-empty.
        /// </summary>
        [MV90(Length = 20, StartPosition = 24)]
        public virtual string CustomerName
        {
            get
            {
                if (Devices != null)
                {
                    customerName = string.Empty;
                    if (Devices.Count() > 0)
                    {
                        customerName = Devices.FirstOrDefault().Client.Description;
                    }
                }

                return customerName;
            }
            set
            {
                customerName = value;
            }
        }

        /// <summary>
        /// A non-null Socket always wins here, even when its LocationAddress1 is null.
        /// </summary>
        [MV90(Length = 20, StartPosition = 44)]
        public string CustomerAddressLine1
        {
            get
            {
                if (Socket != null)
                {
                    customerAddressLine1 = Socket.LocationAddress1;
                }

                return customerAddressLine1;
            }
            set
            {
                customerAddressLine1 = value;
            }
        }

        [MV90(Length = 20, StartPosition = 64)]
        public string CustomerAddressLine2
        {
            get
            {
                if (Socket != null)
                {
                    customerAddressLine2 = Socket.LocationAddress2;
                }

                return customerAddressLine2;
            }
            set
            {
                customerAddressLine2 = value;
            }
        }

        /// <summary>
        /// An empty device list gives string.Empty, which Validate reports as an empty account
        /// number.
        /// </summary>
        [MV90(Length = 20, StartPosition = 84)]
        public string CustomerAccountNumber
        {
            get
            {
                if (Devices != null)
                {
                    customerAccountNumber = string.Empty;
                    if (Devices.Count() > 0)
                    {
                        customerAccountNumber = Devices.FirstOrDefault().AccountNo;
                    }
                }

                return customerAccountNumber;
            }
            set
            {
                customerAccountNumber = value;
            }
        }

        /// <summary>
        /// Null, empty or whitespace values become four spaces, filling the 4-byte field.
        /// </summary>
        [MV90(Length = 4, StartPosition = 104)]
        public string Padding
        {
            get
            {
                if (string.IsNullOrEmpty(padding) || string.IsNullOrWhiteSpace(padding))
                {
                    padding = "    ";
                }

                return padding;
            }
            set
            {
                padding = value;
            }
        }

        /// <summary>
        /// A blank value falls back to spaces.
        /// </summary>
        [MV90(Length = 2, StartPosition = 108)]
        public string BillingDistrict
        {
            get
            {
                if (string.IsNullOrEmpty(billingDistrict) || string.IsNullOrWhiteSpace(billingDistrict))
                {
                    billingDistrict = "   ";
                }

                return billingDistrict;
            }
            set
            {
                billingDistrict = value;
            }
        }

        /// <summary>
        /// Defaults to "Y" when blank, so this getter never returns an empty value.
        /// </summary>
        [MV90(Length = 1, StartPosition = 110)]
        public string CalendarMonthBilling
        {
            get
            {
                if (string.IsNullOrEmpty(calendarMonthBilling) || string.IsNullOrWhiteSpace(calendarMonthBilling))
                {
                    calendarMonthBilling = "Y";
                }

                return calendarMonthBilling;
            }
            set
            {
                calendarMonthBilling = value;
            }
        }

        /// <summary>
        /// Counts device variables whose VarType is exactly "M" across all devices. For example,
        /// two devices with 3 and 2 such variables give 5. An empty list gives 0, which Validate
        /// rejects; a set value comes back only while Devices is null.
        /// </summary>
        [MV90(Length = 4, StartPosition = 111)]
        public int TotalLogicalChannels
        {
            get
            {
                if (Devices != null)
                {
                    totalLogicalChannels = 0;
                    foreach (var subscriber in Devices)
                    {
                        totalLogicalChannels += subscriber.DeviceVariables.Where(v => v.VarType == "M").Count();
                    }
                }

                return totalLogicalChannels;
            }
            set
            {
                totalLogicalChannels = value;
            }
        }

        [MV90(Length = 2, StartPosition = 115)]
        public string TransmissionType
        {
            get
            {
                // The TransmissionType name is looked up only when TransmissionTypeIndex is
                // nonzero. Any index without a matching enum name gives null, which then falls
                // back to "NE".
                if (ExportSchedule != null)
                {
                    // Once ExportSchedule is non-null, ExportFileSetting and FileSettings must be
                    // non-null too, since nothing here checks them. When the index is 0, the value
                    // set or computed earlier stays.
                    if (ExportSchedule.ExportFileSetting.FileSettings.TransmissionTypeIndex != 0)
                    {
                        transmissionType = Enum.GetName(typeof(PSTransmissionType), ExportSchedule.ExportFileSetting.FileSettings.TransmissionTypeIndex);
                    }
                }

                if (string.IsNullOrEmpty(transmissionType) || string.IsNullOrWhiteSpace(transmissionType))
                {
                    transmissionType = "NE";
                }

                return transmissionType;
            }
            set
            {
                transmissionType = value;
            }
        }

        /// <summary>
        /// Computed only when both MainFrameSettings and ExportSchedule are set. A nonzero
        /// ApplicationCodeIndex gives its PSApplicationCode name, or null if that index is
        /// undefined. Zero reads the socket UDF at MainFrameApplicationCode + 1. There is no blank
        /// fallback, so the result can be null or empty, which Validate reports.
        /// </summary>
        [MV90(Length = 2, StartPosition = 117)]
        public string ApplicationCode
        {
            get
            {
                if (MainFrameSettings != null)
                {
                    if (ExportSchedule != null)
                    {
                        if (ExportSchedule.ExportFileSetting.FileSettings.ApplicationCodeIndex != 0)
                        {
                            applicationCode = Enum.GetName(typeof(PSApplicationCode), ExportSchedule.ExportFileSetting.FileSettings.ApplicationCodeIndex);
                        }
                        else
                        {
                            applicationCode = MV90Helper.GetValuesFromSocketUdf(MainFrameSettings.MainFrameApplicationCode + 1, Socket);
                        }
                    }
                }

                return applicationCode;
            }
            set
            {
                applicationCode = value;
            }
        }

        /// <summary>
        /// Plain dates, each 6 + 4 = 10 bytes, so StopDateTime starts at 129 and DataSetName at
        /// 139.
        /// </summary>
        [MV90(Length = 6, StartPosition = 119, HasSecondLength = true, SecondLength = 4)]
        public DateTime? StartDateTime { get; set; }

        [MV90(Length = 6, StartPosition = 129, HasSecondLength = true, SecondLength = 4)]
        public DateTime? StopDateTime { get; set; }

        /// <summary>
        /// The first device's id goes through MV90Helper.GetDeviceId and then gets ".DTV" appended,
        /// for a 12-byte field. An empty device list gives string.Empty.
        /// </summary>
        [MV90(Length = 12, StartPosition = 139)]
        public string DataSetName
        {
            get
            {
                if (Devices != null)
                {
                    dataSetName = string.Empty;
                    if (Devices.Count() > 0)
                    {
                        string deviceId = (Devices.FirstOrDefault().DeviceId);
                        dataSetName = MV90Helper.GetDeviceId(deviceId);
                        dataSetName += ".DTV";
                    }
                }

                return dataSetName;
            }
            set
            {
                dataSetName = value;
            }
        }

        /// <summary>
        /// A blank value becomes a single space.
        /// </summary>
        [MV90(Length = 1, StartPosition = 151)]
        public string UploadFlag
        {
            get
            {
                if (string.IsNullOrEmpty(uploadFlag) || string.IsNullOrWhiteSpace(uploadFlag))
                {
                    uploadFlag = " ";
                }

                return uploadFlag;
            }
            set
            {
                uploadFlag = value;
            }
        }

        /// <summary>
        /// Unlike the other getters, this one does not store the Socket value. With a Socket set it
        /// returns AddressComments; otherwise it returns the last set value, which stays unchanged.
        /// </summary>
        [MV90(Length = 40, StartPosition = 152)]
        public string CommentField
        {
            get
            {
                var comment = commentField;
                if (Socket != null)
                {
                    comment = Socket.AddressComments;
                }

                return comment;
            }
            set
            {
                commentField = value;
            }
        }

        /// <summary>
        /// A blank value falls back to one space in the 8-byte field.
        /// </summary>
        [MV90(Length = 8, StartPosition = 192)]
        public string SICMode
        {
            get
            {
                if (string.IsNullOrEmpty(sicMode) || string.IsNullOrWhiteSpace(sicMode))
                {
                    sicMode = " ";
                }

                return sicMode;
            }
            set
            {
                sicMode = value;
            }
        }

        /// <summary>
        /// While MainFrameSettings is set, this is read afresh from the socket UDF at
        /// MainFrameRateCode + 1 on every access. Validate accepts only 1 to 6 characters, the
        /// width of this field.
        /// </summary>
        [MV90(Length = 6, StartPosition = 200)]
        public string RateCode
        {
            get
            {
                if (this.MainFrameSettings != null)
                {
                    rateCode = MV90Helper.GetValuesFromSocketUdf(this.MainFrameSettings.MainFrameRateCode + 1, Socket);
                }
                
                return rateCode;
            }
            set
            {
                rateCode = value;
            }
        }

        /// <summary>
        /// Ten spaces by default, filling the last field up to offset 216.
        /// </summary>
        [MV90(Length = 10, StartPosition = 206)]
        public string Expansion
        {
            get
            {
                if (string.IsNullOrEmpty(expansion) || string.IsNullOrWhiteSpace(expansion))
                {
                    expansion = "          ";
                }

                return expansion;
            }
            set
            {
                expansion = value;
            }
        }

        /// <summary>
        /// Starts from success (Result true, ResultId 1) and runs every check without stopping.
        /// Each failure sets Result false and ResultId 0 and appends its message after ", ".
        /// Missing id and name give "Customer Id is empty, Customer Name is empty". The checks go
        /// through the getters, so they see context-derived values and also refresh the backing
        /// fields.
        /// </summary>
        public ProcessResult Validate()
        {
            ProcessResult result = new ProcessResult()
            {
                Result = true,
                ResultId = 1,
                MessageResult = string.Empty
            };

            if (string.IsNullOrEmpty(this.CustomerId))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = "Customer Id is empty";
            }

            if (string.IsNullOrEmpty(this.CustomerName))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Customer Name is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            if (string.IsNullOrEmpty(this.CustomerAccountNumber))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Customer Account Number is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            if (string.IsNullOrEmpty(this.CalendarMonthBilling))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Calendar Month Billing is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            // The getter recomputes the count from Devices, so an explicitly set count is checked
            // only when Devices is null.
            if (this.TotalLogicalChannels <= 0)
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Total Logical Channels is 0", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            // Besides being non-empty, the value must parse as a PSTransmissionType name or
            // number.
            PSTransmissionType transmissionType = PSTransmissionType.None;
            if (string.IsNullOrEmpty(this.TransmissionType))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Transmission Type is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }
            else if (!Enum.TryParse<PSTransmissionType>(this.TransmissionType, out transmissionType))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Transmission Type is not valid", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            // Same two-step check for the application code against PSApplicationCode.
            PSApplicationCode applicationCode = PSApplicationCode.None;
            if (string.IsNullOrEmpty(this.ApplicationCode))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Application Code is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }
            else if (!Enum.TryParse<PSApplicationCode>(this.ApplicationCode, out applicationCode))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Application Code is not valid", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            // Neither date has a computed value, so the caller must set both before validating.
            if (this.StartDateTime == null)
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Start Date Time is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }
            if (this.StopDateTime == null)
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Stop Date Time is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            if (string.IsNullOrEmpty(DataSetName))
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Data Set Name is empty", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            // A value over 6 characters cannot fit the 6-byte RateCode field, so it fails like an
            // empty one.
            if (string.IsNullOrEmpty(RateCode) || RateCode.Length > 6)
            {
                result.Result = false;
                result.ResultId = 0;
                result.MessageResult = string.Format("{0}Rate Code is invalid", string.IsNullOrEmpty(result.MessageResult) ? string.Empty : result.MessageResult + ", ");
            }

            return result;
        }
    }
}
