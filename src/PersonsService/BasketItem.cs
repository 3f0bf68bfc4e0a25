using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Core.PersonsService
{
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketItemWorkshop))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BasketItemHotel))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/IXVIDEX_Api")]
    public partial class BasketItem {
    }
}
