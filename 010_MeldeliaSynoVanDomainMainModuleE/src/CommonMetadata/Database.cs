/*
 * Holds the settings for one database connection as five required text fields, each limited to 50
 * characters, with captions and validation messages taken from the Language resources so
 * DataAnnotations validation and display show them localized. Providers supplies the fixed choices
 * offered for Provider, pairing a readable label with the integer value of an EDataProvider
 * member.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities.CommonMetadata
{
    using System.Collections.Generic;

    using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

    #region Using Directives

    using System.ComponentModel.DataAnnotations;

    #endregion

    public class Database
    {
         
        /// <summary>
        /// Validation fails when the value is null or longer than 50 characters; every property
        /// below repeats these same rules, with only the caption differing.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(Language),ErrorMessageResourceName="Message_StringLength")]
        [Display(ResourceType = typeof(Language), Name = "Caption_Provider")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string Provider { get; set; }

        [Display(ResourceType = typeof(Language), Name = "Caption_Datasource")]        
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string DataSource { get; set; }

        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [Display(ResourceType = typeof(Language), Name = "Caption_InitialCatalog")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string InitialCatalog { get; set; }

        [Display(ResourceType = typeof(Language), Name = "Caption_UserName")]        
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        public string UserID { get; set; }

        /// <summary>
        /// The password gets no special treatment here: it is validated as ordinary text of at most
        /// 50 characters, like the other fields.
        /// </summary>
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Message_StringLength")] 
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_Password")]
        public string Password { get; set; }


        /// <summary>
        /// Builds a new list on every read, so a caller can change the returned list without
        /// affecting later reads.
        /// </summary>
        public List<WildCard> Providers
        {
            get
            {
                List<WildCard> providers = new List<WildCard>();
                // Id is the enum member cast to int, so it follows the numeric values declared in
                // EDataProvider rather than the position in this list.
                providers.Add(new WildCard { Description = "SQL", Id = (int)EDataProvider.SqlClient });
                providers.Add(new WildCard { Description = "Oracle", Id = (int)EDataProvider.OracleClient });
                return providers;
            }
        }
    }
}
