/*
 * Reads the MSL and SSDL model resources embedded in the assembly to map an entity type's
 * properties onto store columns. From that mapping it builds the column lists, parameter names and
 * values for insert, bulk insert and update statements. The constructor finds T's mapping node in
 * the MSL and takes its store table name. It then finds the matching entity set and entity type in
 * the SSDL to fix the schema, the identity column and the key columns. The public methods walk the
 * mapping node's first child, whose children pair a property Name with a ColumnName, and return
 * their results in EntityMapSettings objects. Boolean values become integers when the connection
 * provider is Oracle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using PSC = Meldelia.SynoVan.Infrastructure.Data.Core.Custom;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping
{
    /// <summary>
    /// Each instance loads and parses both resources again in its constructor, and T must have an
    /// EntityTypeMapping in the MSL for construction to succeed.
    /// </summary>
    public class CustomDbMaps<T> where T : class
    {
        /// <summary>
        /// EntityTypeMapping element whose type name matches T; its first child holds the
        /// property-to-column pairs that every lookup method reads.
        /// </summary>
        private XmlNode mslEntityNode;
        /// <summary>
        /// EntityType element in the SSDL named like the table; source of the identity and key
        /// columns.
        /// </summary>
        private XmlNode ssdlEntityNode;
        /// <summary>
        /// Store column name marked StoreGeneratedPattern Identity, or empty when there is none; it
        /// is compared against ColumnName values, not property names.
        /// </summary>
        public string IdentityField { get; set; }
        public string TableName
        {
            get;
            private set;
        }

        public string Schema
        {
            get;
            private set;
        }

        /// <summary>
        /// Column names under the SSDL entity's first Key element, in document order; they form the
        /// condition of updates.
        /// </summary>
        List<string> keyFields = new List<string>();
        public CustomDbMaps()
        {
            IdentityField = string.Empty;

            // The order is required: GetTableName reads mslEntityNode, SetSsdlEntotyNode needs the
            // table name, and both checks below read the ssdlEntityNode it sets.
            SetMslEntityNode();
            TableName = GetTableName();
            SetSsdlEntotyNode();

            ChekIdentityNode();
            CheckKeyFields();
        }

        private void CheckKeyFields()
        {
            // Only the first Key child is read, taking each of its children's Name attribute, so a
            // PropertyRef with Name Id adds Id.
            foreach(XmlNode item in ssdlEntityNode.ChildNodes)
                if(item.Name == "Key")
                {
                    foreach(XmlNode x in item.ChildNodes)
                    {
                        keyFields.Add(x.Attributes["Name"].Value);
                    }

                    break;
                }
        }

        private void ChekIdentityNode()
        {
            // Every child is checked, so if several carry StoreGeneratedPattern Identity the last
            // one wins.
            foreach (XmlNode item in ssdlEntityNode.ChildNodes)
            {
                XmlAttribute generatedAttr = item.Attributes["StoreGeneratedPattern"];
                if(generatedAttr!=null && generatedAttr.Value == "Identity")
                {
                    IdentityField = item.Attributes["Name"].Value;
                }
            }
        }

        private void SetSsdlEntotyNode()
        {
            var tableName = GetTableName();
            
            Stream stream = typeof(CustomDbMaps<T>).Assembly.GetManifestResourceStream("Model.PrimeV8.ssdl");
            StreamReader reader = new StreamReader(stream);
            string text = reader.ReadToEnd();

            XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.LoadXml(text);

            XmlNodeList myXmlNodeList = xmldoc.GetElementsByTagName("EntitySet");
            foreach(XmlNode item in myXmlNodeList)
            {
                // Only the first EntitySet with a matching Name sets Schema; if none matches,
                // Schema stays null.
                if (item.Attributes["Name"].Value == tableName)
                {
                    XmlAttribute schemaAttribute = null;
                    // Any attribute whose name contains Schema is taken, including prefixed ones,
                    // and the last such attribute wins.
                    foreach(XmlAttribute x in item.Attributes)
                        if (x.Name.Contains("Schema"))
                            schemaAttribute = x;

                    // A missing, empty or dbo schema becomes the provider default, dbo for Sql and
                    // PRIME otherwise; any other value is trimmed, so ' SALES ' becomes SALES.
                    if (schemaAttribute == null)
                    {
                        if (PSC.PSConnection.Provider == PSC.PSProvider.Sql)
                            Schema = "dbo";
                        else
                            Schema = "PRIME";
                    }
                    else
                    {
                        string aux = schemaAttribute.Value;
                        if (aux.Trim()== "dbo" || string.IsNullOrEmpty(aux))
                        {
                            if (PSC.PSConnection.Provider == PSC.PSProvider.Sql)
                                Schema = "dbo";
                            else
                                Schema = "PRIME";
                        }
                        else
                            Schema = aux.Trim();
                    }

                    break;
                }
            }

            // The entity type is matched by the table name too, so the SSDL entity type must carry
            // the same name as its entity set.
            myXmlNodeList = xmldoc.GetElementsByTagName("EntityType");
            foreach (XmlNode entityTypeNode in myXmlNodeList)
            {
                XmlAttribute attribute = entityTypeNode.Attributes["Name"];
                if(attribute!=null && attribute.Value == tableName)
                {
                    ssdlEntityNode = entityTypeNode;
                    break;
                }
            }
        }

        private void SetMslEntityNode()
        {
            Stream stream = typeof(CustomDbMaps<T>).Assembly.GetManifestResourceStream("Model.PrimeV8.msl");
            StreamReader reader = new StreamReader(stream);
            string text = reader.ReadToEnd();

            XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.LoadXml(text);

            XmlNodeList myXmlNodeList = xmldoc.GetElementsByTagName("EntityTypeMapping");
            foreach (XmlNode item in myXmlNodeList)
            {
                // Any exception while reading a node skips that node silently, for example an
                // IsTypeOf value without parentheses, where index 1 does not exist.
                try
                {
                    XmlNode namedItem = item.Attributes.GetNamedItem("TypeName");
                    if (namedItem != null)
                    {
                        // IsTypeOf(Model.Customer) splits into IsTypeOf, Model.Customer and an
                        // empty string, so index 1 yields Model.Customer.
                        string typeName = namedItem.Value.Contains("IsTypeOf") ? namedItem.Value.Split('(', ')')[1] : namedItem.Value;
                        // Only the text after the first dot is compared with T's short name:
                        // Model.Customer matches Customer, a name without a dot is compared whole,
                        // and A.B.Customer compares B.Customer and does not match.
                        if (typeName.Substring(typeName.IndexOf(".") + 1).Equals(typeof(T).Name))
                        {
                            // When no mapping matches, mslEntityNode stays null and the
                            // GetTableName call that follows in the constructor throws.
                            mslEntityNode = item;
                            break;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Linear, case-sensitive search over the mapping pairs, returning the first matching
        /// ColumnName or an empty string.
        /// </summary>
        public string GetPropertyColumnName(string propertyName)
        {
            foreach(XmlNode x in mslEntityNode.FirstChild.ChildNodes)
            {
                XmlAttribute attribute = x.Attributes["Name"];
                if(attribute!=null && attribute.Value == propertyName)
                {
                    return x.Attributes["ColumnName"].Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Inverse of GetPropertyColumnName: returns the Name of the first pair with this
        /// ColumnName, or an empty string.
        /// </summary>
        public string GetColumnPropertyName(string columnName)
        {
            foreach (XmlNode x in mslEntityNode.FirstChild.ChildNodes)
            {
                XmlAttribute attribute = x.Attributes["ColumnName"];
                if (attribute != null && attribute.Value == columnName)
                {
                    return x.Attributes["Name"].Value;
                }
            }

            return string.Empty;
        }

        private string GetTableName()
        {
            // StoreEntitySet is used as the name of both the SSDL entity set and the entity type.
            return mslEntityNode.FirstChild.Attributes["StoreEntitySet"].Value;
        }

        /// <summary>
        /// Every mapped column in document order, identity and key columns included.
        /// </summary>
        public List<string> GetEntityFieldsArray()
        {
            List<string> result = new List<string>();

            foreach(XmlNode x in mslEntityNode.FirstChild.ChildNodes)
            {
                XmlAttribute attribute = x.Attributes["ColumnName"];
               
                result.Add(attribute.Value);
            }

            return result;
        }

        /// <summary>
        /// The same columns joined with commas, e.g. Id,Name,Age.
        /// </summary>
        public string GetEntityFields()
        {
            string result = string.Empty;

            foreach (XmlNode x in mslEntityNode.FirstChild.ChildNodes)
            {
                XmlAttribute attribute = x.Attributes["ColumnName"];
                if(string.IsNullOrEmpty(result))
                {
                    result = attribute.Value;
                }
                else
                {
                    result += string.Format(",{0}",attribute.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects T's non-identity mapped columns for an insert; by default columns whose value
        /// is null are left out, while isForMasiveInsert keeps them so every entity yields the same
        /// column set for FillDataTable.
        /// </summary>
        public EntityMapSettings GetMapSettings(T entity,bool isForMasiveInsert = false)
        {
            EntityMapSettings returnValue = new EntityMapSettings();
            
            foreach (XmlNode x in mslEntityNode.FirstChild.ChildNodes)
            {
                XmlAttribute columnArrtributte = x.Attributes["ColumnName"];
                if(string.IsNullOrEmpty(IdentityField) || columnArrtributte.Value != IdentityField)
                {
                    XmlAttribute propertyArrtributte = x.Attributes["Name"];
                    string propName = propertyArrtributte.Value;

                    // Columns whose mapped Name has no public property on T are left out.
                    PropertyInfo propertyInfo = typeof(T).GetProperty(propName);
                    if(propertyInfo != null)
                    {
                        object value = propertyInfo.GetValue(entity, null);
                        if(value!=null || isForMasiveInsert)
                        {
                            returnValue.InsertionFieldsArray.Add(columnArrtributte.Value);
                            // Property names are kept in column order so FillDataTable reads the
                            // same properties in the same sequence.
                            returnValue.InsertionPropertiesArray.Add(GetColumnPropertyName(columnArrtributte.Value));
                            if (string.IsNullOrEmpty(returnValue.InsertionFields))
                            {
                                returnValue.InsertionFields = columnArrtributte.Value;
                            }
                            else
                            {
                                returnValue.InsertionFields += string.Format(",{0}", columnArrtributte.Value);
                            }
                           
                            // FieldValues keeps the raw value, while InsertionValuesArray gets
                            // Oracle booleans as 1 or 0.
                            returnValue.FieldValues.Add(new EntityMapPair { FieldName = columnArrtributte.Value, FieldValue = value });
                            if (value!=null && value.GetType()==typeof(bool) && PSC.PSConnection.Provider == PSC.PSProvider.Oracle)
                                returnValue.InsertionValuesArray.Add(Convert.ToInt32(value));
                            else
                                returnValue.InsertionValuesArray.Add(value);
                        }
                    }
                }
            }

            // Turns the column list into parameter names: Name,Age becomes @Name,@Age, and with no
            // columns the result is a lone @.
            returnValue.InsertionParameters = "@" + returnValue.InsertionFields;
            returnValue.InsertionParameters = returnValue.InsertionParameters.Replace(",", ",@");

            return returnValue;
        }

        /// <summary>
        /// Adds one row per entity, with values in InsertionPropertiesArray order, so the table's
        /// columns must match that order and count; properties come from each entity's runtime
        /// type, nulls are added as they are, and an exception propagates with earlier rows already
        /// in the table.
        /// </summary>
        public void FillDataTable(IEnumerable<T> entities, DataTable table, EntityMapSettings mapSettings)
        {
            foreach (T entity in entities)
            {
                try
                {
                    List<object> values = new List<object>();
                    foreach (string propName in mapSettings.InsertionPropertiesArray)
                    {
                        object value = entity.GetType().GetProperty(propName).GetValue(entity, null);
                        if (value!=null && value.GetType() == typeof(bool) && PSC.PSConnection.Provider == PSC.PSProvider.Oracle)
                            values.Add(Convert.ToInt32(value));
                        else
                            values.Add(value);
                    }
                    DataRow row = table.NewRow();
                    row.ItemArray = values.ToArray();

                    table.Rows.Add(row);
                }
                catch { throw; }
            }
        }

        public EntityMapSettings GetMapSettingsForUpdate(T entity)
        {
            EntityMapSettings returnValue = new EntityMapSettings();

            foreach (string item in this.keyFields)
            {
                if (string.IsNullOrEmpty(returnValue.InsertionParameters))
                {
                    returnValue.InsertionParameters = string.Format("{0} = @{0}",item);
                }
                else
                {
                    returnValue.InsertionParameters += string.Format(" AND {0} = @{0}", item);
                }
            }

            foreach (string columnName in GetEntityFieldsArray())
            {
                // The identity column is skipped unless it is also a key, since the condition
                // still needs its value.
                if(!(columnName == IdentityField) || keyFields.Contains(columnName))
                {
                    PropertyInfo propertyInfo = typeof(T).GetProperty(GetColumnPropertyName(columnName));
                    if(propertyInfo!=null)
                    {
                        object value = propertyInfo.GetValue(entity, null);
                        // Null properties are left out entirely, so an update never assigns null
                        // and a null key supplies no value for its parameter.
                        if (value!=null)
                        {
                            if (!keyFields.Contains(columnName))
                            {
                                if (string.IsNullOrEmpty(returnValue.InsertionFields))
                                {
                                    returnValue.InsertionFields = string.Format("{0} = @{0}", columnName);
                                }
                                else
                                {
                                    returnValue.InsertionFields += string.Format(", {0} = @{0}", columnName);
                                }
                            }
                            else
                                returnValue.KeyFieldValues.Add(new EntityMapPair { FieldName = columnName, FieldValue = value });

                            // FieldValues receives both key and assigned columns, giving each @
                            // parameter of the statement a value.
                            returnValue.FieldValues.Add(new EntityMapPair { FieldName = columnName, FieldValue = value });
                        }
                    }
                }
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Result holder whose lists start empty and InsertionFields starts empty, while
    /// InsertionParameters stays null until a builder sets it; for inserts the two strings hold
    /// comma lists, for updates the assignments and the key condition.
    /// </summary>
    public class EntityMapSettings
    {
        public EntityMapSettings()
        {
            InsertionFields = string.Empty;
            KeyFieldValues = new List<EntityMapPair>();
            FieldValues = new List<EntityMapPair>();
            InsertionFieldsArray = new List<string>();
            InsertionPropertiesArray = new List<string>();
            InsertionValuesArray = new List<object>();
        }

        public List<EntityMapPair> KeyFieldValues { get; set; }
        public List<EntityMapPair> FieldValues { get; set; }
        public string InsertionFields { get; set; }
        public List<string> InsertionFieldsArray { get; set; }
        public List<string> InsertionPropertiesArray { get; set; }
        public List<object> InsertionValuesArray { get; set; }
        public string InsertionParameters { get; set; }
    }

    /// <summary>
    /// One column name paired with the value read from the entity's matching property.
    /// </summary>
    public class EntityMapPair
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
    }
}
