namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_municipio")]
    public partial class sistema_municipio : EntityObject
    {
        public static sistema_municipio Createsistema_municipio(short codi_municipio)
        {
            sistema_municipio sistema_municipio = new sistema_municipio();
            sistema_municipio.codi_municipio = codi_municipio;
            return sistema_municipio;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_municipio
        {
            get { return _codi_municipio; }
            set
            {
                if (_codi_municipio != value)
                {
                    ReportPropertyChanging("codi_municipio");
                    _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                    ReportPropertyChanged("codi_municipio");
                }
            }
        }
        private short _codi_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string esta_municipio
        {
            get { return _esta_municipio; }
            set
            {
                ReportPropertyChanging("esta_municipio");
                _esta_municipio = StructuralObject.SetValidValue(value, true, "esta_municipio");
                ReportPropertyChanged("esta_municipio");
            }
        }
        private string _esta_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_municipio
        {
            get { return _nome_municipio; }
            set
            {
                ReportPropertyChanging("nome_municipio");
                _nome_municipio = StructuralObject.SetValidValue(value, true, "nome_municipio");
                ReportPropertyChanged("nome_municipio");
            }
        }
        private string _nome_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string codi_ibge
        {
            get { return _codi_ibge; }
            set
            {
                ReportPropertyChanging("codi_ibge");
                _codi_ibge = StructuralObject.SetValidValue(value, true, "codi_ibge");
                ReportPropertyChanged("codi_ibge");
            }
        }
        private string _codi_ibge;

        #endregion
    }
}
