/*
 * Declares attribute-only metadata for device records: every property is a string with no logic,
 * and its meaning lies in the attributes that code reads through reflection. Each property carries
 * a Display attribute, whose caption is looked up by name on the Language resource type, and a
 * ColumnMetadata attribute that gives a column name, a column caption, and visibility and required
 * flags. The fourteen core fields are all visible and required. The twenty UserDefined fields are
 * all hidden, not required, and limited by StringLength to 60 characters.
 */
using Meldelia.SynoVan.Domain.Core.Entities.Metadata;
using System;
using System.ComponentModel.DataAnnotations;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.Metadata
{
    /// <summary>
    /// Holds property declarations only, with no constructor, methods or state. Instances carry no
    /// data of interest; the attributes on each property are what consumers inspect, so renaming a
    /// property or an attribute argument changes what reflection-based readers see.
    /// </summary>
    public class DeviceMetadata
    {
        /// <summary>
        /// DisplayAttribute with ResourceType set makes GetName read the public static property
        /// Caption_DeviceId on Language. If that key is renamed or missing, the lookup throws
        /// InvalidOperationException at runtime instead of falling back to the literal text.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_DeviceId")]
        [ColumnMetadata(ColumnName = "DeviceId",
                        ColumnCaption = "DeviceId",
                        Visible = true,
                        Required = true)]
        public string DeviceId { get; set; }

        /// <summary>
        /// ColumnName and ColumnCaption both repeat the property name here. ColumnCaption is a
        /// fixed string kept apart from the localized Display name, so the two captions can differ
        /// by culture.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_Description")]
        [ColumnMetadata(ColumnName = "Description",
                        ColumnCaption = "Description",
                        Visible = true,
                        Required = true)]
        public string Description { get; set; }

        /// <summary>
        /// Required = true is a named argument of ColumnMetadata, not a DataAnnotations
        /// RequiredAttribute, so whatever reads ColumnMetadata decides how it is enforced.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_ClientId")]
        [ColumnMetadata(ColumnName = "ClientId",
                        ColumnCaption = "ClientId",
                        Visible = true,
                        Required = true)]
        public string ClientId { get; set; }

        /// <summary>
        /// Like the other core fields it has no StringLength or DataType attribute, so
        /// DataAnnotations adds no length bound to this value.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_Password")]
        [ColumnMetadata(ColumnName = "Password",
                        ColumnCaption = "Password",
                        Visible = true,
                        Required = true)]
        public string Password { get; set; }

        /// <summary>
        /// Comments is still marked required in ColumnMetadata and has no length limit, the same as
        /// the other core fields.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_Comments")]
        [ColumnMetadata(ColumnName = "Comments",
                        ColumnCaption = "Comments",
                        Visible = true,
                        Required = true)]
        public string Comments { get; set; }

        /// <summary>
        /// The Display key is Caption_Settings, plural, while the property and ColumnName are
        /// Setting. The resource lookup needs that exact key on Language, whatever the property is
        /// called.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_Settings")]
        [ColumnMetadata(ColumnName = "Setting",
                        ColumnCaption = "Comments",
                        Visible = true,
                        Required = true)]
        public string Setting { get; set; }

        /// <summary>
        /// The caption key and ColumnCaption use the shorter DeviceType, while ColumnName keeps the
        /// full property name DeviceTypeDescription. Each string is matched on its own, so changing
        /// one does not update the others.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_DeviceType")]
        [ColumnMetadata(ColumnName = "DeviceTypeDescription",
                        ColumnCaption = "DeviceType",
                        Visible = true,
                        Required = true)]
        public string DeviceTypeDescription { get; set; }

        /// <summary>
        /// Same pattern as the other core fields: visible, required, a localized caption from
        /// Caption_CommAddress, and no length or format constraint.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_CommAddress")]
        [ColumnMetadata(ColumnName = "CommAddress",
                        ColumnCaption = "CommAddress",
                        Visible = true,
                        Required = true)]
        public string CommAddress { get; set; }

        /// <summary>
        /// SerialNo is declared as a string, so any leading zeros or letters stay as they are
        /// supplied.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_SerialNo")]
        [ColumnMetadata(ColumnName = "SerialNo",
                        ColumnCaption = "SerialNo",
                        Visible = true,
                        Required = true)]
        public string SerialNo { get; set; }

        /// <summary>
        /// AccountNo is also a string with no StringLength, so its length is not bounded here.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_AccountNo")]
        [ColumnMetadata(ColumnName = "AccountNo",
                        ColumnCaption = "AccountNo",
                        Visible = true,
                        Required = true)]
        public string AccountNo { get; set; }

        /// <summary>
        /// ColumnName is the dotted path LastRead.DateTime rather than the bare property name, even
        /// though the property declared here is a plain string.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_LastRead")]
        [ColumnMetadata(ColumnName = "LastRead.DateTime",
                        ColumnCaption = "LastRead",
                        Visible = true,
                        Required = true)]
        public string LastRead { get; set; }

        /// <summary>
        /// First of three address lines that share identical attribute settings and differ only in
        /// the number suffix used in each key.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_LocationAddress1")]
        [ColumnMetadata(ColumnName = "LocationAddress1",
                        ColumnCaption = "LocationAddress1",
                        Visible = true,
                        Required = true)]
        public string LocationAddress1 { get; set; }

        /// <summary>
        /// The caption key Caption_LocationAddress2 must exist on Language, just as its siblings'
        /// keys do.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_LocationAddress2")]
        [ColumnMetadata(ColumnName = "LocationAddress2",
                        ColumnCaption = "LocationAddress2",
                        Visible = true,
                        Required = true)]
        public string LocationAddress2 { get; set; }

        /// <summary>
        /// Last of the core fields; all fourteen above this point are Visible = true and Required =
        /// true.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_LocationAddress3")]
        [ColumnMetadata(ColumnName = "LocationAddress3",
                        ColumnCaption = "LocationAddress3",
                        Visible = true,
                        Required = true)]
        public string LocationAddress3 { get; set; }

        /// <summary>
        /// First of twenty user-defined fields, all hidden and optional in ColumnMetadata, with
        /// ColumnName under the DeviceUserDefinedFields prefix. StringLength(60) allows 0 to 60
        /// characters, and null passes. A 61-character value fails with the message from
        /// Language.Message_StringLength, formatted with the display name as {0} and 60 as {1}.
        /// DataType.Text is only a rendering hint and adds no check.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined01",
                        ColumnCaption = "UserDefined01",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined01 { get; set; }

        /// <summary>
        /// The bound is inclusive: a 60-character value passes, and a 61-character one fails.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined02")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined02",
                        ColumnCaption = "UserDefined02",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined02 { get; set; }

        /// <summary>
        /// An empty string passes because the minimum length defaults to 0; Required = false in
        /// ColumnMetadata does not change that.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined03")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined03",
                        ColumnCaption = "UserDefined03",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined03 { get; set; }

        /// <summary>
        /// The caption key follows the two-digit pattern Caption_UserDefined04, so the zero padding
        /// must match the resource name exactly.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined04")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined04",
                        ColumnCaption = "UserDefined04",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined04 { get; set; }

        /// <summary>
        /// Same attributes as the other user-defined fields; only the numbered suffix changes
        /// across ColumnName, ColumnCaption and the Display key.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined05")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined05",
                        ColumnCaption = "UserDefined05",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined05 { get; set; }

        /// <summary>
        /// Visible = false marks this column hidden in ColumnMetadata, while the Display caption is
        /// still defined for any place that shows it.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined06")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined06",
                        ColumnCaption = "UserDefined06",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined06 { get; set; }

        /// <summary>
        /// The StringLength error text comes from the shared resource key Message_StringLength, so
        /// one resource change affects all twenty fields.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined07")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined07",
                        ColumnCaption = "UserDefined07",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined07 { get; set; }

        /// <summary>
        /// The ColumnName path, DeviceUserDefinedFields.UserDefined08, is separate from the
        /// property name UserDefined08 declared here.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined08")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined08",
                        ColumnCaption = "UserDefined08",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined08 { get; set; }

        /// <summary>
        /// A 100-character value fails here the same way as a 61-character one; the check reports
        /// only that the limit of 60 was exceeded.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined09")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined09",
                        ColumnCaption = "UserDefined09",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined09 { get; set; }

        /// <summary>
        /// The tenth field switches to the two-digit suffix 10 with no padding change, keeping keys
        /// aligned from 01 to 20.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined10")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined10",
                        ColumnCaption = "UserDefined10",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined10 { get; set; }

        /// <summary>
        /// Same 60-character limit and hidden, optional settings as UserDefined01 to UserDefined10.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined11")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined11",
                        ColumnCaption = "UserDefined11",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined11 { get; set; }

        /// <summary>
        /// Length is counted in UTF-16 characters of the string, so 60 is a character count, not a
        /// byte count.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined12")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined12",
                        ColumnCaption = "UserDefined12",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined12 { get; set; }

        /// <summary>
        /// DataType.Text declares plain text, so no email, date or other format checks apply.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined13")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined13",
                        ColumnCaption = "UserDefined13",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined13 { get; set; }

        /// <summary>
        /// Like all user-defined fields, this has no Display-independent caption beyond the fixed
        /// ColumnCaption UserDefined14.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined14")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined14",
                        ColumnCaption = "UserDefined14",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined14 { get; set; }

        /// <summary>
        /// Same pattern again; adding or removing a field means keeping the resource key,
        /// ColumnName and property name in step.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined15")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined15",
                        ColumnCaption = "UserDefined15",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined15 { get; set; }

        /// <summary>
        /// A null value passes StringLength, so leaving this field unset never triggers the length
        /// message.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined16")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined16",
                        ColumnCaption = "UserDefined16",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined16 { get; set; }

        /// <summary>
        /// Hidden, optional, and at most 60 characters, matching the other user-defined fields.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined17")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined17",
                        ColumnCaption = "UserDefined17",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined17 { get; set; }

        /// <summary>
        /// The Display key Caption_UserDefined18 has to exist on Language, or reading the caption
        /// throws.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined18")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined18",
                        ColumnCaption = "UserDefined18",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined18 { get; set; }

        /// <summary>
        /// Same settings as UserDefined18 and UserDefined20, differing only in the numeric suffix.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined19")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined19",
                        ColumnCaption = "UserDefined19",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined19 { get; set; }

        /// <summary>
        /// Last of the twenty user-defined fields; its ColumnName
        /// DeviceUserDefinedFields.UserDefined20 ends the numbered series that starts at 01.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined20")]
        [ColumnMetadata(ColumnName = "DeviceUserDefinedFields.UserDefined20",
                        ColumnCaption = "UserDefined20",
                        Visible = false,
                        Required = false)]
        [DataType(DataType.Text)]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        public string UserDefined20 { get; set; }
    }
}
