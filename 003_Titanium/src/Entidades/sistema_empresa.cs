namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_empresa")]
    public partial class sistema_empresa : EntityObject
    {
        public static sistema_empresa Createsistema_empresa(short codi_empresa)
        {
            sistema_empresa sistema_empresa = new sistema_empresa();
            sistema_empresa.codi_empresa = codi_empresa;
            return sistema_empresa;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_empresa
        {
            get { return _codi_empresa; }
            set
            {
                if (_codi_empresa != value)
                {
                    ReportPropertyChanging("codi_empresa");
                    _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                    ReportPropertyChanged("codi_empresa");
                }
            }
        }
        private short _codi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_clientepacto
        {
            get { return _codi_clientepacto; }
            set
            {
                ReportPropertyChanging("codi_clientepacto");
                _codi_clientepacto = StructuralObject.SetValidValue(value, "codi_clientepacto");
                ReportPropertyChanged("codi_clientepacto");
            }
        }
        private short? _codi_clientepacto;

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
        public string codi_regime_tributario
        {
            get { return _codi_regime_tributario; }
            set
            {
                ReportPropertyChanging("codi_regime_tributario");
                _codi_regime_tributario = StructuralObject.SetValidValue(value, true, "codi_regime_tributario");
                ReportPropertyChanged("codi_regime_tributario");
            }
        }
        private string _codi_regime_tributario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_final_atividade
        {
            get { return _data_final_atividade; }
            set
            {
                ReportPropertyChanging("data_final_atividade");
                _data_final_atividade = StructuralObject.SetValidValue(value, "data_final_atividade");
                ReportPropertyChanged("data_final_atividade");
            }
        }
        private DateTime? _data_final_atividade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_inicio
        {
            get { return _data_inicio; }
            set
            {
                ReportPropertyChanging("data_inicio");
                _data_inicio = StructuralObject.SetValidValue(value, "data_inicio");
                ReportPropertyChanged("data_inicio");
            }
        }
        private DateTime? _data_inicio;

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
        public string ende_complemento
        {
            get { return _ende_complemento; }
            set
            {
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
            }
        }
        private string _ende_complemento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_logradouro
        {
            get { return _ende_logradouro; }
            set
            {
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
            }
        }
        private string _ende_logradouro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_numero
        {
            get { return _ende_numero; }
            set
            {
                ReportPropertyChanging("ende_numero");
                _ende_numero = StructuralObject.SetValidValue(value, true, "ende_numero");
                ReportPropertyChanged("ende_numero");
            }
        }
        private string _ende_numero;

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
        public TimeSpan? hora_final_atividade
        {
            get { return _hora_final_atividade; }
            set
            {
                ReportPropertyChanging("hora_final_atividade");
                _hora_final_atividade = StructuralObject.SetValidValue(value, "hora_final_atividade");
                ReportPropertyChanged("hora_final_atividade");
            }
        }
        private TimeSpan? _hora_final_atividade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_empresa
        {
            get { return _mail_empresa; }
            set
            {
                ReportPropertyChanging("mail_empresa");
                _mail_empresa = StructuralObject.SetValidValue(value, true, "mail_empresa");
                ReportPropertyChanged("mail_empresa");
            }
        }
        private string _mail_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_login_usuario
        {
            get { return _mail_login_usuario; }
            set
            {
                ReportPropertyChanging("mail_login_usuario");
                _mail_login_usuario = StructuralObject.SetValidValue(value, true, "mail_login_usuario");
                ReportPropertyChanged("mail_login_usuario");
            }
        }
        private string _mail_login_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_senha_usuario
        {
            get { return _mail_senha_usuario; }
            set
            {
                ReportPropertyChanging("mail_senha_usuario");
                _mail_senha_usuario = StructuralObject.SetValidValue(value, true, "mail_senha_usuario");
                ReportPropertyChanged("mail_senha_usuario");
            }
        }
        private string _mail_senha_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_smtp_server
        {
            get { return _mail_smtp_server; }
            set
            {
                ReportPropertyChanging("mail_smtp_server");
                _mail_smtp_server = StructuralObject.SetValidValue(value, true, "mail_smtp_server");
                ReportPropertyChanged("mail_smtp_server");
            }
        }
        private string _mail_smtp_server;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_fantasia
        {
            get { return _nome_fantasia; }
            set
            {
                ReportPropertyChanging("nome_fantasia");
                _nome_fantasia = StructuralObject.SetValidValue(value, true, "nome_fantasia");
                ReportPropertyChanged("nome_fantasia");
            }
        }
        private string _nome_fantasia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_razao_social
        {
            get { return _nome_razao_social; }
            set
            {
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
            }
        }
        private string _nome_razao_social;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario_final_atividade
        {
            get { return _nome_usuario_final_atividade; }
            set
            {
                ReportPropertyChanging("nome_usuario_final_atividade");
                _nome_usuario_final_atividade = StructuralObject.SetValidValue(value, true, "nome_usuario_final_atividade");
                ReportPropertyChanged("nome_usuario_final_atividade");
            }
        }
        private string _nome_usuario_final_atividade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnpj
        {
            get { return _nume_cnpj; }
            set
            {
                ReportPropertyChanging("nume_cnpj");
                _nume_cnpj = StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
            }
        }
        private string _nume_cnpj;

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
        public string nume_junta_comercial
        {
            get { return _nume_junta_comercial; }
            set
            {
                ReportPropertyChanging("nume_junta_comercial");
                _nume_junta_comercial = StructuralObject.SetValidValue(value, true, "nume_junta_comercial");
                ReportPropertyChanged("nume_junta_comercial");
            }
        }
        private string _nume_junta_comercial;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_maxNSU
        {
            get { return _nume_maxNSU; }
            set
            {
                ReportPropertyChanging("nume_maxNSU");
                _nume_maxNSU = StructuralObject.SetValidValue(value, true, "nume_maxNSU");
                ReportPropertyChanged("nume_maxNSU");
            }
        }
        private string _nume_maxNSU;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_ultNSU
        {
            get { return _nume_ultNSU; }
            set
            {
                ReportPropertyChanging("nume_ultNSU");
                _nume_ultNSU = StructuralObject.SetValidValue(value, true, "nume_ultNSU");
                ReportPropertyChanged("nume_ultNSU");
            }
        }
        private string _nume_ultNSU;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int port_smtp_server
        {
            get { return _port_smtp_server; }
            set
            {
                ReportPropertyChanging("port_smtp_server");
                _port_smtp_server = StructuralObject.SetValidValue(value, "port_smtp_server");
                ReportPropertyChanged("port_smtp_server");
            }
        }
        private int _port_smtp_server;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool prot_smtp_ssl_tls
        {
            get { return _prot_smtp_ssl_tls; }
            set
            {
                ReportPropertyChanging("prot_smtp_ssl_tls");
                _prot_smtp_ssl_tls = StructuralObject.SetValidValue(value, "prot_smtp_ssl_tls");
                ReportPropertyChanged("prot_smtp_ssl_tls");
            }
        }
        private bool _prot_smtp_ssl_tls;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_ativa
        {
            get { return _stat_ativa; }
            set
            {
                ReportPropertyChanging("stat_ativa");
                _stat_ativa = StructuralObject.SetValidValue(value, "stat_ativa");
                ReportPropertyChanged("stat_ativa");
            }
        }
        private bool _stat_ativa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_tributacao_lucro
        {
            get { return _tipo_tributacao_lucro; }
            set
            {
                ReportPropertyChanging("tipo_tributacao_lucro");
                _tipo_tributacao_lucro = StructuralObject.SetValidValue(value, true, "tipo_tributacao_lucro");
                ReportPropertyChanged("tipo_tributacao_lucro");
            }
        }
        private string _tipo_tributacao_lucro;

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
        public string nome_fantasia_emitente
        {
            get { return _nome_fantasia_emitente; }
            set
            {
                ReportPropertyChanging("nome_fantasia_emitente");
                _nome_fantasia_emitente = StructuralObject.SetValidValue(value, true, "nome_fantasia_emitente");
                ReportPropertyChanged("nome_fantasia_emitente");
            }
        }
        private string _nome_fantasia_emitente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_razao_social_emitente
        {
            get { return _nome_razao_social_emitente; }
            set
            {
                ReportPropertyChanging("nome_razao_social_emitente");
                _nome_razao_social_emitente = StructuralObject.SetValidValue(value, true, "nome_razao_social_emitente");
                ReportPropertyChanged("nome_razao_social_emitente");
            }
        }
        private string _nome_razao_social_emitente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cpf
        {
            get { return _nume_cpf; }
            set
            {
                ReportPropertyChanging("nume_cpf");
                _nume_cpf = StructuralObject.SetValidValue(value, true, "nume_cpf");
                ReportPropertyChanged("nume_cpf");
            }
        }
        private string _nume_cpf;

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

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiosistema_empresa", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiosistema_empresa", "sistema_municipio").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiosistema_empresa", "sistema_municipio").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiosistema_empresa", "sistema_municipio"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiosistema_empresa", "sistema_municipio", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_clientepactosistema_empresa", "sistema_clientepacto")]
        public sistema_clientepacto sistema_clientepacto
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_clientepacto> sistema_clientepactoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_clientepacto>("TitaniumModelo.sistema_clientepactosistema_empresa", "sistema_clientepacto", value);
                }
            }
        }

        #endregion
    }
}
