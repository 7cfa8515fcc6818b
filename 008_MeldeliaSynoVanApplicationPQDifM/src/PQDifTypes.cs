/*
 * Defines the type codes, the GUID lookup and the one-value serializers that PQDif records are
 * built from. Each nested value class stores one primitive and overrides PQDIfBase.ToBinary to
 * emit its bytes. Multi-byte classes use BitConverter output as is on little-endian hosts and pass
 * it through the inherited GetLittleEndian helper otherwise, while one-byte classes cast straight
 * to a byte. GetGuid turns a GUIDType member into a GUID built from fixed field values in a
 * switch. The vector classes in this namespace write a SIZE4 count followed by these value
 * classes, and TIMESTAMPPQDIF reads the shared ZERODATETIME origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Meldelia.SynoVan.Application.PQDif.MapObjects
{
    /// <summary>
    /// The class itself has no instance members: its constants, enums, GetGuid and nested value
    /// classes are all reached through the PQDifTypes name.
    /// </summary>
    public class PQDifTypes
    {
        /// <summary>
        /// Origin for TIMESTAMPPQDIF's day count, which subtracts this value from each input so the
        /// origin itself maps to day 2. It is a static field without readonly, so an assignment
        /// anywhere changes every timestamp built after it.
        /// </summary>
        public static DateTime ZERODATETIME = new DateTime(1900, 1, 1);

        /// <summary>
        /// Element-type codes are held as sbyte so each fits in one signed byte, the same type that
        /// INT1 and BOOL1 store.
        /// </summary>
        public const sbyte ID_ELEMENT_TYPE_COLLECTION = 1;
        public const sbyte ID_ELEMENT_TYPE_SCALAR = 2;
        public const sbyte ID_ELEMENT_TYPE_VECTOR = 3;

        /// <summary>
        /// Physical type codes are grouped by tens per family: booleans in the ones, characters
        /// from 10, signed integers from 20, unsigned integers from 30, reals and complexes from
        /// 40, then the timestamp at 50 and the GUID at 60.
        /// </summary>
        public const sbyte ID_PHYS_TYPE_COLLECTION = 0;
        public const sbyte ID_PHYS_TYPE_BOOLEAN1 = 1;
        public const sbyte ID_PHYS_TYPE_BOOLEAN2 = 2;
        public const sbyte ID_PHYS_TYPE_BOOLEAN4 = 3;
        public const sbyte ID_PHYS_TYPE_CHAR1 = 10;
        public const sbyte ID_PHYS_TYPE_CHAR2 = 11;
        public const sbyte ID_PHYS_TYPE_INTEGER1 = 20;
        public const sbyte ID_PHYS_TYPE_INTEGER2 = 21;
        public const sbyte ID_PHYS_TYPE_INTEGER4 = 22;
        public const sbyte ID_PHYS_TYPE_UNS_INTEGER1 = 30;
        public const sbyte ID_PHYS_TYPE_UNS_INTEGER2 = 31;
        public const sbyte ID_PHYS_TYPE_UNS_INTEGER4 = 32;
        public const sbyte ID_PHYS_TYPE_REAL4 = 40;
        public const sbyte ID_PHYS_TYPE_REAL8 = 41;
        public const sbyte ID_PHYS_TYPE_COMPLEX8 = 42;
        public const sbyte ID_PHYS_TYPE_COMPLEX16 = 43;
        public const sbyte ID_PHYS_TYPE_TIMESTAMPPQDIF = 50;
        public const sbyte ID_PHYS_TYPE_GUID = 60;

        /// <summary>
        /// Flag values in the sbyte type that BOOL1 takes. BOOL1 writes whatever sbyte it is given,
        /// so only these two keep a flag at 0 or 1.
        /// </summary>
        public const sbyte TRUE = 1;
        public const sbyte FALSE = 0;

        public const int HEADER_SIZE = 64;

        /// <summary>
        /// Element and physical type codes by the names PQDif.cs writes them with.
        /// </summary>
        public enum PQDIF_Elements : sbyte
        {
            /// <summary>
            /// Members reuse the constants above, so editing a constant also changes the matching
            /// member. Because the underlying type is sbyte, every value must stay within -128 to
            /// 127; all eight listed codes do, and no two are equal.
            /// </summary>
            PQDIF_VT_COLLECTION = ID_ELEMENT_TYPE_COLLECTION, PQDIF_VT_VALUE = ID_ELEMENT_TYPE_SCALAR, PQDIF_VT_LIST = ID_ELEMENT_TYPE_VECTOR,
            /// <summary>
            /// Only these physical types have enum names; the other ID_PHYS_TYPE codes remain
            /// usable through the constants.
            /// </summary>
            PQDIF_VT_CHAR1 = ID_PHYS_TYPE_CHAR1, PQDIF_VT_UINT32 = ID_PHYS_TYPE_UNS_INTEGER4, PQDIF_VT_REAL8 = ID_PHYS_TYPE_REAL8,
            PQDIF_VT_TIMESTAMP = ID_PHYS_TYPE_TIMESTAMPPQDIF, PQDIF_VT_GUID = ID_PHYS_TYPE_GUID
        }

        /// <summary>
        /// Local keys for GetGuid, numbered 0 to 57 with no gaps. Within GetGuid they only select a
        /// switch case; the GUID itself comes from the fields built in that case.
        /// </summary>
        public enum GUIDType
        {
            tagBlank = 0,
            tagContainer = 1,
            tagRecDataSource = 2,
            tagRecMonitorSettings = 3,
            tagRecObservation = 4,
            tagVersionInfo = 5,
            tagFileName = 6,
            tagCreation = 7,
            tagLastSaved = 8,
            tagTimesSaved = 9,
            tagLanguage = 10,
            tagTitle = 11,
            tagSubject = 12,
            tagAuthor = 13,

            tagDataSourceTypeID = 14,
            tagVendorID = 15,
            tagEffective = 16,
            tagEquipmentID = 17,

            tagSerialNumberDS = 18,
            tagVersionDS = 19,
            tagNameDS = 20,
            tagOwnerDS = 21,
            tagLocationDS = 22,
            tagTimeZoneDS = 23,

            tagChannelDefns = 24,
            tagOneChannelDefn = 25,
            tagQuantityMeasuredID = 26,
            tagChannelName = 27,
            tagPhaseID = 28,
            tagQuantityTypeID = 29,

            tagSeriesDefns = 30,
            tagOneSeriesDefn = 31,
            tagQuantityUnitsID = 32,
            tagValueTypeID = 33,
            tagQuantityCharacteristicID = 34,
            tagStorageMethodID = 35,

            tagObservationName = 36,
            tagTimeCreate = 37,
            tagTimeStart = 38,

            tagTriggerMethodID = 39,
            tagTimeTriggered = 40,
            tagChannelTriggerIdx = 41,

            tagChannelInstances = 42,
            tagOneChannelInst = 43,
            tagChannelDefnIdx = 44,

            tagSeriesInstances = 45,
            tagOneSeriesInstance = 46,
            tagSeriesValues = 47,
            tagSeriesNominalQuantity = 48,
            tagSeriesBaseQuantity = 49,

            ID_DS_TYPE_MEASURE = 50,
            ID_SERIES_VALUE_TYPE_TIME = 51,
            ID_QC_NONE = 52,

            ID_SERIES_VALUE_TYPE_VAL = 53,
            ID_QC_INSTANTANEOUS = 54,
            ID_VENDOR_NONE = 55,
            NUL = 56,
            ID_QT_WAVEFORM = 57,
        }


        /// <summary>
        /// Integer codes kept outside GUIDType, so GetGuid does not resolve them. The value 1
        /// appears in four of these groups and 2 in two, so a value alone doesn't tell which kind
        /// of code it is.
        /// </summary>
        public const int ID_QM_VOLTAGE = 1;
        public const int ID_QM_CURRENT = 2;

        public const int ID_PHASE_AN = 1;

        public const int ID_QU_SECONDS = 2;
        public const int ID_QU_AMPS = 7;
        public const int ID_QU_VOLTS = 6;

        public const int ID_SERIES_METHOD_VALUES = 1;

        public const int ID_TRIGGER_METH_CHANNEL = 1;

        /// <summary>
        /// Get value for GUID for specified textual GUID code
        /// </summary>
        /// <param name="guidtype"></param>
        /// <returns></returns>
        public static GUID GetGuid(GUIDType guidtype)
        {

            // Each case allocates its own eight-byte array and a new GUID from one 32-bit field,
            // two 16-bit fields and those bytes, so no array is shared between calls. Eight
            // members have no case of their own: tagBlank, tagRecMonitorSettings, tagLastSaved,
            // tagTimesSaved, tagLanguage, tagTitle, tagSubject and tagAuthor. These members fall
            // to default, as does any integer cast to GUIDType, and they all get the same GUID.
            switch (guidtype)
            {
           
                // Most cases share these eight trailing bytes and a third field of 4559 and differ
                // only in the first two fields. The exceptions are tagSeriesNominalQuantity,
                // ID_QC_NONE, ID_QC_INSTANTANEOUS and NUL.
                case GUIDType.tagContainer:
                    // Every slot is assigned explicitly, so none is left at its default value.
                    byte[] barray = new byte[8];
                    barray[0] = (byte)(157);
                    barray[1] = (byte)(137);
                    barray[2] = (byte)(0);
                    barray[3] = (byte)(128);
                    barray[4] = (byte)(199);
                    barray[5] = (byte)(46);
                    barray[6] = (byte)(112);
                    barray[7] = (byte)(163);
                    // The U suffix and the casts match the literals to the constructor's UInt32,
                    // UInt16, UInt16, byte[] parameters. Because the casts apply to constants, a
                    // value outside UInt16 range in a middle field is rejected by the language
                    // rules rather than wrapped.
                    GUID retval = new GUID((UInt32)2306049542U, (UInt16)61891, (UInt16)4559, barray);
                    return retval;
                // Cases are matched by value, so their order in the switch has no effect and a new
                // case can go anywhere before default.
                case GUIDType.tagRecDataSource:
                    byte[] barray1 = new byte[8];
                    barray1[0] = (byte)(157);
                    barray1[1] = (byte)(137);
                    barray1[2] = (byte)(0);
                    barray1[3] = (byte)(128);
                    barray1[4] = (byte)(199);
                    barray1[5] = (byte)(46);
                    barray1[6] = (byte)(112);
                    barray1[7] = (byte)(163);
                    GUID popVal1 = new GUID((UInt32)2306049561U, (UInt16)61891, (UInt16)4559, barray1);
                    return popVal1;                  
                case GUIDType.tagVersionInfo:
                    byte[] barray2 = new byte[8];
                    barray2[0] = (byte)(157);
                    barray2[1] = (byte)(137);
                    barray2[2] = (byte)(0);
                    barray2[3] = (byte)(128);
                    barray2[4] = (byte)(199);
                    barray2[5] = (byte)(46);
                    barray2[6] = (byte)(112);
                    barray2[7] = (byte)(163);
                    GUID popVal2 = new GUID((UInt32)2306049543U, (UInt16)61891, (UInt16)4559, barray2);
                    return popVal2;                                  
                case GUIDType.tagFileName:
                    byte[] barray3 = new byte[8];
                    barray3[0] = (byte)(157);
                    barray3[1] = (byte)(137);
                    barray3[2] = (byte)(0);
                    barray3[3] = (byte)(128);
                    barray3[4] = (byte)(199);
                    barray3[5] = (byte)(46);
                    barray3[6] = (byte)(112);
                    barray3[7] = (byte)(163);
                    GUID popVal3 = new GUID((UInt32)2306049544U, (UInt16)61891, (UInt16)4559, barray3);
                    return popVal3;                       
                case GUIDType.tagCreation:
                    byte[] barray4 = new byte[8];
                    barray4[0] = (byte)(157);
                    barray4[1] = (byte)(137);
                    barray4[2] = (byte)(0);
                    barray4[3] = (byte)(128);
                    barray4[4] = (byte)(199);
                    barray4[5] = (byte)(46);
                    barray4[6] = (byte)(112);
                    barray4[7] = (byte)(163);
                    GUID popVal4 = new GUID((UInt32)2306049545U, (UInt16)61891, (UInt16)4559, barray4);
                    return popVal4;                                               
                case GUIDType.tagDataSourceTypeID:
                    byte[] barray5 = new byte[8];
                    barray5[0] = (byte)(157);
                    barray5[1] = (byte)(137);
                    barray5[2] = (byte)(0);
                    barray5[3] = (byte)(128);
                    barray5[4] = (byte)(199);
                    barray5[5] = (byte)(46);
                    barray5[6] = (byte)(112);
                    barray5[7] = (byte)(163);
                    // The data-source tags from here use a different first- and second-field pair
                    // than the container tags above, but keep the common trailing bytes.
                    GUID popVal5 = new GUID((UInt32)3029173633U, (UInt16)62965, (UInt16)4559, barray5);
                    return popVal5;
                case GUIDType.tagVendorID:
                    byte[] barray6 = new byte[8];
                    barray6[0] = (byte)(157);
                    barray6[1] = (byte)(137);
                    barray6[2] = (byte)(0);
                    barray6[3] = (byte)(128);
                    barray6[4] = (byte)(199);
                    barray6[5] = (byte)(46);
                    barray6[6] = (byte)(112);
                    barray6[7] = (byte)(163);
                    GUID popVal6 = new GUID((UInt32)3029173634U, (UInt16)62965, (UInt16)4559, barray6);
                    return popVal6;
                case GUIDType.tagEffective:
                    byte[] barray7 = new byte[8];
                    barray7[0] = (byte)(157);
                    barray7[1] = (byte)(137);
                    barray7[2] = (byte)(0);
                    barray7[3] = (byte)(128);
                    barray7[4] = (byte)(199);
                    barray7[5] = (byte)(46);
                    barray7[6] = (byte)(112);
                    barray7[7] = (byte)(163);
                    // tagEffective has a second field of its own, unlike its neighbours, so a
                    // case's fields can't be carried over from the case before it.
                    GUID popVal7 = new GUID((UInt32)1660060035U, (UInt16)63940, (UInt16)4559, barray7);
                    return popVal7;
                case GUIDType.tagEquipmentID:
                    byte[] barray8 = new byte[8];
                    barray8[0] = (byte)(157);
                    barray8[1] = (byte)(137);
                    barray8[2] = (byte)(0);
                    barray8[3] = (byte)(128);
                    barray8[4] = (byte)(199);
                    barray8[5] = (byte)(46);
                    barray8[6] = (byte)(112);
                    barray8[7] = (byte)(163);
                    GUID popVal8 = new GUID((UInt32)3029173635U, (UInt16)62965, (UInt16)4559, barray8);
                    return popVal8;
                case GUIDType.tagSerialNumberDS:
                    byte[] barray9 = new byte[8];
                    barray9[0] = (byte)(157);
                    barray9[1] = (byte)(137);
                    barray9[2] = (byte)(0);
                    barray9[3] = (byte)(128);
                    barray9[4] = (byte)(199);
                    barray9[5] = (byte)(46);
                    barray9[6] = (byte)(112);
                    barray9[7] = (byte)(163);
                    GUID popVal9 = new GUID((UInt32)3029173637U, (UInt16)62965, (UInt16)4559, barray9);
                    return popVal9;               
                case GUIDType.tagVersionDS:
                    byte[] barray10 = new byte[8];
                    barray10[0] = (byte)(157);
                    barray10[1] = (byte)(137);
                    barray10[2] = (byte)(0);
                    barray10[3] = (byte)(128);
                    barray10[4] = (byte)(199);
                    barray10[5] = (byte)(46);
                    barray10[6] = (byte)(112);
                    barray10[7] = (byte)(163);
                    GUID popVal10 = new GUID((UInt32)3029173638U, (UInt16)62965, (UInt16)4559, barray10);
                    return popVal10;    
                case GUIDType.tagNameDS:
                    byte[] barray11 = new byte[8];
                    barray11[0] = (byte)(157);
                    barray11[1] = (byte)(137);
                    barray11[2] = (byte)(0);
                    barray11[3] = (byte)(128);
                    barray11[4] = (byte)(199);
                    barray11[5] = (byte)(46);
                    barray11[6] = (byte)(112);
                    barray11[7] = (byte)(163);
                    GUID popVal11 = new GUID((UInt32)3029173639U, (UInt16)62965, (UInt16)4559, barray11);
                    return popVal11;                    
                case GUIDType.tagOwnerDS:
                    byte[] barray12 = new byte[8];
                    barray12[0] = (byte)(157);
                    barray12[1] = (byte)(137);
                    barray12[2] = (byte)(0);
                    barray12[3] = (byte)(128);
                    barray12[4] = (byte)(199);
                    barray12[5] = (byte)(46);
                    barray12[6] = (byte)(112);
                    barray12[7] = (byte)(163);
                    GUID popVal12 = new GUID((UInt32)3029173640U, (UInt16)62965, (UInt16)4559, barray12);
                    return popVal12;     
                case GUIDType.tagLocationDS:
                    byte[] barray13 = new byte[8];
                    barray13[0] = (byte)(157);
                    barray13[1] = (byte)(137);
                    barray13[2] = (byte)(0);
                    barray13[3] = (byte)(128);
                    barray13[4] = (byte)(199);
                    barray13[5] = (byte)(46);
                    barray13[6] = (byte)(112);
                    barray13[7] = (byte)(163);
                    GUID popVal13 = new GUID((UInt32)3029173641U, (UInt16)62965, (UInt16)4559, barray13);
                    return popVal13;    
                case GUIDType.tagTimeZoneDS:
                    byte[] barray14 = new byte[8];
                    barray14[0] = (byte)(157);
                    barray14[1] = (byte)(137);
                    barray14[2] = (byte)(0);
                    barray14[3] = (byte)(128);
                    barray14[4] = (byte)(199);
                    barray14[5] = (byte)(46);
                    barray14[6] = (byte)(112);
                    barray14[7] = (byte)(163);
                    GUID popVal14 = new GUID((UInt32)3029173642U, (UInt16)62965, (UInt16)4559, barray14);
                    return popVal14; 
                case GUIDType.tagChannelDefns:
                    byte[] barray15 = new byte[8];
                    barray15[0] = (byte)(157);
                    barray15[1] = (byte)(137);
                    barray15[2] = (byte)(0);
                    barray15[3] = (byte)(128);
                    barray15[4] = (byte)(199);
                    barray15[5] = (byte)(46);
                    barray15[6] = (byte)(112);
                    barray15[7] = (byte)(163);
                    GUID popVal15 = new GUID((UInt32)3029173645U, (UInt16)62965, (UInt16)4559, barray15);
                    return popVal15;   
                case GUIDType.tagOneChannelDefn:
                    byte[] barray16 = new byte[8];
                    barray16[0] = (byte)(157);
                    barray16[1] = (byte)(137);
                    barray16[2] = (byte)(0);
                    barray16[3] = (byte)(128);
                    barray16[4] = (byte)(199);
                    barray16[5] = (byte)(46);
                    barray16[6] = (byte)(112);
                    barray16[7] = (byte)(163);
                    GUID popVal16 = new GUID((UInt32)3029173646U, (UInt16)62965, (UInt16)4559, barray16);
                    return popVal16; 

                // tagQuantityMeasuredID shares its second field with ID_SERIES_VALUE_TYPE_TIME
                // rather than with the channel tags around it.
                case GUIDType.tagQuantityMeasuredID:
                    byte[] barray17 = new byte[8];
                    barray17[0] = (byte)(157);
                    barray17[1] = (byte)(137);
                    barray17[2] = (byte)(0);
                    barray17[3] = (byte)(128);
                    barray17[4] = (byte)(199);
                    barray17[5] = (byte)(46);
                    barray17[6] = (byte)(112);
                    barray17[7] = (byte)(163);
                    GUID popVal17 = new GUID((UInt32)3331385458U, (UInt16)63317, (UInt16)4559, barray17);
                    return popVal17; 
                case GUIDType.tagChannelName:
                    byte[] barray18 = new byte[8];
                    barray18[0] = (byte)(157);
                    barray18[1] = (byte)(137);
                    barray18[2] = (byte)(0);
                    barray18[3] = (byte)(128);
                    barray18[4] = (byte)(199);
                    barray18[5] = (byte)(46);
                    barray18[6] = (byte)(112);
                    barray18[7] = (byte)(163);
                    GUID popVal18 = new GUID((UInt32)3029173648U, (UInt16)62965, (UInt16)4559, barray18);
                    return popVal18; 
                case GUIDType.tagPhaseID:
                    byte[] barray19 = new byte[8];
                    barray19[0] = (byte)(157);
                    barray19[1] = (byte)(137);
                    barray19[2] = (byte)(0);
                    barray19[3] = (byte)(128);
                    barray19[4] = (byte)(199);
                    barray19[5] = (byte)(46);
                    barray19[6] = (byte)(112);
                    barray19[7] = (byte)(163);
                    GUID popVal19 = new GUID((UInt32)3029173649U, (UInt16)62965, (UInt16)4559, barray19);
                    return popVal19; 
                case GUIDType.tagQuantityTypeID:
                    byte[] barray20 = new byte[8];
                    barray20[0] = (byte)(157);
                    barray20[1] = (byte)(137);
                    barray20[2] = (byte)(0);
                    barray20[3] = (byte)(128);
                    barray20[4] = (byte)(199);
                    barray20[5] = (byte)(46);
                    barray20[6] = (byte)(112);
                    barray20[7] = (byte)(163);
                    GUID popVal20 = new GUID((UInt32)3029173650U, (UInt16)62965, (UInt16)4559, barray20);
                    return popVal20; 
                case GUIDType.tagSeriesDefns:
                    byte[] barray21 = new byte[8];
                    barray21[0] = (byte)(157);
                    barray21[1] = (byte)(137);
                    barray21[2] = (byte)(0);
                    barray21[3] = (byte)(128);
                    barray21[4] = (byte)(199);
                    barray21[5] = (byte)(46);
                    barray21[6] = (byte)(112);
                    barray21[7] = (byte)(163);
                    GUID popVal21 = new GUID((UInt32)3029173656U, (UInt16)62965, (UInt16)4559, barray21);
                    return popVal21;
                case GUIDType.tagOneSeriesDefn:
                    byte[] barray22 = new byte[8];
                    barray22[0] = (byte)(157);
                    barray22[1] = (byte)(137);
                    barray22[2] = (byte)(0);
                    barray22[3] = (byte)(128);
                    barray22[4] = (byte)(199);
                    barray22[5] = (byte)(46);
                    barray22[6] = (byte)(112);
                    barray22[7] = (byte)(163);
                    GUID popVal22 = new GUID((UInt32)3029173658U, (UInt16)62965, (UInt16)4559, barray22);
                    return popVal22;
                case GUIDType.tagQuantityUnitsID:
                    byte[] barray23 = new byte[8];
                    barray23[0] = (byte)(157);
                    barray23[1] = (byte)(137);
                    barray23[2] = (byte)(0);
                    barray23[3] = (byte)(128);
                    barray23[4] = (byte)(199);
                    barray23[5] = (byte)(46);
                    barray23[6] = (byte)(112);
                    barray23[7] = (byte)(163);
                    GUID popVal23 = new GUID((UInt32)3029173659U, (UInt16)62965, (UInt16)4559, barray23);
                    return popVal23;
                case GUIDType.tagValueTypeID:
                    byte[] barray24 = new byte[8];
                    barray24[0] = (byte)(157);
                    barray24[1] = (byte)(137);
                    barray24[2] = (byte)(0);
                    barray24[3] = (byte)(128);
                    barray24[4] = (byte)(199);
                    barray24[5] = (byte)(46);
                    barray24[6] = (byte)(112);
                    barray24[7] = (byte)(163);
                    GUID popVal24 = new GUID((UInt32)3029173660U, (UInt16)62965, (UInt16)4559, barray24);
                    return popVal24;
                case GUIDType.tagQuantityCharacteristicID:
                    byte[] barray25 = new byte[8];
                    barray25[0] = (byte)(157);
                    barray25[1] = (byte)(137);
                    barray25[2] = (byte)(0);
                    barray25[3] = (byte)(128);
                    barray25[4] = (byte)(199);
                    barray25[5] = (byte)(46);
                    barray25[6] = (byte)(112);
                    barray25[7] = (byte)(163);
                    GUID popVal25 = new GUID((UInt32)1031303070U, (UInt16)63342, (UInt16)4559, barray25);
                    return popVal25;
                case GUIDType.tagStorageMethodID:
                    byte[] barray26 = new byte[8];
                    barray26[0] = (byte)(157);
                    barray26[1] = (byte)(137);
                    barray26[2] = (byte)(0);
                    barray26[3] = (byte)(128);
                    barray26[4] = (byte)(199);
                    barray26[5] = (byte)(46);
                    barray26[6] = (byte)(112);
                    barray26[7] = (byte)(163);
                    GUID popVal26 = new GUID((UInt32)3029173665U, (UInt16)62965, (UInt16)4559, barray26);
                    return popVal26;
                case GUIDType.tagRecObservation:
                    byte[] barray27 = new byte[8];
                    barray27[0] = (byte)(157);
                    barray27[1] = (byte)(137);
                    barray27[2] = (byte)(0);
                    barray27[3] = (byte)(128);
                    barray27[4] = (byte)(199);
                    barray27[5] = (byte)(46);
                    barray27[6] = (byte)(112);
                    barray27[7] = (byte)(163);
                    GUID popVal27 = new GUID((UInt32)2306049562U, (UInt16)61891, (UInt16)4559, barray27);
                    return popVal27;    
                case GUIDType.tagObservationName:
                    byte[] barray28 = new byte[8];
                    barray28[0] = (byte)(157);
                    barray28[1] = (byte)(137);
                    barray28[2] = (byte)(0);
                    barray28[3] = (byte)(128);
                    barray28[4] = (byte)(199);
                    barray28[5] = (byte)(46);
                    barray28[6] = (byte)(112);
                    barray28[7] = (byte)(163);
                    // The cases from here through tagSeriesBaseQuantity share one second field,
                    // also used by tagQuantityCharacteristicID. tagChannelDefnIdx and
                    // tagSeriesNominalQuantity are the exceptions.
                    GUID popVal28 = new GUID((UInt32)1031303050U, (UInt16)63342, (UInt16)4559, barray28);
                    return popVal28;   
                case GUIDType.tagTimeCreate:
                    byte[] barray29 = new byte[8];
                    barray29[0] = (byte)(157);
                    barray29[1] = (byte)(137);
                    barray29[2] = (byte)(0);
                    barray29[3] = (byte)(128);
                    barray29[4] = (byte)(199);
                    barray29[5] = (byte)(46);
                    barray29[6] = (byte)(112);
                    barray29[7] = (byte)(163);
                    GUID popVal29 = new GUID((UInt32)1031303051U, (UInt16)63342, (UInt16)4559, barray29);
                    return popVal29; 
                case GUIDType.tagTimeStart:
                    byte[] barray30 = new byte[8];
                    barray30[0] = (byte)(157);
                    barray30[1] = (byte)(137);
                    barray30[2] = (byte)(0);
                    barray30[3] = (byte)(128);
                    barray30[4] = (byte)(199);
                    barray30[5] = (byte)(46);
                    barray30[6] = (byte)(112);
                    barray30[7] = (byte)(163);
                    GUID popVal30 = new GUID((UInt32)1031303052U, (UInt16)63342, (UInt16)4559, barray30);
                    return popVal30; 
                    
                case GUIDType.tagTriggerMethodID:
                    byte[] barray31 = new byte[8];
                    barray31[0] = (byte)(157);
                    barray31[1] = (byte)(137);
                    barray31[2] = (byte)(0);
                    barray31[3] = (byte)(128);
                    barray31[4] = (byte)(199);
                    barray31[5] = (byte)(46);
                    barray31[6] = (byte)(112);
                    barray31[7] = (byte)(163);
                    GUID popVal31 = new GUID((UInt32)1031303053U, (UInt16)63342, (UInt16)4559, barray31);
                    return popVal31;
                case GUIDType.tagTimeTriggered:
                    byte[] barray32 = new byte[8];
                    barray32[0] = (byte)(157);
                    barray32[1] = (byte)(137);
                    barray32[2] = (byte)(0);
                    barray32[3] = (byte)(128);
                    barray32[4] = (byte)(199);
                    barray32[5] = (byte)(46);
                    barray32[6] = (byte)(112);
                    barray32[7] = (byte)(163);
                    GUID popVal32 = new GUID((UInt32)1031303054U, (UInt16)63342, (UInt16)4559, barray32);
                    return popVal32;
                case GUIDType.tagChannelTriggerIdx:
                    byte[] barray33 = new byte[8];
                    barray33[0] = (byte)(157);
                    barray33[1] = (byte)(137);
                    barray33[2] = (byte)(0);
                    barray33[3] = (byte)(128);
                    barray33[4] = (byte)(199);
                    barray33[5] = (byte)(46);
                    barray33[6] = (byte)(112);
                    barray33[7] = (byte)(163);
                    GUID popVal33 = new GUID((UInt32)1031303055U, (UInt16)63342, (UInt16)4559, barray33);
                    return popVal33;

                case GUIDType.tagChannelInstances:
                    byte[] barray34 = new byte[8];
                    barray34[0] = (byte)(157);
                    barray34[1] = (byte)(137);
                    barray34[2] = (byte)(0);
                    barray34[3] = (byte)(128);
                    barray34[4] = (byte)(199);
                    barray34[5] = (byte)(46);
                    barray34[6] = (byte)(112);
                    barray34[7] = (byte)(163);
                    GUID popVal34 = new GUID((UInt32)1031303057U, (UInt16)63342, (UInt16)4559, barray34);
                    return popVal34;

                case GUIDType.tagOneChannelInst:
                    byte[] barray35 = new byte[8];
                    barray35[0] = (byte)(157);
                    barray35[1] = (byte)(137);
                    barray35[2] = (byte)(0);
                    barray35[3] = (byte)(128);
                    barray35[4] = (byte)(199);
                    barray35[5] = (byte)(46);
                    barray35[6] = (byte)(112);
                    barray35[7] = (byte)(163);
                    GUID popVal35 = new GUID((UInt32)1031303058U, (UInt16)63342, (UInt16)4559, barray35);
                    return popVal35; 

                case GUIDType.tagChannelDefnIdx:
                    byte[] barray36 = new byte[8];
                    barray36[0] = (byte)(157);
                    barray36[1] = (byte)(137);
                    barray36[2] = (byte)(0);
                    barray36[3] = (byte)(128);
                    barray36[4] = (byte)(199);
                    barray36[5] = (byte)(46);
                    barray36[6] = (byte)(112);
                    barray36[7] = (byte)(163);
                    GUID popVal36 = new GUID((UInt32)3029173647U, (UInt16)62965, (UInt16)4559, barray36);
                    return popVal36; 
                case GUIDType.tagSeriesInstances:
                    byte[] barray37 = new byte[8];
                    barray37[0] = (byte)(157);
                    barray37[1] = (byte)(137);
                    barray37[2] = (byte)(0);
                    barray37[3] = (byte)(128);
                    barray37[4] = (byte)(199);
                    barray37[5] = (byte)(46);
                    barray37[6] = (byte)(112);
                    barray37[7] = (byte)(163);
                    GUID popVal37 = new GUID((UInt32)1031303059U, (UInt16)63342, (UInt16)4559, barray37);
                    return popVal37;
                case GUIDType.tagOneSeriesInstance:
                    byte[] barray38 = new byte[8];
                    barray38[0] = (byte)(157);
                    barray38[1] = (byte)(137);
                    barray38[2] = (byte)(0);
                    barray38[3] = (byte)(128);
                    barray38[4] = (byte)(199);
                    barray38[5] = (byte)(46);
                    barray38[6] = (byte)(112);
                    barray38[7] = (byte)(163);
                    GUID popVal38 = new GUID((UInt32)1031303060U, (UInt16)63342, (UInt16)4559, barray38);
                    return popVal38;  
                case GUIDType.tagSeriesValues:
                    byte[] barray39 = new byte[8];
                    barray39[0] = (byte)(157);
                    barray39[1] = (byte)(137);
                    barray39[2] = (byte)(0);
                    barray39[3] = (byte)(128);
                    barray39[4] = (byte)(199);
                    barray39[5] = (byte)(46);
                    barray39[6] = (byte)(112);
                    barray39[7] = (byte)(163);
                    GUID popVal39 = new GUID((UInt32)1031303065U, (UInt16)63342, (UInt16)4559, barray39);
                    return popVal39;
                // tagSeriesNominalQuantity is the one case whose trailing bytes and third field
                // differ from both the common set and the ID_QC pair.
                case GUIDType.tagSeriesNominalQuantity:
                    byte[] barray40 = new byte[8];
                    barray40[0] = (byte)(179);
                    barray40[1] = (byte)(11);
                    barray40[2] = (byte)(254);
                    barray40[3] = (byte)(37);
                    barray40[4] = (byte)(203);
                    barray40[5] = (byte)(154);
                    barray40[6] = (byte)(23);
                    barray40[7] = (byte)(96);
                    GUID popVal40 = new GUID((UInt32)262215880U, (UInt16)52042, (UInt16)4562, barray40);
                    return popVal40;
                case GUIDType.tagSeriesBaseQuantity:
                    byte[] barray41 = new byte[8];
                    barray41[0] = (byte)(157);
                    barray41[1] = (byte)(137);
                    barray41[2] = (byte)(0);
                    barray41[3] = (byte)(128);
                    barray41[4] = (byte)(199);
                    barray41[5] = (byte)(46);
                    barray41[6] = (byte)(112);
                    barray41[7] = (byte)(163);
                    GUID popVal41 = new GUID((UInt32)1031303061U, (UInt16)63342, (UInt16)4559, barray41);
                    return popVal41;

                // ID_DS_TYPE_MEASURE and ID_VENDOR_NONE share one second field, and
                // ID_SERIES_VALUE_TYPE_VAL and ID_QT_WAVEFORM share another.
                case GUIDType.ID_DS_TYPE_MEASURE:
                    byte[] barray42 = new byte[8];
                    barray42[0] = (byte)(157);
                    barray42[1] = (byte)(137);
                    barray42[2] = (byte)(0);
                    barray42[3] = (byte)(128);
                    barray42[4] = (byte)(199);
                    barray42[5] = (byte)(46);
                    barray42[6] = (byte)(112);
                    barray42[7] = (byte)(163);
                    GUID popVal42 = new GUID((UInt32)3870627632U, (UInt16)63303, (UInt16)4559, barray42);
                    return popVal42;
                case GUIDType.ID_SERIES_VALUE_TYPE_TIME:
                    byte[] barray43 = new byte[8];
                    barray43[0] = (byte)(157);
                    barray43[1] = (byte)(137);
                    barray43[2] = (byte)(0);
                    barray43[3] = (byte)(128);
                    barray43[4] = (byte)(199);
                    barray43[5] = (byte)(46);
                    barray43[6] = (byte)(112);
                    barray43[7] = (byte)(163);
                    GUID popVal43 = new GUID((UInt32)3331385442U, (UInt16)63317, (UInt16)4559, barray43);
                    return popVal43;
                // ID_QC_NONE and ID_QC_INSTANTANEOUS share a second set of trailing bytes and a
                // third field of 4561, and differ only in the first field.
                case GUIDType.ID_QC_NONE:
                    byte[] barray44 = new byte[8];
                    barray44[0] = (byte)(174);
                    barray44[1] = (byte)(23);
                    barray44[2] = (byte)(0);
                    barray44[3] = (byte)(96);
                    barray44[4] = (byte)(8);
                    barray44[5] = (byte)(58);
                    barray44[6] = (byte)(38);
                    barray44[7] = (byte)(40);
                    GUID popVal44 = new GUID((UInt32)2796755679U, (UInt16)46161, (UInt16)4561, barray44);
                    return popVal44;
                case GUIDType.ID_SERIES_VALUE_TYPE_VAL:
                    byte[] barray45 = new byte[8];
                    barray45[0] = (byte)(157);
                    barray45[1] = (byte)(137);
                    barray45[2] = (byte)(0);
                    barray45[3] = (byte)(128);
                    barray45[4] = (byte)(199);
                    barray45[5] = (byte)(46);
                    barray45[6] = (byte)(112);
                    barray45[7] = (byte)(163);
                    GUID popVal45 = new GUID((UInt32)1744220055U, (UInt16)63315, (UInt16)4559, barray45);
                    return popVal45;
                case GUIDType.ID_QC_INSTANTANEOUS:
                    byte[] barray46 = new byte[8];
                    barray46[0] = (byte)(174);
                    barray46[1] = (byte)(23);
                    barray46[2] = (byte)(0);
                    barray46[3] = (byte)(96);
                    barray46[4] = (byte)(8);
                    barray46[5] = (byte)(58);
                    barray46[6] = (byte)(38);
                    barray46[7] = (byte)(40);
                    GUID popVal46 = new GUID((UInt32)2796755677U, (UInt16)46161, (UInt16)4561, barray46);
                    return popVal46;
                case GUIDType.ID_VENDOR_NONE:
                    byte[] barray47 = new byte[8];
                    barray47[0] = (byte)(157);
                    barray47[1] = (byte)(137);
                    barray47[2] = (byte)(0);
                    barray47[3] = (byte)(128);
                    barray47[4] = (byte)(199);
                    barray47[5] = (byte)(46);
                    barray47[6] = (byte)(112);
                    barray47[7] = (byte)(163);
                    GUID popVal47 = new GUID((UInt32)3870627585U, (UInt16)63303, (UInt16)4559, barray47);
                    return popVal47;
                // NUL sets every field and byte to zero.
                case GUIDType.NUL:
                    byte[] barray48 = new byte[8];
                    barray48[0] = (byte)(0);
                    barray48[1] = (byte)(0);
                    barray48[2] = (byte)(0);
                    barray48[3] = (byte)(0);
                    barray48[4] = (byte)(0);
                    barray48[5] = (byte)(0);
                    barray48[6] = (byte)(0);
                    barray48[7] = (byte)(0);
                    GUID popVal48 = new GUID((UInt32)0U, (UInt16)0, (UInt16)0, barray48);
                    return popVal48;
                case GUIDType.ID_QT_WAVEFORM:
                    byte[] barray49 = new byte[8];
                    barray49[0] = (byte)(157);
                    barray49[1] = (byte)(137);
                    barray49[2] = (byte)(0);
                    barray49[3] = (byte)(128);
                    barray49[4] = (byte)(199);
                    barray49[5] = (byte)(46);
                    barray49[6] = (byte)(112);
                    barray49[7] = (byte)(163);
                    GUID popVal49 = new GUID((UInt32)1744220032U, (UInt16)63315, (UInt16)4559, barray49);
                    return popVal49;

                // This GUID's first field matches no explicit case that has the same other fields,
                // so members falling here stay distinguishable from the mapped ones, though not
                // from each other.
                default:
                    byte[] barray50 = new byte[8];
                    barray50[0] = (byte)(157);
                    barray50[1] = (byte)(137);
                    barray50[2] = (byte)(0);
                    barray50[3] = (byte)(128);
                    barray50[4] = (byte)(199);
                    barray50[5] = (byte)(46);
                    barray50[6] = (byte)(112);
                    barray50[7] = (byte)(163);
                    GUID popVal50 = new GUID((UInt32)2306049560U, (UInt16)61891, (UInt16)4559, barray50);
                    return popVal50;
            }


           
        }


        /// <summary>
        /// Four-byte signed size; each vector class writes one of these before its elements as the
        /// element count.
        /// </summary>
        public class SIZE4 : PQDIfBase
        {
            public int size4;

            public SIZE4(int size4)
            {
                this.size4 = size4;
            }

            /// <summary>
            /// For example, SIZE4(5) on a little-endian host yields 05 00 00 00. ToArray builds a
            /// new array on every call, so callers may change the result without affecting later
            /// calls.
            /// </summary>
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();

                // BitConverter returns bytes in host order. On little-endian hosts they are added
                // as they are; on big-endian hosts the inherited GetLittleEndian helper receives
                // them instead. The same split recurs in every multi-byte class here and in
                // valueEmbedded.
                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(size4).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(size4));
                    list.AddRange(lstout);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Same four-byte int encoding as SIZE4; only the class differs, so the output alone can't
        /// tell the two apart.
        /// </summary>
        public class LINKABS4 : PQDIfBase
        {
            public int linkabs4;

            public LINKABS4(int linkabs4)
            {
                this.linkabs4 = linkabs4;
            }
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();

                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(linkabs4).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(linkabs4));
                    list.AddRange(lstout);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Unsigned four-byte value, so the full range from 0 to 4294967295 is written with no sign
        /// bit; TIMESTAMPPQDIF stores its day number in one.
        /// </summary>
        public class UINT4 : PQDIfBase
        {
            public uint uint4;

            public UINT4(uint uint4)
            {
                this.uint4 = uint4;
            }
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();

                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(uint4).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(uint4));
                    list.AddRange(lstout);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Single signed byte. In an unchecked context the cast keeps the bit pattern, so -1 is
        /// written as 255 and 20 as 20.
        /// </summary>
        public class INT1 : PQDIfBase
        {
            public sbyte int1;

            public INT1(sbyte int1)
            {
                this.int1 = int1;
            }
            /// <summary>
            /// Returns a new one-element array on every call.
            /// </summary>
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();
                list.Add((byte)int1);

                return list.ToArray();
            }
        }

        /// <summary>
        /// Writes its sbyte as one byte with no check, so values other than TRUE and FALSE pass
        /// through unchanged.
        /// </summary>
        public class BOOL1 : PQDIfBase
        {
            public sbyte bool1;

            public BOOL1(sbyte bool1)
            {
                this.bool1 = bool1;
            }
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();
                list.Add((byte)bool1);

                return list.ToArray();
            }
        }

        /// <summary>
        /// Signed four-byte value encoded like SIZE4. Negative values come out in two's complement,
        /// so -4 becomes FC FF FF FF on a little-endian host.
        /// </summary>
        public class LINKREL4 : PQDIfBase
        {
            public int linkrel4;

            public LINKREL4(int linkrel4)
            {
                this.linkrel4 = linkrel4;
            }

            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();

                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(linkrel4).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(linkrel4));
                    list.AddRange(lstout);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Eight-byte IEEE 754 double from BitConverter. 1.0 comes out as 00 00 00 00 00 00 F0 3F
        /// on a little-endian host, and NaN or infinities are written by their bit patterns like
        /// any other value.
        /// </summary>
        public class REAL8 : PQDIfBase
        {
            public double real8;

            public REAL8(double real8)
            {
                this.real8 = real8;
            }
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();

                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(real8).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(real8));
                    list.AddRange(lstout);
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Unsigned single byte written as is; Stringvector and UINT1vector emit one of these per
        /// element.
        /// </summary>
        public class UINT1 : PQDIfBase
        {
            public byte uint1;

            public UINT1(byte uint1)
            {
                this.uint1 = uint1;
            }

            /// <summary>
            /// The cast is a no-op because uint1 is already a byte.
            /// </summary>
            public override byte[] ToBinary()
            {
                List<Byte> list = new List<Byte>();
                list.Add((byte)uint1);

                return list.ToArray();
            }
        }

        /// <summary>
        /// Holds a 64-bit value that is turned into its eight bytes once, at construction, instead
        /// of being converted in ToBinary like the other classes.
        /// </summary>
        public class valueEmbedded : PQDIfBase
        {
            public byte[] valueembedded = new byte[8];

            /// <summary>
            /// Inside this constructor, valueembedded names the UInt64 parameter, which hides the
            /// byte-array field; only this.valueembedded reaches the field. The array assigned
            /// there replaces the one from the field initializer.
            /// </summary>
            public valueEmbedded(UInt64 valueembedded)
            {
                
                List<Byte> list = new List<Byte>();

                if (BitConverter.IsLittleEndian)
                {
                    list.AddRange(BitConverter.GetBytes(valueembedded).ToList());
                }
                else
                {
                    List<Byte> lstout = GetLittleEndian(BitConverter.GetBytes(valueembedded));
                    list.AddRange(lstout);
                }
                this.valueembedded = list.ToArray();
            }


            /// <summary>
            /// Returns the stored array itself, so a caller who edits the result changes what every
            /// later call returns.
            /// </summary>
            public override byte[] ToBinary()
            {
                return valueembedded;
            }
        }

    }
}
