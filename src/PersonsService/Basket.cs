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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/IXVIDEX_Api")]
    public partial class Basket
    {
        private decimal amountField;

        private bool amountFieldSpecified;

        private bool checkedOutField;

        private bool checkedOutFieldSpecified;

        private string currencyField;

        private System.DateTime dateField;

        private bool dateFieldSpecified;

        private int idField;

        private bool idFieldSpecified;

        private bool paidField;

        private bool paidFieldSpecified;

        private string participantField;

        private int participantIdField;

        private bool participantIdFieldSpecified;

        private string requestDataField;

        /// <remarks/>
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified
        {
            get
            {
                return this.amountFieldSpecified;
            }
            set
            {
                this.amountFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CheckedOut
        {
            get
            {
                return this.checkedOutField;
            }
            set
            {
                this.checkedOutField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckedOutSpecified
        {
            get
            {
                return this.checkedOutFieldSpecified;
            }
            set
            {
                this.checkedOutFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified
        {
            get
            {
                return this.dateFieldSpecified;
            }
            set
            {
                this.dateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool Paid
        {
            get
            {
                return this.paidField;
            }
            set
            {
                this.paidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaidSpecified
        {
            get
            {
                return this.paidFieldSpecified;
            }
            set
            {
                this.paidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Participant
        {
            get
            {
                return this.participantField;
            }
            set
            {
                this.participantField = value;
            }
        }

        /// <remarks/>
        public int ParticipantId
        {
            get
            {
                return this.participantIdField;
            }
            set
            {
                this.participantIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ParticipantIdSpecified
        {
            get
            {
                return this.participantIdFieldSpecified;
            }
            set
            {
                this.participantIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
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
