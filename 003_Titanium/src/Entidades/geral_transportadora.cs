namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_transportadora")]
    public partial class geral_transportadora : EntityObject
    {
        public static geral_transportadora Creategeral_transportadora(short codi_transportadora)
        {
            geral_transportadora geral_transportadora = new geral_transportadora();
            geral_transportadora.codi_transportadora = codi_transportadora;
            return geral_transportadora;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_transportadora
        {
            get { return _codi_transportadora; }
            set
            {
                if (_codi_transportadora != value)
                {
                    ReportPropertyChanging("codi_transportadora");
                    _codi_transportadora = StructuralObject.SetValidValue(value, "codi_transportadora");
                    ReportPropertyChanged("codi_transportadora");
                }
            }
        }
        private short _codi_transportadora;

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
        public short? codi_municipio
        {
            get { return _codi_municipio; }
            set
            {
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private short? _codi_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_bairro
        {
            get { return _ende_bairro; }
            set
            {
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
            }
        }
        private string _ende_bairro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_cep
        {
            get { return _ende_cep; }
            set
            {
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
            }
        }
        private string _ende_cep;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_transportadora
        {
            get { return _ende_transportadora; }
            set
            {
                ReportPropertyChanging("ende_transportadora");
                _ende_transportadora = StructuralObject.SetValidValue(value, true, "ende_transportadora");
                ReportPropertyChanged("ende_transportadora");
            }
        }
        private string _ende_transportadora;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_celular
        {
            get { return _fone_celular; }
            set
            {
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
            }
        }
        private string _fone_celular;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_primario
        {
            get { return _fone_primario; }
            set
            {
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
            }
        }
        private string _fone_primario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_secundario
        {
            get { return _fone_secundario; }
            set
            {
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
            }
        }
        private string _fone_secundario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_transportadora
        {
            get { return _nome_transportadora; }
            set
            {
                ReportPropertyChanging("nome_transportadora");
                _nome_transportadora = StructuralObject.SetValidValue(value, true, "nome_transportadora");
                ReportPropertyChanged("nome_transportadora");
            }
        }
        private string _nome_transportadora;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_inscricao_estadual
        {
            get { return _nume_inscricao_estadual; }
            set
            {
                ReportPropertyChanging("nume_inscricao_estadual");
                _nume_inscricao_estadual = StructuralObject.SetValidValue(value, true, "nume_inscricao_estadual");
                ReportPropertyChanged("nume_inscricao_estadual");
            }
        }
        private string _nume_inscricao_estadual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_transportadora
        {
            get { return _obse_transportadora; }
            set
            {
                ReportPropertyChanging("obse_transportadora");
                _obse_transportadora = StructuralObject.SetValidValue(value, true, "obse_transportadora");
                ReportPropertyChanged("obse_transportadora");
            }
        }
        private string _obse_transportadora;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_transportadora
        {
            get { return _tipo_transportadora; }
            set
            {
                ReportPropertyChanging("tipo_transportadora");
                _tipo_transportadora = StructuralObject.SetValidValue(value, true, "tipo_transportadora");
                ReportPropertyChanged("tipo_transportadora");
            }
        }
        private string _tipo_transportadora;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiogeral_transportadora", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportadora", "sistema_municipio").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportadora", "sistema_municipio").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportadora", "sistema_municipio"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportadora", "sistema_municipio", value);
                }
            }
        }

        #endregion
    }
}
