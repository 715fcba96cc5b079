namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_funcionario")]
    public partial class geral_funcionario : EntityObject
    {
        public static geral_funcionario Creategeral_funcionario(short codi_funcionario)
        {
            geral_funcionario geral_funcionario = new geral_funcionario();
            geral_funcionario.codi_funcionario = codi_funcionario;
            return geral_funcionario;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_funcionario
        {
            get { return _codi_funcionario; }
            set
            {
                if (_codi_funcionario != value)
                {
                    ReportPropertyChanging("codi_funcionario");
                    _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                    ReportPropertyChanged("codi_funcionario");
                }
            }
        }
        private short _codi_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_cargo
        {
            get { return _codi_cargo; }
            set
            {
                ReportPropertyChanging("codi_cargo");
                _codi_cargo = StructuralObject.SetValidValue(value, "codi_cargo");
                ReportPropertyChanged("codi_cargo");
            }
        }
        private short? _codi_cargo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_conta_operacional
        {
            get { return _codi_conta_operacional; }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private short? _codi_conta_operacional;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_departamento_setor
        {
            get { return _codi_departamento_setor; }
            set
            {
                ReportPropertyChanging("codi_departamento_setor");
                _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                ReportPropertyChanged("codi_departamento_setor");
            }
        }
        private short? _codi_departamento_setor;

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
        public short? codi_nacionalidade
        {
            get { return _codi_nacionalidade; }
            set
            {
                ReportPropertyChanging("codi_nacionalidade");
                _codi_nacionalidade = StructuralObject.SetValidValue(value, "codi_nacionalidade");
                ReportPropertyChanged("codi_nacionalidade");
            }
        }
        private short? _codi_nacionalidade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_usuario
        {
            get { return _codi_usuario; }
            set
            {
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
            }
        }
        private short? _codi_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_usuario_desligamento
        {
            get { return _codi_usuario_desligamento; }
            set
            {
                ReportPropertyChanging("codi_usuario_desligamento");
                _codi_usuario_desligamento = StructuralObject.SetValidValue(value, "codi_usuario_desligamento");
                ReportPropertyChanged("codi_usuario_desligamento");
            }
        }
        private short? _codi_usuario_desligamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_veiculo_maquina
        {
            get { return _codi_veiculo_maquina; }
            set
            {
                ReportPropertyChanging("codi_veiculo_maquina");
                _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                ReportPropertyChanged("codi_veiculo_maquina");
            }
        }
        private short? _codi_veiculo_maquina;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ctps_emissao
        {
            get { return _ctps_emissao; }
            set
            {
                ReportPropertyChanging("ctps_emissao");
                _ctps_emissao = StructuralObject.SetValidValue(value, true, "ctps_emissao");
                ReportPropertyChanged("ctps_emissao");
            }
        }
        private string _ctps_emissao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ctps_numero
        {
            get { return _ctps_numero; }
            set
            {
                ReportPropertyChanging("ctps_numero");
                _ctps_numero = StructuralObject.SetValidValue(value, true, "ctps_numero");
                ReportPropertyChanged("ctps_numero");
            }
        }
        private string _ctps_numero;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ctps_serie
        {
            get { return _ctps_serie; }
            set
            {
                ReportPropertyChanging("ctps_serie");
                _ctps_serie = StructuralObject.SetValidValue(value, true, "ctps_serie");
                ReportPropertyChanged("ctps_serie");
            }
        }
        private string _ctps_serie;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ctps_uf
        {
            get { return _ctps_uf; }
            set
            {
                ReportPropertyChanging("ctps_uf");
                _ctps_uf = StructuralObject.SetValidValue(value, true, "ctps_uf");
                ReportPropertyChanged("ctps_uf");
            }
        }
        private string _ctps_uf;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_admissao
        {
            get { return _data_admissao; }
            set
            {
                ReportPropertyChanging("data_admissao");
                _data_admissao = StructuralObject.SetValidValue(value, "data_admissao");
                ReportPropertyChanged("data_admissao");
            }
        }
        private DateTime? _data_admissao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_chegada_brasil
        {
            get { return _data_chegada_brasil; }
            set
            {
                ReportPropertyChanging("data_chegada_brasil");
                _data_chegada_brasil = StructuralObject.SetValidValue(value, "data_chegada_brasil");
                ReportPropertyChanged("data_chegada_brasil");
            }
        }
        private DateTime? _data_chegada_brasil;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_desligamento
        {
            get { return _data_desligamento; }
            set
            {
                ReportPropertyChanging("data_desligamento");
                _data_desligamento = StructuralObject.SetValidValue(value, "data_desligamento");
                ReportPropertyChanged("data_desligamento");
            }
        }
        private DateTime? _data_desligamento;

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
        public DateTime? data_saida
        {
            get { return _data_saida; }
            set
            {
                ReportPropertyChanging("data_saida");
                _data_saida = StructuralObject.SetValidValue(value, "data_saida");
                ReportPropertyChanged("data_saida");
            }
        }
        private DateTime? _data_saida;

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
        public string grau_instrucao
        {
            get { return _grau_instrucao; }
            set
            {
                ReportPropertyChanging("grau_instrucao");
                _grau_instrucao = StructuralObject.SetValidValue(value, true, "grau_instrucao");
                ReportPropertyChanged("grau_instrucao");
            }
        }
        private string _grau_instrucao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_funcionario
        {
            get { return _mail_funcionario; }
            set
            {
                ReportPropertyChanging("mail_funcionario");
                _mail_funcionario = StructuralObject.SetValidValue(value, true, "mail_funcionario");
                ReportPropertyChanged("mail_funcionario");
            }
        }
        private string _mail_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_funcionario
        {
            get { return _nome_funcionario; }
            set
            {
                ReportPropertyChanging("nome_funcionario");
                _nome_funcionario = StructuralObject.SetValidValue(value, true, "nome_funcionario");
                ReportPropertyChanged("nome_funcionario");
            }
        }
        private string _nome_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_mae
        {
            get { return _nome_mae; }
            set
            {
                ReportPropertyChanging("nome_mae");
                _nome_mae = StructuralObject.SetValidValue(value, true, "nome_mae");
                ReportPropertyChanged("nome_mae");
            }
        }
        private string _nome_mae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_pai
        {
            get { return _nome_pai; }
            set
            {
                ReportPropertyChanging("nome_pai");
                _nome_pai = StructuralObject.SetValidValue(value, true, "nome_pai");
                ReportPropertyChanged("nome_pai");
            }
        }
        private string _nome_pai;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnh
        {
            get { return _nume_cnh; }
            set
            {
                ReportPropertyChanging("nume_cnh");
                _nume_cnh = StructuralObject.SetValidValue(value, true, "nume_cnh");
                ReportPropertyChanged("nume_cnh");
            }
        }
        private string _nume_cnh;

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
        public string nume_pis
        {
            get { return _nume_pis; }
            set
            {
                ReportPropertyChanging("nume_pis");
                _nume_pis = StructuralObject.SetValidValue(value, true, "nume_pis");
                ReportPropertyChanged("nume_pis");
            }
        }
        private string _nume_pis;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_reservista
        {
            get { return _nume_reservista; }
            set
            {
                ReportPropertyChanging("nume_reservista");
                _nume_reservista = StructuralObject.SetValidValue(value, true, "nume_reservista");
                ReportPropertyChanged("nume_reservista");
            }
        }
        private string _nume_reservista;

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
        public string obse_funcionario
        {
            get { return _obse_funcionario; }
            set
            {
                ReportPropertyChanging("obse_funcionario");
                _obse_funcionario = StructuralObject.SetValidValue(value, true, "obse_funcionario");
                ReportPropertyChanged("obse_funcionario");
            }
        }
        private string _obse_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? sala_fixo
        {
            get { return _sala_fixo; }
            set
            {
                ReportPropertyChanging("sala_fixo");
                _sala_fixo = StructuralObject.SetValidValue(value, "sala_fixo");
                ReportPropertyChanged("sala_fixo");
            }
        }
        private decimal? _sala_fixo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string sexo_masc_fem
        {
            get { return _sexo_masc_fem; }
            set
            {
                ReportPropertyChanging("sexo_masc_fem");
                _sexo_masc_fem = StructuralObject.SetValidValue(value, true, "sexo_masc_fem");
                ReportPropertyChanged("sexo_masc_fem");
            }
        }
        private string _sexo_masc_fem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_conta_comissao
        {
            get { return _stat_conta_comissao; }
            set
            {
                ReportPropertyChanging("stat_conta_comissao");
                _stat_conta_comissao = StructuralObject.SetValidValue(value, "stat_conta_comissao");
                ReportPropertyChanged("stat_conta_comissao");
            }
        }
        private bool _stat_conta_comissao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string stat_funcionario
        {
            get { return _stat_funcionario; }
            set
            {
                ReportPropertyChanging("stat_funcionario");
                _stat_funcionario = StructuralObject.SetValidValue(value, true, "stat_funcionario");
                ReportPropertyChanged("stat_funcionario");
            }
        }
        private string _stat_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_vendedor
        {
            get { return _stat_vendedor; }
            set
            {
                ReportPropertyChanging("stat_vendedor");
                _stat_vendedor = StructuralObject.SetValidValue(value, "stat_vendedor");
                ReportPropertyChanged("stat_vendedor");
            }
        }
        private bool? _stat_vendedor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? vali_cnh
        {
            get { return _vali_cnh; }
            set
            {
                ReportPropertyChanging("vali_cnh");
                _vali_cnh = StructuralObject.SetValidValue(value, "vali_cnh");
                ReportPropertyChanged("vali_cnh");
            }
        }
        private DateTime? _vali_cnh;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_rfid_funcionario
        {
            get { return _nume_rfid_funcionario; }
            set
            {
                ReportPropertyChanging("nume_rfid_funcionario");
                _nume_rfid_funcionario = StructuralObject.SetValidValue(value, true, "nume_rfid_funcionario");
                ReportPropertyChanged("nume_rfid_funcionario");
            }
        }
        private string _nume_rfid_funcionario;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_departamento_setorgeral_funcionario", "geral_departamento_setor")]
        public geral_departamento_setor geral_departamento_setor
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_departamento_setorgeral_funcionario", "geral_departamento_setor").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_departamento_setorgeral_funcionario", "geral_departamento_setor").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_departamento_setor> geral_departamento_setorReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_departamento_setorgeral_funcionario", "geral_departamento_setor"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_departamento_setor>("TitaniumModelo.geral_departamento_setorgeral_funcionario", "geral_departamento_setor", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_cargogeral_funcionario", "geral_cargo")]
        public geral_cargo geral_cargo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_cargogeral_funcionario", "geral_cargo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_cargogeral_funcionario", "geral_cargo").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_cargo> geral_cargoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_cargo>("TitaniumModelo.geral_cargogeral_funcionario", "geral_cargo"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_cargo>("TitaniumModelo.geral_cargogeral_funcionario", "geral_cargo", value);
                }
            }
        }

        #endregion
    }
}
