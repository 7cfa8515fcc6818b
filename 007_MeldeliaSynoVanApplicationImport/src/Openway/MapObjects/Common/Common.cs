using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class GroupRequestResult {
        
        private RequestToken requestTokenField;
        
        private string groupNameField;
        
        private Result resultField;
        
        private EndpointFailureResult endpointFailureResultField;
        
        private System.Xml.XmlElement metadataField;
        
        [XmlElementAttribute(IsNullable=true)]
        public RequestToken RequestToken {
            get {
                return this.requestTokenField;
            }
            set {
                this.requestTokenField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        public Result Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public EndpointFailureResult EndpointFailureResult {
            get {
                return this.endpointFailureResultField;
            }
            set {
                this.endpointFailureResultField = value;
            }
        }
        
        [XmlAnyElementAttribute(Name="Metadata", Namespace="http://www.itron.com/ami/2008/10/common")]
        public System.Xml.XmlElement Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointRequest {
        
        private string electronicSerialNumberField;
        
        private string statusChangedServiceField;
        
        [XmlElementAttribute(IsNullable=true)]
        public string ElectronicSerialNumber {
            get {
                return this.electronicSerialNumberField;
            }
            set {
                this.electronicSerialNumberField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", IsNullable=true)]
        public string StatusChangedService {
            get {
                return this.statusChangedServiceField;
            }
            set {
                this.statusChangedServiceField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class DeviceRequest {
        
        private ulong macAddressField;
        
        private string statusChangedServiceField;
        
        public ulong MacAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", IsNullable=true)]
        public string StatusChangedService {
            get {
                return this.statusChangedServiceField;
            }
            set {
                this.statusChangedServiceField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class DeviceCollectionRequest {
        
        private ulong[] macAddressesField;
        
        private string statusChangedServiceField;
        
        [XmlArrayAttribute(IsNullable=true)]
        [XmlArrayItemAttribute(IsNullable=false, Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public ulong[] MacAddresses {
            get {
                return this.macAddressesField;
            }
            set {
                this.macAddressesField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", IsNullable=true)]
        public string StatusChangedService {
            get {
                return this.statusChangedServiceField;
            }
            set {
                this.statusChangedServiceField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointRequestResult {
        
        private RequestToken requestTokenField;
        
        private string electronicSerialNumberField;
        
        private Result resultField;
        
        private EndpointFailure meterFailureField;
        
        private System.Xml.XmlElement metadataField;
        
        [XmlElementAttribute(IsNullable=true)]
        public RequestToken RequestToken {
            get {
                return this.requestTokenField;
            }
            set {
                this.requestTokenField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string ElectronicSerialNumber {
            get {
                return this.electronicSerialNumberField;
            }
            set {
                this.electronicSerialNumberField = value;
            }
        }
        
        public Result Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public EndpointFailure MeterFailure {
            get {
                return this.meterFailureField;
            }
            set {
                this.meterFailureField = value;
            }
        }
        
        [XmlAnyElementAttribute(Name="Metadata", Namespace="http://www.itron.com/ami/2008/10/common")]
        public System.Xml.XmlElement Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class DeviceCollectionRequestResult {
        
        private RequestToken requestTokenField;
        
        private Result resultField;
        
        private EndpointFailureResult meterFailureResultField;
        
        private DeviceFailureResult deviceFailureResultField;
        
        private System.Xml.XmlElement metadataField;
        
        [XmlElementAttribute(IsNullable=true)]
        public RequestToken RequestToken {
            get {
                return this.requestTokenField;
            }
            set {
                this.requestTokenField = value;
            }
        }
        
        public Result Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public EndpointFailureResult MeterFailureResult {
            get {
                return this.meterFailureResultField;
            }
            set {
                this.meterFailureResultField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public DeviceFailureResult DeviceFailureResult {
            get {
                return this.deviceFailureResultField;
            }
            set {
                this.deviceFailureResultField = value;
            }
        }
        
        [XmlAnyElementAttribute(Name="Metadata", Namespace="http://www.itron.com/ami/2008/10/common")]
        public System.Xml.XmlElement Metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointFailureResult {
        
        private EndpointFailure[] failuresField;
        
        private bool maximumResultsSentField;
        
        [XmlArrayAttribute(IsNullable=true)]
        public EndpointFailure[] Failures {
            get {
                return this.failuresField;
            }
            set {
                this.failuresField = value;
            }
        }
        
        public bool MaximumResultsSent {
            get {
                return this.maximumResultsSentField;
            }
            set {
                this.maximumResultsSentField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class DeviceFailureResult {
        
        private DeviceFailure[] failuresField;
        
        private bool maximumResultsSentField;
        
        [XmlArrayAttribute(IsNullable=true)]
        public DeviceFailure[] Failures {
            get {
                return this.failuresField;
            }
            set {
                this.failuresField = value;
            }
        }
        
        public bool MaximumResultsSent {
            get {
                return this.maximumResultsSentField;
            }
            set {
                this.maximumResultsSentField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class EndpointFailure {
        
        private string electronicSerialNumberField;
        
        private FailureReason failureReasonField;
        
        private string descriptionField;
        
        [XmlElementAttribute(IsNullable=true)]
        public string ElectronicSerialNumber {
            get {
                return this.electronicSerialNumberField;
            }
            set {
                this.electronicSerialNumberField = value;
            }
        }
        
        public FailureReason FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public class DeviceFailure {
        
        private ulong macAddressField;
        
        private FailureReason failureReasonField;
        
        private string descriptionField;
        
        public ulong MacAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        public FailureReason FailureReason {
            get {
                return this.failureReasonField;
            }
            set {
                this.failureReasonField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
