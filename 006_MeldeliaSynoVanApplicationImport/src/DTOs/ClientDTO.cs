/*
 * Moves customer records between the Client entity and a shape suited to XML and data-contract
 * serialization for import and export. Fixed fields are copied one by one in both directions.
 * User-defined fields are matched by property name through reflection, so a UserDefinedFieldsDTO
 * property named like a Client property is carried both ways when the types match. The implicit
 * operators wrap the Client-taking constructor and ToClient.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [KnownType(typeof(UserDefinedFieldsDTO))]
    public class ClientDTO
    {
        /// <summary>
        /// These are the defaults used when an imported record omits these values.
        /// UserDefinedFields stays null, which ToClient treats as nothing to copy.
        /// </summary>
        public ClientDTO()
        {
            this.ClientId = "<blank>";
            this.Description = "Automatically imported Customer";
        }

        public ClientDTO(Client client) 
        {
            Address = client.Address;
            City = client.City;
            ClientId = client.ClientId;
            Description = client.Description;
            Email = client.Email;
            Fax = client.Fax;
            FirstName = client.FirstName;
            InscriptionDate = client.InscriptionDate;
            LastName = client.LastName;
            Phone1 = client.Phone1;
            Phone2 = client.Phone2;
            RetireDate = client.RetireDate;
            State = client.State;
            TaxId = client.TaxId;
            TensionLevel = client.TensionLEvel;
            WebPage = client.WebPage;
            ZipCode = client.ZipCode;

            // Each public property of UserDefinedFieldsDTO is looked up by name on the client's
            // runtime type and copied when found; names with no match keep their default. Values
            // are assigned as they are, so a matching name with an incompatible type makes
            // SetValue throw ArgumentException.
            UserDefinedFields = new UserDefinedFieldsDTO();
            foreach (PropertyInfo prop in UserDefinedFields.GetType().GetProperties())
            {
                PropertyInfo property_value = client.GetType().GetProperty(prop.Name);
                if (property_value != null)
                {
                    prop.SetValue(UserDefinedFields, property_value.GetValue(client, null), null);
                }
            }            
        }
        #region Properties
        
        /// <summary>
        /// With IsNullable = false, XmlSerializer leaves the element out when the value is null
        /// instead of writing an xsi:nil element.
        /// </summary>
        [XmlElement(ElementName = "ClientId", IsNullable = false)]
        public string ClientId { get; set; }

        [XmlElement(ElementName = "Description", IsNullable = false)]
        public string Description { get; set; }

        [XmlElement(ElementName = "InscriptionDate")]
        public DateTime? InscriptionDate { get; set; }

        [XmlElement(ElementName = "RetireDate")]
        public DateTime? RetireDate { get; set; }

        [XmlElement(ElementName = "TensionLevel")]
        public short? TensionLevel { get; set; }

        /// <summary>
        /// Plain text fields are written as attributes of the client element, so a null value
        /// produces no attribute at all.
        /// </summary>
        [XmlAttribute(AttributeName = "FirstName")]
        public string FirstName { get; set; }

        [XmlAttribute(AttributeName = "LastName")]
        public string LastName { get; set; }
        
        [XmlAttribute(AttributeName = "Address")]
        public string Address { get; set; }
        
        [XmlAttribute(AttributeName = "Phone1")]
        public string Phone1 { get; set; }
        
        [XmlAttribute(AttributeName = "Phone2")]
        public string Phone2 { get; set; }
        
        [XmlAttribute(AttributeName = "Fax")]
        public string Fax { get; set; }
        
        [XmlAttribute(AttributeName = "TaxId")]
        public string TaxId { get; set; }
        
        [XmlAttribute(AttributeName = "City")]
        public string City { get; set; }
        
        [XmlAttribute(AttributeName = "State")]
        public string State { get; set; }
        
        [XmlAttribute(AttributeName = "ZipCode")]
        public string ZipCode { get; set; }
        
        [XmlAttribute(AttributeName = "Email")]
        public string Email { get; set; }
        
        [XmlAttribute(AttributeName = "WebPage")]
        public string WebPage { get; set; }

        /// <summary>
        /// IsNullable = true makes a null value appear as an element marked xsi:nil, which reads
        /// back as null.
        /// </summary>
        [XmlElement(ElementName = "UserDefinedFields", IsNullable = true)]
        public UserDefinedFieldsDTO UserDefinedFields { get; set; }

        #endregion

        #region Operators

        public Client ToClient()
        {
            var Client = new Client
            {
                Address = Address,
                City = City,
                ClientId = ClientId,
                Description = Description,
                Email = Email,
                Fax = Fax,
                FirstName = FirstName,
                InscriptionDate = InscriptionDate,
                LastName = LastName,
                Phone1 = Phone1,
                Phone2 = Phone2,
                RetireDate = RetireDate,
                State = State,
                TaxId = TaxId,
                TensionLEvel = (short?)TensionLevel,
                WebPage = WebPage,
                ZipCode = ZipCode
            };

            // Without user-defined fields, the client's extra properties keep whatever the Client
            // constructor gives them.
            if (UserDefinedFields != null)
            {
                foreach (PropertyInfo prop in UserDefinedFields.GetType().GetProperties())
                {
                    PropertyInfo property_value = Client.GetType().GetProperty(prop.Name);
                    if (property_value != null)
                    {
                        property_value.SetValue(Client, prop.GetValue(UserDefinedFields, null), null);
                    }
                }
            }
            return Client;
        }

        /// <summary>
        /// A null ClientDTO throws NullReferenceException here. Converting a null Client the other
        /// way fails in the constructor in the same way.
        /// </summary>
        public static implicit operator Client(ClientDTO client)
        {
            return client.ToClient(); 
        }

        public static implicit operator ClientDTO(Client client)
        {
            return new ClientDTO(client);
        }

        #endregion
    }
}
