namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_usuario")]
    public partial class sistema_usuario : EntityObject
    {
        public static sistema_usuario Createsistema_usuario(short codi_usuario)
        {
            sistema_usuario sistema_usuario = new sistema_usuario();
            sistema_usuario.codi_usuario = codi_usuario;
            return sistema_usuario;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_usuario
        {
            get { return _codi_usuario; }
            set
            {
                if (_codi_usuario != value)
                {
                    ReportPropertyChanging("codi_usuario");
                    _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                    ReportPropertyChanged("codi_usuario");
                }
            }
        }
        private short _codi_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_fornecedor_linkrvs
        {
            get { return _codi_fornecedor_linkrvs; }
            set
            {
                ReportPropertyChanging("codi_fornecedor_linkrvs");
                _codi_fornecedor_linkrvs = StructuralObject.SetValidValue(value, "codi_fornecedor_linkrvs");
                ReportPropertyChanged("codi_fornecedor_linkrvs");
            }
        }
        private short? _codi_fornecedor_linkrvs;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_sistema_usuario_responsavel
        {
            get { return _codi_sistema_usuario_responsavel; }
            set
            {
                ReportPropertyChanging("codi_sistema_usuario_responsavel");
                _codi_sistema_usuario_responsavel = StructuralObject.SetValidValue(value, "codi_sistema_usuario_responsavel");
                ReportPropertyChanged("codi_sistema_usuario_responsavel");
            }
        }
        private short? _codi_sistema_usuario_responsavel;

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
        public string hexa_cor_botao
        {
            get { return _hexa_cor_botao; }
            set
            {
                ReportPropertyChanging("hexa_cor_botao");
                _hexa_cor_botao = StructuralObject.SetValidValue(value, true, "hexa_cor_botao");
                ReportPropertyChanged("hexa_cor_botao");
            }
        }
        private string _hexa_cor_botao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string hexa_cor_cabecalho_menu
        {
            get { return _hexa_cor_cabecalho_menu; }
            set
            {
                ReportPropertyChanging("hexa_cor_cabecalho_menu");
                _hexa_cor_cabecalho_menu = StructuralObject.SetValidValue(value, true, "hexa_cor_cabecalho_menu");
                ReportPropertyChanged("hexa_cor_cabecalho_menu");
            }
        }
        private string _hexa_cor_cabecalho_menu;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string logi_usuario
        {
            get { return _logi_usuario; }
            set
            {
                ReportPropertyChanging("logi_usuario");
                _logi_usuario = StructuralObject.SetValidValue(value, true, "logi_usuario");
                ReportPropertyChanged("logi_usuario");
            }
        }
        private string _logi_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario
        {
            get { return _nome_usuario; }
            set
            {
                ReportPropertyChanging("nome_usuario");
                _nome_usuario = StructuralObject.SetValidValue(value, true, "nome_usuario");
                ReportPropertyChanged("nome_usuario");
            }
        }
        private string _nome_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_fundo
        {
            get { return _path_fundo; }
            set
            {
                ReportPropertyChanging("path_fundo");
                _path_fundo = StructuralObject.SetValidValue(value, true, "path_fundo");
                ReportPropertyChanged("path_fundo");
            }
        }
        private string _path_fundo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_imagem
        {
            get { return _path_imagem; }
            set
            {
                ReportPropertyChanging("path_imagem");
                _path_imagem = StructuralObject.SetValidValue(value, true, "path_imagem");
                ReportPropertyChanged("path_imagem");
            }
        }
        private string _path_imagem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? perc_desconto_maximo_venda
        {
            get { return _perc_desconto_maximo_venda; }
            set
            {
                ReportPropertyChanging("perc_desconto_maximo_venda");
                _perc_desconto_maximo_venda = StructuralObject.SetValidValue(value, "perc_desconto_maximo_venda");
                ReportPropertyChanged("perc_desconto_maximo_venda");
            }
        }
        private decimal? _perc_desconto_maximo_venda;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string senh_supervisor_caixa
        {
            get { return _senh_supervisor_caixa; }
            set
            {
                ReportPropertyChanging("senh_supervisor_caixa");
                _senh_supervisor_caixa = StructuralObject.SetValidValue(value, true, "senh_supervisor_caixa");
                ReportPropertyChanged("senh_supervisor_caixa");
            }
        }
        private string _senh_supervisor_caixa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string senh_usuario
        {
            get { return _senh_usuario; }
            set
            {
                ReportPropertyChanging("senh_usuario");
                _senh_usuario = StructuralObject.SetValidValue(value, true, "senh_usuario");
                ReportPropertyChanged("senh_usuario");
            }
        }
        private string _senh_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_hora_logout
        {
            get { return _data_hora_logout; }
            set
            {
                ReportPropertyChanging("data_hora_logout");
                _data_hora_logout = StructuralObject.SetValidValue(value, "data_hora_logout");
                ReportPropertyChanged("data_hora_logout");
            }
        }
        private DateTime? _data_hora_logout;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_usuario_registrado
        {
            get { return _stat_usuario_registrado; }
            set
            {
                ReportPropertyChanging("stat_usuario_registrado");
                _stat_usuario_registrado = StructuralObject.SetValidValue(value, "stat_usuario_registrado");
                ReportPropertyChanged("stat_usuario_registrado");
            }
        }
        private bool? _stat_usuario_registrado;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_hora_login
        {
            get { return _data_hora_login; }
            set
            {
                ReportPropertyChanging("data_hora_login");
                _data_hora_login = StructuralObject.SetValidValue(value, "data_hora_login");
                ReportPropertyChanged("data_hora_login");
            }
        }
        private DateTime? _data_hora_login;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_ponto_de_acesso_login
        {
            get { return _nome_ponto_de_acesso_login; }
            set
            {
                ReportPropertyChanging("nome_ponto_de_acesso_login");
                _nome_ponto_de_acesso_login = StructuralObject.SetValidValue(value, true, "nome_ponto_de_acesso_login");
                ReportPropertyChanged("nome_ponto_de_acesso_login");
            }
        }
        private string _nome_ponto_de_acesso_login;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_permissao", "sistema_permissao")]
        public EntityCollection<sistema_permissao> sistema_permissao
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sistema_permissao>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_permissao"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sistema_permissao>("TitaniumModelo.sistema_usuariosistema_permissao", "sistema_permissao", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_usuario_banco_caixa_permissao", "sistema_usuario_banco_caixa_permissao")]
        public EntityCollection<sistema_usuario_banco_caixa_permissao> sistema_usuario_banco_caixa_permissao
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sistema_usuario_banco_caixa_permissao>("TitaniumModelo.sistema_usuariosistema_usuario_banco_caixa_permissao", "sistema_usuario_banco_caixa_permissao"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sistema_usuario_banco_caixa_permissao>("TitaniumModelo.sistema_usuariosistema_usuario_banco_caixa_permissao", "sistema_usuario_banco_caixa_permissao", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_usuariosistema_usuario_responsavel", "sistema_usuario_responsavel")]
        public sistema_usuario sistema_usuario_responsavel
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_usuario_responsavel", "sistema_usuario_responsavel").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_usuario_responsavel", "sistema_usuario_responsavel").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_usuario> sistema_usuario_responsavelReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_usuario_responsavel", "sistema_usuario_responsavel"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_usuario>("TitaniumModelo.sistema_usuariosistema_usuario_responsavel", "sistema_usuario_responsavel", value);
                }
            }
        }

        #endregion
    }
}
