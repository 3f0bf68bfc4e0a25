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
    public partial class BasketItemHotel : BasketItem
    {
        private System.DateTime checkInField;

        private bool checkInFieldSpecified;

        private System.DateTime checkOutField;

        private bool checkOutFieldSpecified;

        private string cityField;

        private string countryField;

        private string leaderField;

        private string referenceField;

        private string requestDataField;

        /// <remarks/>
        public System.DateTime CheckIn
        {
            get
            {
                return this.checkInField;
            }
            set
            {
                this.checkInField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckInSpecified
        {
            get
            {
                return this.checkInFieldSpecified;
            }
            set
            {
                this.checkInFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime CheckOut
        {
            get
            {
                return this.checkOutField;
            }
            set
            {
                this.checkOutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckOutSpecified
        {
            get
            {
                return this.checkOutFieldSpecified;
            }
            set
            {
                this.checkOutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string City
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Leader
        {
            get
            {
                return this.leaderField;
            }
            set
            {
                this.leaderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestData
        {
            get
            {
                return this.requestDataField;
            }
            set
            {
                this.requestDataField = value;
            }
        }
    }
}
