namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_contato")]
    public partial class geral_contato : EntityObject
    {
        public static geral_contato Creategeral_contato(int codi_contato)
        {
            geral_contato geral_contato = new geral_contato();
            geral_contato.codi_contato = codi_contato;
            return geral_contato;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_contato
        {
            get { return _codi_contato; }
            set
            {
                if (_codi_contato != value)
                {
                    ReportPropertyChanging("codi_contato");
                    _codi_contato = StructuralObject.SetValidValue(value, "codi_contato");
                    ReportPropertyChanged("codi_contato");
                }
            }
        }
        private int _codi_contato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_contato_grupo
        {
            get { return _codi_contato_grupo; }
            set
            {
                ReportPropertyChanging("codi_contato_grupo");
                _codi_contato_grupo = StructuralObject.SetValidValue(value, "codi_contato_grupo");
                ReportPropertyChanged("codi_contato_grupo");
            }
        }
        private short? _codi_contato_grupo;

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
        public short? codi_pessoa
        {
            get { return _codi_pessoa; }
            set
            {
                ReportPropertyChanging("codi_pessoa");
                _codi_pessoa = StructuralObject.SetValidValue(value, "codi_pessoa");
                ReportPropertyChanged("codi_pessoa");
            }
        }
        private short? _codi_pessoa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_nascimento
        {
            get { return _data_nascimento; }
            set
            {
                ReportPropertyChanging("data_nascimento");
                _data_nascimento = StructuralObject.SetValidValue(value, "data_nascimento");
                ReportPropertyChanged("data_nascimento");
            }
        }
        private DateTime? _data_nascimento;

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
        public string ende_contato
        {
            get { return _ende_contato; }
            set
            {
                ReportPropertyChanging("ende_contato");
                _ende_contato = StructuralObject.SetValidValue(value, true, "ende_contato");
                ReportPropertyChanged("ende_contato");
            }
        }
        private string _ende_contato;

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
        public string mail_contato
        {
            get { return _mail_contato; }
            set
            {
                ReportPropertyChanging("mail_contato");
                _mail_contato = StructuralObject.SetValidValue(value, true, "mail_contato");
                ReportPropertyChanged("mail_contato");
            }
        }
        private string _mail_contato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_contato
        {
            get { return _nome_contato; }
            set
            {
                ReportPropertyChanging("nome_contato");
                _nome_contato = StructuralObject.SetValidValue(value, true, "nome_contato");
                ReportPropertyChanged("nome_contato");
            }
        }
        private string _nome_contato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_pessoa_contato
        {
            get { return _nome_pessoa_contato; }
            set
            {
                ReportPropertyChanging("nome_pessoa_contato");
                _nome_pessoa_contato = StructuralObject.SetValidValue(value, true, "nome_pessoa_contato");
                ReportPropertyChanged("nome_pessoa_contato");
            }
        }
        private string _nome_pessoa_contato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_contato
        {
            get { return _obse_contato; }
            set
            {
                ReportPropertyChanging("obse_contato");
                _obse_contato = StructuralObject.SetValidValue(value, true, "obse_contato");
                ReportPropertyChanged("obse_contato");
            }
        }
        private string _obse_contato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_pessoa
        {
            get { return _tipo_pessoa; }
            set
            {
                ReportPropertyChanging("tipo_pessoa");
                _tipo_pessoa = StructuralObject.SetValidValue(value, true, "tipo_pessoa");
                ReportPropertyChanged("tipo_pessoa");
            }
        }
        private string _tipo_pessoa;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiogeral_contato", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_contato", "sistema_municipio").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_contato", "sistema_municipio").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_contato", "sistema_municipio"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_contato", "sistema_municipio", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_contato_grupogeral_contato", "geral_contato_grupo")]
        public geral_contato_grupo geral_contato_grupo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contato_grupogeral_contato", "geral_contato_grupo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contato_grupogeral_contato", "geral_contato_grupo").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_contato_grupo> geral_contato_grupoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contato_grupogeral_contato", "geral_contato_grupo"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_contato_grupo>("TitaniumModelo.geral_contato_grupogeral_contato", "geral_contato_grupo", value);
                }
            }
        }

        #endregion
    }
}
