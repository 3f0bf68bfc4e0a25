using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Core.PersonsService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/IXVIDEX_Api")]
    public partial class CommunicationObject {
        
        private ReturnCodesCodes errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private object resultField;
        
        private long tokenField;
        
        private bool tokenFieldSpecified;
        
        /// <remarks/>
        public ReturnCodesCodes ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public long Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TokenSpecified {
            get {
                return this.tokenFieldSpecified;
            }
            set {
                this.tokenFieldSpecified = value;
            }
        }
    }
}
