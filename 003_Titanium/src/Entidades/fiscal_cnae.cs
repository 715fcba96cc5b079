namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="fiscal_cnae")]
    public partial class fiscal_cnae : EntityObject
    {
        public static fiscal_cnae Createfiscal_cnae(short codi_cnae)
        {
            fiscal_cnae fiscal_cnae = new fiscal_cnae();
            fiscal_cnae.codi_cnae = codi_cnae;
            return fiscal_cnae;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_cnae
        {
            get { return _codi_cnae; }
            set
            {
                if (_codi_cnae != value)
                {
                    ReportPropertyChanging("codi_cnae");
                    _codi_cnae = StructuralObject.SetValidValue(value, "codi_cnae");
                    ReportPropertyChanged("codi_cnae");
                }
            }
        }
        private short _codi_cnae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_cnae
        {
            get { return _desc_cnae; }
            set
            {
                ReportPropertyChanging("desc_cnae");
                _desc_cnae = StructuralObject.SetValidValue(value, true, "desc_cnae");
                ReportPropertyChanged("desc_cnae");
            }
        }
        private string _desc_cnae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnae
        {
            get { return _nume_cnae; }
            set
            {
                ReportPropertyChanging("nume_cnae");
                _nume_cnae = StructuralObject.SetValidValue(value, true, "nume_cnae");
                ReportPropertyChanged("nume_cnae");
            }
        }
        private string _nume_cnae;

        #endregion
    }
}
