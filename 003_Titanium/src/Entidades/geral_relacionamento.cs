namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_relacionamento")]
    public partial class geral_relacionamento : EntityObject
    {
        public static geral_relacionamento Creategeral_relacionamento(short codi_relacionamento)
        {
            geral_relacionamento geral_relacionamento = new geral_relacionamento();
            geral_relacionamento.codi_relacionamento = codi_relacionamento;
            return geral_relacionamento;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_relacionamento
        {
            get { return _codi_relacionamento; }
            set
            {
                if (_codi_relacionamento != value)
                {
                    ReportPropertyChanging("codi_relacionamento");
                    _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                    ReportPropertyChanged("codi_relacionamento");
                }
            }
        }
        private short _codi_relacionamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_centro_custo
        {
            get { return _codi_centro_custo; }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private short? _codi_centro_custo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_cnae
        {
            get { return _codi_cnae; }
            set
            {
                ReportPropertyChanging("codi_cnae");
                _codi_cnae = StructuralObject.SetValidValue(value, "codi_cnae");
                ReportPropertyChanged("codi_cnae");
            }
        }
        private short? _codi_cnae;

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
        public DateTime? data_cadastro
        {
            get { return _data_cadastro; }
            set
            {
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
            }
        }
        private DateTime? _data_cadastro;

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
        public string ende_nume
        {
            get { return _ende_nume; }
            set
            {
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
            }
        }
        private string _ende_nume;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string esta_civil
        {
            get { return _esta_civil; }
            set
            {
                ReportPropertyChanging("esta_civil");
                _esta_civil = StructuralObject.SetValidValue(value, true, "esta_civil");
                ReportPropertyChanged("esta_civil");
            }
        }
        private string _esta_civil;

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
        public decimal? limi_disponivel
        {
            get { return _limi_disponivel; }
            set
            {
                ReportPropertyChanging("limi_disponivel");
                _limi_disponivel = StructuralObject.SetValidValue(value, "limi_disponivel");
                ReportPropertyChanged("limi_disponivel");
            }
        }
        private decimal? _limi_disponivel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? limi_pre_pago
        {
            get { return _limi_pre_pago; }
            set
            {
                ReportPropertyChanging("limi_pre_pago");
                _limi_pre_pago = StructuralObject.SetValidValue(value, "limi_pre_pago");
                ReportPropertyChanged("limi_pre_pago");
            }
        }
        private decimal? _limi_pre_pago;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? limi_total_cliente
        {
            get { return _limi_total_cliente; }
            set
            {
                ReportPropertyChanging("limi_total_cliente");
                _limi_total_cliente = StructuralObject.SetValidValue(value, "limi_total_cliente");
                ReportPropertyChanged("limi_total_cliente");
            }
        }
        private decimal? _limi_total_cliente;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? limi_usado
        {
            get { return _limi_usado; }
            set
            {
                ReportPropertyChanging("limi_usado");
                _limi_usado = StructuralObject.SetValidValue(value, "limi_usado");
                ReportPropertyChanged("limi_usado");
            }
        }
        private decimal? _limi_usado;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_relacionamento
        {
            get { return _mail_relacionamento; }
            set
            {
                ReportPropertyChanging("mail_relacionamento");
                _mail_relacionamento = StructuralObject.SetValidValue(value, true, "mail_relacionamento");
                ReportPropertyChanged("mail_relacionamento");
            }
        }
        private string _mail_relacionamento;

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
        public string nume_agencia1
        {
            get { return _nume_agencia1; }
            set
            {
                ReportPropertyChanging("nume_agencia1");
                _nume_agencia1 = StructuralObject.SetValidValue(value, true, "nume_agencia1");
                ReportPropertyChanged("nume_agencia1");
            }
        }
        private string _nume_agencia1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_agencia2
        {
            get { return _nume_agencia2; }
            set
            {
                ReportPropertyChanging("nume_agencia2");
                _nume_agencia2 = StructuralObject.SetValidValue(value, true, "nume_agencia2");
                ReportPropertyChanged("nume_agencia2");
            }
        }
        private string _nume_agencia2;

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
        public short? nume_codigo_reduzido
        {
            get { return _nume_codigo_reduzido; }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private short? _nume_codigo_reduzido;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_conta1
        {
            get { return _nume_conta1; }
            set
            {
                ReportPropertyChanging("nume_conta1");
                _nume_conta1 = StructuralObject.SetValidValue(value, true, "nume_conta1");
                ReportPropertyChanged("nume_conta1");
            }
        }
        private string _nume_conta1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_conta2
        {
            get { return _nume_conta2; }
            set
            {
                ReportPropertyChanging("nume_conta2");
                _nume_conta2 = StructuralObject.SetValidValue(value, true, "nume_conta2");
                ReportPropertyChanged("nume_conta2");
            }
        }
        private string _nume_conta2;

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
        public string nume_ie
        {
            get { return _nume_ie; }
            set
            {
                ReportPropertyChanging("nume_ie");
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
            }
        }
        private string _nume_ie;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_rg
        {
            get { return _nume_rg; }
            set
            {
                ReportPropertyChanging("nume_rg");
                _nume_rg = StructuralObject.SetValidValue(value, true, "nume_rg");
                ReportPropertyChanged("nume_rg");
            }
        }
        private string _nume_rg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_relacionamento
        {
            get { return _obse_relacionamento; }
            set
            {
                ReportPropertyChanging("obse_relacionamento");
                _obse_relacionamento = StructuralObject.SetValidValue(value, true, "obse_relacionamento");
                ReportPropertyChanged("obse_relacionamento");
            }
        }
        private string _obse_relacionamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_ativo
        {
            get { return _stat_ativo; }
            set
            {
                ReportPropertyChanging("stat_ativo");
                _stat_ativo = StructuralObject.SetValidValue(value, "stat_ativo");
                ReportPropertyChanged("stat_ativo");
            }
        }
        private bool _stat_ativo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_checar_debito_online
        {
            get { return _stat_checar_debito_online; }
            set
            {
                ReportPropertyChanging("stat_checar_debito_online");
                _stat_checar_debito_online = StructuralObject.SetValidValue(value, "stat_checar_debito_online");
                ReportPropertyChanged("stat_checar_debito_online");
            }
        }
        private bool? _stat_checar_debito_online;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_restricao
        {
            get { return _stat_restricao; }
            set
            {
                ReportPropertyChanging("stat_restricao");
                _stat_restricao = StructuralObject.SetValidValue(value, "stat_restricao");
                ReportPropertyChanged("stat_restricao");
            }
        }
        private bool _stat_restricao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_contrato
        {
            get { return _tipo_contrato; }
            set
            {
                ReportPropertyChanging("tipo_contrato");
                _tipo_contrato = StructuralObject.SetValidValue(value, true, "tipo_contrato");
                ReportPropertyChanged("tipo_contrato");
            }
        }
        private string _tipo_contrato;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_fisica_juridica
        {
            get { return _tipo_fisica_juridica; }
            set
            {
                ReportPropertyChanging("tipo_fisica_juridica");
                _tipo_fisica_juridica = StructuralObject.SetValidValue(value, true, "tipo_fisica_juridica");
                ReportPropertyChanged("tipo_fisica_juridica");
            }
        }
        private string _tipo_fisica_juridica;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_relacionamento
        {
            get { return _tipo_relacionamento; }
            set
            {
                ReportPropertyChanging("tipo_relacionamento");
                _tipo_relacionamento = StructuralObject.SetValidValue(value, true, "tipo_relacionamento");
                ReportPropertyChanged("tipo_relacionamento");
            }
        }
        private string _tipo_relacionamento;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_relacionamentogeral_relacionamento_anotacao_item", "geral_relacionamento_anotacao_item")]
        public EntityCollection<geral_relacionamento_anotacao_item> geral_relacionamento_anotacao_item
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<geral_relacionamento_anotacao_item>("TitaniumModelo.geral_relacionamentogeral_relacionamento_anotacao_item", "geral_relacionamento_anotacao_item"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<geral_relacionamento_anotacao_item>("TitaniumModelo.geral_relacionamentogeral_relacionamento_anotacao_item", "geral_relacionamento_anotacao_item", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiogeral_relacionamento", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_relacionamento", "sistema_municipio").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_relacionamento", "sistema_municipio").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_relacionamento", "sistema_municipio"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_relacionamento", "sistema_municipio", value);
                }
            }
        }

        #endregion
    }
}
