using System;
using System.Xml.Serialization;

namespace Core.PersonsService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/IXVIDEX_Api")]
    public enum ReturnCodesCodes {
        
        /// <remarks/>
        NoError = 0,
    }
}
