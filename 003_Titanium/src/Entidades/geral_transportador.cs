namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_transportador")]
    public partial class geral_transportador : EntityObject
    {
        public static geral_transportador Creategeral_transportador(short codi_transportador)
        {
            geral_transportador geral_transportador = new geral_transportador();
            geral_transportador.codi_transportador = codi_transportador;
            return geral_transportador;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_transportador
        {
            get { return _codi_transportador; }
            set
            {
                if (_codi_transportador != value)
                {
                    ReportPropertyChanging("codi_transportador");
                    _codi_transportador = StructuralObject.SetValidValue(value, "codi_transportador");
                    ReportPropertyChanged("codi_transportador");
                }
            }
        }
        private short _codi_transportador;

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
        public short? codi_transportadora
        {
            get { return _codi_transportadora; }
            set
            {
                ReportPropertyChanging("codi_transportadora");
                _codi_transportadora = StructuralObject.SetValidValue(value, "codi_transportadora");
                ReportPropertyChanged("codi_transportadora");
            }
        }
        private short? _codi_transportadora;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_hora_alteracao
        {
            get { return _data_hora_alteracao; }
            set
            {
                ReportPropertyChanging("data_hora_alteracao");
                _data_hora_alteracao = StructuralObject.SetValidValue(value, "data_hora_alteracao");
                ReportPropertyChanged("data_hora_alteracao");
            }
        }
        private DateTime? _data_hora_alteracao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_hora_cadastro
        {
            get { return _data_hora_cadastro; }
            set
            {
                ReportPropertyChanging("data_hora_cadastro");
                _data_hora_cadastro = StructuralObject.SetValidValue(value, "data_hora_cadastro");
                ReportPropertyChanged("data_hora_cadastro");
            }
        }
        private DateTime? _data_hora_cadastro;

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
        public string ende_transportador
        {
            get { return _ende_transportador; }
            set
            {
                ReportPropertyChanging("ende_transportador");
                _ende_transportador = StructuralObject.SetValidValue(value, true, "ende_transportador");
                ReportPropertyChanged("ende_transportador");
            }
        }
        private string _ende_transportador;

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
        public string mode_veiculo
        {
            get { return _mode_veiculo; }
            set
            {
                ReportPropertyChanging("mode_veiculo");
                _mode_veiculo = StructuralObject.SetValidValue(value, true, "mode_veiculo");
                ReportPropertyChanged("mode_veiculo");
            }
        }
        private string _mode_veiculo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_proprietario
        {
            get { return _nome_proprietario; }
            set
            {
                ReportPropertyChanging("nome_proprietario");
                _nome_proprietario = StructuralObject.SetValidValue(value, true, "nome_proprietario");
                ReportPropertyChanged("nome_proprietario");
            }
        }
        private string _nome_proprietario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_transportador
        {
            get { return _nome_transportador; }
            set
            {
                ReportPropertyChanging("nome_transportador");
                _nome_transportador = StructuralObject.SetValidValue(value, true, "nome_transportador");
                ReportPropertyChanged("nome_transportador");
            }
        }
        private string _nome_transportador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario_alteracao
        {
            get { return _nome_usuario_alteracao; }
            set
            {
                ReportPropertyChanging("nome_usuario_alteracao");
                _nome_usuario_alteracao = StructuralObject.SetValidValue(value, true, "nome_usuario_alteracao");
                ReportPropertyChanged("nome_usuario_alteracao");
            }
        }
        private string _nome_usuario_alteracao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario_cadastro
        {
            get { return _nome_usuario_cadastro; }
            set
            {
                ReportPropertyChanging("nome_usuario_cadastro");
                _nome_usuario_cadastro = StructuralObject.SetValidValue(value, true, "nome_usuario_cadastro");
                ReportPropertyChanged("nome_usuario_cadastro");
            }
        }
        private string _nome_usuario_cadastro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnpj_proprietario
        {
            get { return _nume_cnpj_proprietario; }
            set
            {
                ReportPropertyChanging("nume_cnpj_proprietario");
                _nume_cnpj_proprietario = StructuralObject.SetValidValue(value, true, "nume_cnpj_proprietario");
                ReportPropertyChanged("nume_cnpj_proprietario");
            }
        }
        private string _nume_cnpj_proprietario;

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
        public string nume_cpf_proprietario
        {
            get { return _nume_cpf_proprietario; }
            set
            {
                ReportPropertyChanging("nume_cpf_proprietario");
                _nume_cpf_proprietario = StructuralObject.SetValidValue(value, true, "nume_cpf_proprietario");
                ReportPropertyChanged("nume_cpf_proprietario");
            }
        }
        private string _nume_cpf_proprietario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_transportador
        {
            get { return _obse_transportador; }
            set
            {
                ReportPropertyChanging("obse_transportador");
                _obse_transportador = StructuralObject.SetValidValue(value, true, "obse_transportador");
                ReportPropertyChanged("obse_transportador");
            }
        }
        private string _obse_transportador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta1
        {
            get { return _plac_carreta1; }
            set
            {
                ReportPropertyChanging("plac_carreta1");
                _plac_carreta1 = StructuralObject.SetValidValue(value, true, "plac_carreta1");
                ReportPropertyChanged("plac_carreta1");
            }
        }
        private string _plac_carreta1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta2
        {
            get { return _plac_carreta2; }
            set
            {
                ReportPropertyChanging("plac_carreta2");
                _plac_carreta2 = StructuralObject.SetValidValue(value, true, "plac_carreta2");
                ReportPropertyChanged("plac_carreta2");
            }
        }
        private string _plac_carreta2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta3
        {
            get { return _plac_carreta3; }
            set
            {
                ReportPropertyChanging("plac_carreta3");
                _plac_carreta3 = StructuralObject.SetValidValue(value, true, "plac_carreta3");
                ReportPropertyChanged("plac_carreta3");
            }
        }
        private string _plac_carreta3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_uf_carreta1
        {
            get { return _plac_uf_carreta1; }
            set
            {
                ReportPropertyChanging("plac_uf_carreta1");
                _plac_uf_carreta1 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta1");
                ReportPropertyChanged("plac_uf_carreta1");
            }
        }
        private string _plac_uf_carreta1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_uf_carreta2
        {
            get { return _plac_uf_carreta2; }
            set
            {
                ReportPropertyChanging("plac_uf_carreta2");
                _plac_uf_carreta2 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta2");
                ReportPropertyChanged("plac_uf_carreta2");
            }
        }
        private string _plac_uf_carreta2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_uf_carreta3
        {
            get { return _plac_uf_carreta3; }
            set
            {
                ReportPropertyChanging("plac_uf_carreta3");
                _plac_uf_carreta3 = StructuralObject.SetValidValue(value, true, "plac_uf_carreta3");
                ReportPropertyChanged("plac_uf_carreta3");
            }
        }
        private string _plac_uf_carreta3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_uf_veiculo
        {
            get { return _plac_uf_veiculo; }
            set
            {
                ReportPropertyChanging("plac_uf_veiculo");
                _plac_uf_veiculo = StructuralObject.SetValidValue(value, true, "plac_uf_veiculo");
                ReportPropertyChanged("plac_uf_veiculo");
            }
        }
        private string _plac_uf_veiculo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_veiculo
        {
            get { return _plac_veiculo; }
            set
            {
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
            }
        }
        private string _plac_veiculo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_carroceria_carreta1
        {
            get { return _tipo_carroceria_carreta1; }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta1");
                _tipo_carroceria_carreta1 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta1");
                ReportPropertyChanged("tipo_carroceria_carreta1");
            }
        }
        private string _tipo_carroceria_carreta1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_carroceria_carreta2
        {
            get { return _tipo_carroceria_carreta2; }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta2");
                _tipo_carroceria_carreta2 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta2");
                ReportPropertyChanged("tipo_carroceria_carreta2");
            }
        }
        private string _tipo_carroceria_carreta2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_carroceria_carreta3
        {
            get { return _tipo_carroceria_carreta3; }
            set
            {
                ReportPropertyChanging("tipo_carroceria_carreta3");
                _tipo_carroceria_carreta3 = StructuralObject.SetValidValue(value, true, "tipo_carroceria_carreta3");
                ReportPropertyChanged("tipo_carroceria_carreta3");
            }
        }
        private string _tipo_carroceria_carreta3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_carroceria_veiculo
        {
            get { return _tipo_carroceria_veiculo; }
            set
            {
                ReportPropertyChanging("tipo_carroceria_veiculo");
                _tipo_carroceria_veiculo = StructuralObject.SetValidValue(value, true, "tipo_carroceria_veiculo");
                ReportPropertyChanged("tipo_carroceria_veiculo");
            }
        }
        private string _tipo_carroceria_veiculo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_rodado_veiculo
        {
            get { return _tipo_rodado_veiculo; }
            set
            {
                ReportPropertyChanging("tipo_rodado_veiculo");
                _tipo_rodado_veiculo = StructuralObject.SetValidValue(value, true, "tipo_rodado_veiculo");
                ReportPropertyChanged("tipo_rodado_veiculo");
            }
        }
        private string _tipo_rodado_veiculo;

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
        public string n_rg_transportador
        {
            get { return _n_rg_transportador; }
            set
            {
                ReportPropertyChanging("n_rg_transportador");
                _n_rg_transportador = StructuralObject.SetValidValue(value, true, "n_rg_transportador");
                ReportPropertyChanged("n_rg_transportador");
            }
        }
        private string _n_rg_transportador;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_municipiogeral_transportador", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportador", "sistema_municipio").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportador", "sistema_municipio").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_municipio> sistema_municipioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportador", "sistema_municipio"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("TitaniumModelo.sistema_municipiogeral_transportador", "sistema_municipio", value);
                }
            }
        }

        #endregion
    }
}
