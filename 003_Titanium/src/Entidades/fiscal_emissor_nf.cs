namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="fiscal_emissor_nf")]
    public partial class fiscal_emissor_nf : EntityObject
    {
        public static fiscal_emissor_nf Createfiscal_emissor_nf(short codi_emissor_nf)
        {
            fiscal_emissor_nf fiscal_emissor_nf = new fiscal_emissor_nf();
            fiscal_emissor_nf.codi_emissor_nf = codi_emissor_nf;
            return fiscal_emissor_nf;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_emissor_nf
        {
            get { return _codi_emissor_nf; }
            set
            {
                if (_codi_emissor_nf != value)
                {
                    ReportPropertyChanging("codi_emissor_nf");
                    _codi_emissor_nf = StructuralObject.SetValidValue(value, "codi_emissor_nf");
                    ReportPropertyChanged("codi_emissor_nf");
                }
            }
        }
        private short _codi_emissor_nf;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_empresa
        {
            get { return _codi_empresa; }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private short? _codi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_validade_certificado_digital
        {
            get { return _data_validade_certificado_digital; }
            set
            {
                ReportPropertyChanging("data_validade_certificado_digital");
                _data_validade_certificado_digital = StructuralObject.SetValidValue(value, "data_validade_certificado_digital");
                ReportPropertyChanged("data_validade_certificado_digital");
            }
        }
        private DateTime? _data_validade_certificado_digital;

        #endregion
    }
}
