/*
 * Holds one hundred free-form string fields, UserDefined01 through UserDefined100, copied from a
 * DeviceUserDefinedFields entity and serialized to XML. The constructor maps them one by one
 * through explicit assignments. SocketDTO.ToSocket, by contrast, moves them onto a Socket by
 * reflection, matching each property name to a Socket property of the same name. A field therefore
 * enters this object only through the explicit copy, and reaches a Socket only when Socket has a
 * property with exactly the same name.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class UserDefinedFieldsDTO
    {
        /// <summary>
        /// Leaves every field null. XmlSerializer needs this parameterless constructor to build the
        /// object while reading XML.
        /// </summary>
        public UserDefinedFieldsDTO()
        {
        }

        /// <summary>
        /// Requires a non-null entity. Copies field N to field N for all hundred fields with no
        /// trimming or conversion, so a null on the entity stays null here.
        /// </summary>
        public UserDefinedFieldsDTO(DeviceUserDefinedFields deviceUserDefinedFields)
        {
            UserDefined01 = deviceUserDefinedFields.UserDefined01;
            UserDefined02 = deviceUserDefinedFields.UserDefined02;
            UserDefined03 = deviceUserDefinedFields.UserDefined03;
            UserDefined04 = deviceUserDefinedFields.UserDefined04;
            UserDefined05 = deviceUserDefinedFields.UserDefined05;
            UserDefined06 = deviceUserDefinedFields.UserDefined06;
            UserDefined07 = deviceUserDefinedFields.UserDefined07;
            UserDefined08 = deviceUserDefinedFields.UserDefined08;
            UserDefined09 = deviceUserDefinedFields.UserDefined09;
            UserDefined10 = deviceUserDefinedFields.UserDefined10;
            UserDefined11 = deviceUserDefinedFields.UserDefined11;
            UserDefined12 = deviceUserDefinedFields.UserDefined12;
            UserDefined13 = deviceUserDefinedFields.UserDefined13;
            UserDefined14 = deviceUserDefinedFields.UserDefined14;
            UserDefined15 = deviceUserDefinedFields.UserDefined15;
            UserDefined16 = deviceUserDefinedFields.UserDefined16;
            UserDefined17 = deviceUserDefinedFields.UserDefined17;
            UserDefined18 = deviceUserDefinedFields.UserDefined18;
            UserDefined19 = deviceUserDefinedFields.UserDefined19;
            UserDefined20 = deviceUserDefinedFields.UserDefined20;
            UserDefined21 = deviceUserDefinedFields.UserDefined21;
            UserDefined22 = deviceUserDefinedFields.UserDefined22;
            UserDefined23 = deviceUserDefinedFields.UserDefined23;
            UserDefined24 = deviceUserDefinedFields.UserDefined24;
            UserDefined25 = deviceUserDefinedFields.UserDefined25;
            UserDefined26 = deviceUserDefinedFields.UserDefined26;
            UserDefined27 = deviceUserDefinedFields.UserDefined27;
            UserDefined28 = deviceUserDefinedFields.UserDefined28;
            UserDefined29 = deviceUserDefinedFields.UserDefined29;
            UserDefined30 = deviceUserDefinedFields.UserDefined30;
            UserDefined31 = deviceUserDefinedFields.UserDefined31;
            UserDefined32 = deviceUserDefinedFields.UserDefined32;
            UserDefined33 = deviceUserDefinedFields.UserDefined33;
            UserDefined34 = deviceUserDefinedFields.UserDefined34;
            UserDefined35 = deviceUserDefinedFields.UserDefined35;
            UserDefined36 = deviceUserDefinedFields.UserDefined36;
            UserDefined37 = deviceUserDefinedFields.UserDefined37;
            UserDefined38 = deviceUserDefinedFields.UserDefined38;
            UserDefined39 = deviceUserDefinedFields.UserDefined39;
            UserDefined40 = deviceUserDefinedFields.UserDefined40;
            UserDefined41 = deviceUserDefinedFields.UserDefined41;
            UserDefined42 = deviceUserDefinedFields.UserDefined42;
            UserDefined43 = deviceUserDefinedFields.UserDefined43;
            UserDefined44 = deviceUserDefinedFields.UserDefined44;
            UserDefined45 = deviceUserDefinedFields.UserDefined45;
            UserDefined46 = deviceUserDefinedFields.UserDefined46;
            UserDefined47 = deviceUserDefinedFields.UserDefined47;
            UserDefined48 = deviceUserDefinedFields.UserDefined48;
            UserDefined49 = deviceUserDefinedFields.UserDefined49;
            UserDefined50 = deviceUserDefinedFields.UserDefined50;
            UserDefined51 = deviceUserDefinedFields.UserDefined51;
            UserDefined52 = deviceUserDefinedFields.UserDefined52;
            UserDefined53 = deviceUserDefinedFields.UserDefined53;
            UserDefined54 = deviceUserDefinedFields.UserDefined54;
            UserDefined55 = deviceUserDefinedFields.UserDefined55;
            UserDefined56 = deviceUserDefinedFields.UserDefined56;
            UserDefined57 = deviceUserDefinedFields.UserDefined57;
            UserDefined58 = deviceUserDefinedFields.UserDefined58;
            UserDefined59 = deviceUserDefinedFields.UserDefined59;
            UserDefined60 = deviceUserDefinedFields.UserDefined60;
            UserDefined61 = deviceUserDefinedFields.UserDefined61;
            UserDefined62 = deviceUserDefinedFields.UserDefined62;
            UserDefined63 = deviceUserDefinedFields.UserDefined63;
            UserDefined64 = deviceUserDefinedFields.UserDefined64;
            UserDefined65 = deviceUserDefinedFields.UserDefined65;
            UserDefined66 = deviceUserDefinedFields.UserDefined66;
            UserDefined67 = deviceUserDefinedFields.UserDefined67;
            UserDefined68 = deviceUserDefinedFields.UserDefined68;
            UserDefined69 = deviceUserDefinedFields.UserDefined69;
            UserDefined70 = deviceUserDefinedFields.UserDefined70;
            UserDefined71 = deviceUserDefinedFields.UserDefined71;
            UserDefined72 = deviceUserDefinedFields.UserDefined72;
            UserDefined73 = deviceUserDefinedFields.UserDefined73;
            UserDefined74 = deviceUserDefinedFields.UserDefined74;
            UserDefined75 = deviceUserDefinedFields.UserDefined75;
            UserDefined76 = deviceUserDefinedFields.UserDefined76;
            UserDefined77 = deviceUserDefinedFields.UserDefined77;
            UserDefined78 = deviceUserDefinedFields.UserDefined78;
            UserDefined79 = deviceUserDefinedFields.UserDefined79;
            UserDefined80 = deviceUserDefinedFields.UserDefined80;
            UserDefined81 = deviceUserDefinedFields.UserDefined81;
            UserDefined82 = deviceUserDefinedFields.UserDefined82;
            UserDefined83 = deviceUserDefinedFields.UserDefined83;
            UserDefined84 = deviceUserDefinedFields.UserDefined84;
            UserDefined85 = deviceUserDefinedFields.UserDefined85;
            UserDefined86 = deviceUserDefinedFields.UserDefined86;
            UserDefined87 = deviceUserDefinedFields.UserDefined87;
            UserDefined88 = deviceUserDefinedFields.UserDefined88;
            UserDefined89 = deviceUserDefinedFields.UserDefined89;
            UserDefined90 = deviceUserDefinedFields.UserDefined90;
            UserDefined91 = deviceUserDefinedFields.UserDefined91;
            UserDefined92 = deviceUserDefinedFields.UserDefined92;
            UserDefined93 = deviceUserDefinedFields.UserDefined93;
            UserDefined94 = deviceUserDefinedFields.UserDefined94;
            UserDefined95 = deviceUserDefinedFields.UserDefined95;
            UserDefined96 = deviceUserDefinedFields.UserDefined96;
            UserDefined97 = deviceUserDefinedFields.UserDefined97;
            UserDefined98 = deviceUserDefinedFields.UserDefined98;
            UserDefined99 = deviceUserDefinedFields.UserDefined99;
            UserDefined100 = deviceUserDefinedFields.UserDefined100;
        }

        /// <summary>
        /// None of these properties carries an XML attribute, so XmlSerializer writes each as a
        /// child element named after the property, in declaration order. A null string is left out
        /// of the XML.
        /// </summary>
        public string UserDefined01 { get; set; }
        public string UserDefined02 { get; set; }
        public string UserDefined03 { get; set; }
        public string UserDefined04 { get; set; }
        public string UserDefined05 { get; set; }
        public string UserDefined06 { get; set; }
        public string UserDefined07 { get; set; }
        public string UserDefined08 { get; set; }
        public string UserDefined09 { get; set; }
        /// <summary>
        /// Names are zero-padded to two digits from 01 to 99, and the last one is UserDefined100.
        /// The reflection copy in SocketDTO matches names exactly, so a Socket property spelled
        /// UserDefined1 would not receive UserDefined01.
        /// </summary>
        public string UserDefined10 { get; set; }
        public string UserDefined11 { get; set; }
        public string UserDefined12 { get; set; }
        public string UserDefined13 { get; set; }
        public string UserDefined14 { get; set; }
        public string UserDefined15 { get; set; }
        public string UserDefined16 { get; set; }
        public string UserDefined17 { get; set; }
        public string UserDefined18 { get; set; }
        public string UserDefined19 { get; set; }
        public string UserDefined20 { get; set; }
        public string UserDefined21 { get; set; }
        public string UserDefined22 { get; set; }
        public string UserDefined23 { get; set; }
        public string UserDefined24 { get; set; }
        public string UserDefined25 { get; set; }
        public string UserDefined26 { get; set; }
        public string UserDefined27 { get; set; }
        public string UserDefined28 { get; set; }
        public string UserDefined29 { get; set; }
        public string UserDefined30 { get; set; }
        public string UserDefined31 { get; set; }
        public string UserDefined32 { get; set; }
        public string UserDefined33 { get; set; }
        public string UserDefined34 { get; set; }
        public string UserDefined35 { get; set; }
        public string UserDefined36 { get; set; }
        public string UserDefined37 { get; set; }
        public string UserDefined38 { get; set; }
        public string UserDefined39 { get; set; }
        public string UserDefined40 { get; set; }
        public string UserDefined41 { get; set; }
        public string UserDefined42 { get; set; }
        public string UserDefined43 { get; set; }
        public string UserDefined44 { get; set; }
        public string UserDefined45 { get; set; }
        public string UserDefined46 { get; set; }
        public string UserDefined47 { get; set; }
        public string UserDefined48 { get; set; }
        public string UserDefined49 { get; set; }
        /// <summary>
        /// Renaming any of these properties changes its XML element name and breaks the name match
        /// in SocketDTO without a compile error, because that copy looks names up at run time.
        /// </summary>
        public string UserDefined50 { get; set; }
        public string UserDefined51 { get; set; }
        public string UserDefined52 { get; set; }
        public string UserDefined53 { get; set; }
        public string UserDefined54 { get; set; }
        public string UserDefined55 { get; set; }
        public string UserDefined56 { get; set; }
        public string UserDefined57 { get; set; }
        public string UserDefined58 { get; set; }
        public string UserDefined59 { get; set; }
        public string UserDefined60 { get; set; }
        public string UserDefined61 { get; set; }
        public string UserDefined62 { get; set; }
        public string UserDefined63 { get; set; }
        public string UserDefined64 { get; set; }
        public string UserDefined65 { get; set; }
        public string UserDefined66 { get; set; }
        public string UserDefined67 { get; set; }
        public string UserDefined68 { get; set; }
        public string UserDefined69 { get; set; }
        public string UserDefined70 { get; set; }
        public string UserDefined71 { get; set; }
        public string UserDefined72 { get; set; }
        public string UserDefined73 { get; set; }
        public string UserDefined74 { get; set; }
        public string UserDefined75 { get; set; }
        public string UserDefined76 { get; set; }
        public string UserDefined77 { get; set; }
        public string UserDefined78 { get; set; }
        public string UserDefined79 { get; set; }
        public string UserDefined80 { get; set; }
        public string UserDefined81 { get; set; }
        public string UserDefined82 { get; set; }
        public string UserDefined83 { get; set; }
        public string UserDefined84 { get; set; }
        public string UserDefined85 { get; set; }
        public string UserDefined86 { get; set; }
        public string UserDefined87 { get; set; }
        public string UserDefined88 { get; set; }
        public string UserDefined89 { get; set; }
        public string UserDefined90 { get; set; }
        public string UserDefined91 { get; set; }
        public string UserDefined92 { get; set; }
        public string UserDefined93 { get; set; }
        public string UserDefined94 { get; set; }
        public string UserDefined95 { get; set; }
        public string UserDefined96 { get; set; }
        public string UserDefined97 { get; set; }
        public string UserDefined98 { get; set; }
        public string UserDefined99 { get; set; }
        /// <summary>
        /// A field added after UserDefined100 also needs its own line in the constructor. The
        /// reflection copy in SocketDTO picks it up without further changes, as long as Socket has
        /// a property with the same name.
        /// </summary>
        public string UserDefined100 { get; set; }
    }
}
