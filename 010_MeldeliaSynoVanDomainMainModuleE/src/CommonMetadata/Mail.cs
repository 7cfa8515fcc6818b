/*
 * Holds mail account settings (sender, incoming and outgoing server and port, login and an SSL
 * switch) as a plain property bag that DataAnnotations validation and UI binding read through
 * attributes. Every string property carries the same rules: it is required and may hold at most 50
 * characters. Error messages and display captions are looked up by key in the Language resource
 * class, so they follow the current culture. Nothing here sends or receives mail.
 */
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Domain.Core.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.CommonMetadata
{
    /// <summary>
    /// Validation runs only when a validator such as Validator.TryValidateObject is called; setting
    /// a property checks nothing by itself.
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// Required rejects null, empty and, by default, whitespace-only strings; StringLength(50)
        /// rejects a 51-character address with the Message_StringLength text, while exactly 50
        /// characters pass.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_From")]
        public string From { get; set; }
        
        /// <summary>
        /// The port is text, so validation checks only presence and length; "abc" and "99999" both
        /// pass, and any numeric conversion must happen where the value is used.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Display(ResourceType = typeof(Language), Name = "Caption_IncomingPort")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string IncomingPort { get; set; }
        
        /// <summary>
        /// Attribute order does not change the outcome; the same rules as on From apply, with its
        /// own caption key.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_IncomingServer")]
        public string IncomingServer { get; set; }

        /// <summary>
        /// Same text-only rules as IncomingPort, so a non-numeric value passes validation.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Display(ResourceType = typeof(Language), Name = "Caption_OutgoingPort")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string OutgoingPort { get; set; }
        
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_OutgoingServer")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string OutgoingServer { get; set; }

        /// <summary>
        /// The property is named User but is displayed under the Caption_UserName key.
        /// </summary>
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_UserName")]
        public string User { get; set; }
        
        /// <summary>
        /// Limited to 50 characters like the other fields; an empty password fails Required.
        /// </summary>
        [Display(ResourceType = typeof(Language), Name = "Caption_Password")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string Password { get; set; }
        
        /// <summary>
        /// Defaults to false when never set; its caption comes from the Caption_SSL key.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_SSL")]
        public bool SSL { get; set; }
    }
}
