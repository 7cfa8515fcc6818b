namespace Meldelia.SynoVan.Domain.MainModule.Entities.Metadata
{
    using Meldelia.SynoVan.Domain.Core.Entities.Metadata;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>Metadata class for the Socket Entity of the Device Click Click Class</summary>
    public class SocketMetadata
    {
        /// <summary>Gets or sets the Socket Identifier - Primary Key</summary>
        [ColumnMetadataAttribute(ColumnName = "SocketId", ColumnCaption = "SocketId", Visible = true, Required = true)]
        [Display(ResourceType = typeof(Language), Name = "Caption_SocketId")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string SocketId { get; set; }

        /// <summary>Gets or sets the Description Value for the Socket.</summary>
        [ColumnMetadataAttribute(ColumnName = "Description", ColumnCaption = "Description", Visible = true, Required = true)]
        [Display(ResourceType = typeof(Language), Name = "Caption_Description")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string Description { get; set; }

        /// <summary>Gets or sets the plant where this click/click clientId belongs to.</summary>
        [ColumnMetadataAttribute(ColumnName = "ClientId", ColumnCaption = "ClientId", Visible = true, Required = true)]
        [Display(ResourceType = typeof(Language), Name = "Caption_ClientId")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string ClientId { get; set; }

        /// <summary>Gets or sets the UserDefined01 for the Socket.</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined01", ColumnCaption = "UserDefined01", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined01 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined02 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined02", ColumnCaption = "UserDefined02", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined02")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined02 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined03 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined03", ColumnCaption = "UserDefined03", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined03")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined03 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined04 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined04", ColumnCaption = "UserDefined04", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined04")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined04 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined05 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined05", ColumnCaption = "UserDefined05", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined05")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined05 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined06 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined06", ColumnCaption = "UserDefined06", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined06")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined06 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined07 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined07", ColumnCaption = "UserDefined07", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined07")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined07 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined08 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined08", ColumnCaption = "UserDefined08", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined08")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined08 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined09 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined09", ColumnCaption = "UserDefined09", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined09")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined09 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined10 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined10", ColumnCaption = "UserDefined10", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined10")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined10 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined11 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined11", ColumnCaption = "UserDefined11", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined11")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined11 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined12 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined12", ColumnCaption = "UserDefined12", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined12")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined12 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined13 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined13", ColumnCaption = "UserDefined13", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined13")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined13 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined14 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined14", ColumnCaption = "UserDefined14", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined14")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined14 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined15 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined15", ColumnCaption = "UserDefined15", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined15")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined15 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined16 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined16", ColumnCaption = "UserDefined16", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined16")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined16 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined17 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined17", ColumnCaption = "UserDefined17", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined17")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined17 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined18 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined18", ColumnCaption = "UserDefined18", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined18")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined18 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined19 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined19", ColumnCaption = "UserDefined19", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined19")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined19 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined20 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "DeviceUserDefinedFields.UserDefined20", ColumnCaption = "UserDefined20", Visible = true, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined20")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined20 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined21 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined21 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined22 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined22 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined23 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined23 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined24 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined24 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined25 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined25 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined26 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined26 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined27 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined27 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined28 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined28 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined29 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined29 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined30 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined30 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined31 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined31 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined32 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined32 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined33 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined33 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined34 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined34 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined35 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined35 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined36 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined36 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined37 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined37 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined38 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined38 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined39 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined39 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined40 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined40 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined41 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined41 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined42 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined42 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined43 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined43 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined44 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined44 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined45 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined45 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined46 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined46 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined47 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined47 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined48 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined48 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined49 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined49 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined50 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined50 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined51 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined51 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined52 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined52 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined53 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined53 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined54 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined54 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined55 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined55 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined56 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined56 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined57 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined57 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined58 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined58 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined59 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined59 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined60 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined60 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined61 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined61 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined62 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined62 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined63 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined63 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined64 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined64 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined65 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined65 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined66 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined66 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined67 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined67 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined68 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined68 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined69 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined69 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined70 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined70 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined71 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined71 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined72 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined72 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined73 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined73 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined74 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined74 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined75 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined75 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined76 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined76 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined77 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined77 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined78 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined78 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined79 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined79 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined80 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined80 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined81 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined81 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined82 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined82 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined83 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined83 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined84 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined84 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined85 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined85 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined86 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined86 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined87 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined87 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined88 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined88 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined89 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined89 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined90 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined90 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined91 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined91 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined92 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined92 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined93 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined93 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined94 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined94 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined95 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined95 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined96 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined96 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined97 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined97 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined98 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined98 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined99 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined99 { get; set; }

        /// <summary>Gets or sets the Device Click Click Socket User Defined100 Property</summary>
        [ColumnMetadataAttribute(ColumnName = "UserDefined01", ColumnCaption = "UserDefined01", Visible = false, Required = false)]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserDefined01")]
        [StringLength(60, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text)]
        public string UserDefined100 { get; set; }
    }
}
