/*
 * Maps the sistema_usuario entity onto an Entity Framework EntityObject with a short key plus
 * seventeen nullable values: eight strings, four DateTimes, three shorts, one bool and one
 * decimal. Each setter follows the same order: partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue, ReportPropertyChanged, partial Changed hook. Only the key setter
 * skips an assignment of an equal value; every other setter reports a change on each assignment.
 * This class has no navigation properties, but syvovio_vigencia_bandeira2 reaches it through its
 * own sistema_usuario reference.
 */
namespace SyvoVio
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="sistema_usuario")]
    public partial class sistema_usuario : EntityObject
    {
        /// <summary>
        /// Key backing field. It is non-nullable and defaults to 0 until Createsistema_usuario or
        /// the setter assigns it.
        /// </summary>
        private short _codi_usuario;
        private string _nome_usuario;
        private string _senh_usuario;
        private string _logi_usuario;
        /// <summary>
        /// The Nullable types of these fields match the IsNullable=true flag on each property
        /// below. Null is a normal stored state, not an error.
        /// </summary>
        private System.Nullable<System.DateTime> _data_cadastro;
        private System.Nullable<short> _codi_sistema_usuario_responsavel;
        private System.Nullable<bool> _stat_usuario_registrado;
        private string _path_imagem;
        private string _path_fundo;
        private System.Nullable<decimal> _perc_desconto_maximo_venda;
        private System.Nullable<System.DateTime> _data_desligamento;
        private System.Nullable<short> _codi_usuario_desligamento;
        private string _hexa_cor_cabecalho_menu;
        private System.Nullable<short> _codi_fornecedor_linkrvs;
        private string _senh_supervisor_caixa;
        private System.Nullable<System.DateTime> _data_hora_login;
        private string _nome_ponto_de_acesso_login;
        private System.Nullable<System.DateTime> _data_hora_logout;
    
        /// <summary>
        /// Builds a detached entity with only the key set; all seventeen other values start as
        /// null. For example, Createsistema_usuario(3) returns an object whose codi_usuario is 3.
        /// </summary>
        public static sistema_usuario Createsistema_usuario(short codi_usuario)
        {
            sistema_usuario sistema_usuario = new sistema_usuario();
            sistema_usuario.codi_usuario = codi_usuario;
            return sistema_usuario;
        }
        /// <summary>
        /// There are no comments for Property codi_usuario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                // The equality guard means writing the current key again raises no notifications.
                if (_codi_usuario != value)
                {
                    this.Oncodi_usuarioChanging(value);
                    this.ReportPropertyChanging("codi_usuario");
                    // SetValidValue on a non-nullable short returns the value unchanged.
                    _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                    this.ReportPropertyChanged("codi_usuario");
                    this.Oncodi_usuarioChanged();
                }
            }
        }
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property nome_usuario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario
        {
            get
            {
                return _nome_usuario;
            }
            set
            {
                this.Onnome_usuarioChanging(value);
                this.ReportPropertyChanging("nome_usuario");
                // Passing true to SetValidValue allows null; any string, including an empty one,
                // is stored as given.
                _nome_usuario = StructuralObject.SetValidValue(value, true, "nome_usuario");
                this.ReportPropertyChanged("nome_usuario");
                this.Onnome_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property senh_usuario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string senh_usuario
        {
            get
            {
                return _senh_usuario;
            }
            set
            {
                this.Onsenh_usuarioChanging(value);
                this.ReportPropertyChanging("senh_usuario");
                // The value is stored exactly as assigned; this setter neither transforms nor
                // checks it.
                _senh_usuario = StructuralObject.SetValidValue(value, true, "senh_usuario");
                this.ReportPropertyChanged("senh_usuario");
                this.Onsenh_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property logi_usuario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string logi_usuario
        {
            get
            {
                return _logi_usuario;
            }
            set
            {
                this.Onlogi_usuarioChanging(value);
                this.ReportPropertyChanging("logi_usuario");
                // Same handling as nome_usuario; the setter does not enforce that values are
                // unique.
                _logi_usuario = StructuralObject.SetValidValue(value, true, "logi_usuario");
                this.ReportPropertyChanged("logi_usuario");
                this.Onlogi_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property data_cadastro in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_cadastro
        {
            get
            {
                return _data_cadastro;
            }
            set
            {
                this.Ondata_cadastroChanging(value);
                this.ReportPropertyChanging("data_cadastro");
                // The Nullable<DateTime> overload of SetValidValue takes no nullability flag,
                // because the type already allows null.
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                this.ReportPropertyChanged("data_cadastro");
                this.Ondata_cadastroChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property codi_sistema_usuario_responsavel in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_sistema_usuario_responsavel
        {
            get
            {
                return _codi_sistema_usuario_responsavel;
            }
            set
            {
                this.Oncodi_sistema_usuario_responsavelChanging(value);
                this.ReportPropertyChanging("codi_sistema_usuario_responsavel");
                // This is a plain short; no navigation property in this class resolves it to
                // another sistema_usuario.
                _codi_sistema_usuario_responsavel = StructuralObject.SetValidValue(value, "codi_sistema_usuario_responsavel");
                this.ReportPropertyChanged("codi_sistema_usuario_responsavel");
                this.Oncodi_sistema_usuario_responsavelChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property stat_usuario_registrado in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<bool> stat_usuario_registrado
        {
            get
            {
                return _stat_usuario_registrado;
            }
            set
            {
                this.Onstat_usuario_registradoChanging(value);
                this.ReportPropertyChanging("stat_usuario_registrado");
                // Nullable<bool> has three states, so readers must treat null separately from
                // false.
                _stat_usuario_registrado = StructuralObject.SetValidValue(value, "stat_usuario_registrado");
                this.ReportPropertyChanged("stat_usuario_registrado");
                this.Onstat_usuario_registradoChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property path_imagem in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string path_imagem
        {
            get
            {
                return _path_imagem;
            }
            set
            {
                this.Onpath_imagemChanging(value);
                this.ReportPropertyChanging("path_imagem");
                // The path text is stored without any check of format or existence.
                _path_imagem = StructuralObject.SetValidValue(value, true, "path_imagem");
                this.ReportPropertyChanged("path_imagem");
                this.Onpath_imagemChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property path_fundo in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string path_fundo
        {
            get
            {
                return _path_fundo;
            }
            set
            {
                this.Onpath_fundoChanging(value);
                this.ReportPropertyChanging("path_fundo");
                // Same unchecked string handling as path_imagem.
                _path_fundo = StructuralObject.SetValidValue(value, true, "path_fundo");
                this.ReportPropertyChanged("path_fundo");
                this.Onpath_fundoChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property perc_desconto_maximo_venda in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<decimal> perc_desconto_maximo_venda
        {
            get
            {
                return _perc_desconto_maximo_venda;
            }
            set
            {
                this.Onperc_desconto_maximo_vendaChanging(value);
                this.ReportPropertyChanging("perc_desconto_maximo_venda");
                // No range is enforced here, so values such as -5 or 150 are stored as they are.
                _perc_desconto_maximo_venda = StructuralObject.SetValidValue(value, "perc_desconto_maximo_venda");
                this.ReportPropertyChanged("perc_desconto_maximo_venda");
                this.Onperc_desconto_maximo_vendaChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property data_desligamento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_desligamento
        {
            get
            {
                return _data_desligamento;
            }
            set
            {
                this.Ondata_desligamentoChanging(value);
                this.ReportPropertyChanging("data_desligamento");
                // Independent of data_cadastro; the setter does not compare the two dates.
                _data_desligamento = StructuralObject.SetValidValue(value, "data_desligamento");
                this.ReportPropertyChanged("data_desligamento");
                this.Ondata_desligamentoChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property codi_usuario_desligamento in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_usuario_desligamento
        {
            get
            {
                return _codi_usuario_desligamento;
            }
            set
            {
                this.Oncodi_usuario_desligamentoChanging(value);
                this.ReportPropertyChanging("codi_usuario_desligamento");
                // A plain nullable short with no reference to another entity.
                _codi_usuario_desligamento = StructuralObject.SetValidValue(value, "codi_usuario_desligamento");
                this.ReportPropertyChanged("codi_usuario_desligamento");
                this.Oncodi_usuario_desligamentoChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property hexa_cor_cabecalho_menu in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string hexa_cor_cabecalho_menu
        {
            get
            {
                return _hexa_cor_cabecalho_menu;
            }
            set
            {
                this.Onhexa_cor_cabecalho_menuChanging(value);
                this.ReportPropertyChanging("hexa_cor_cabecalho_menu");
                // Stored as free text; the setter does not check its characters or length.
                _hexa_cor_cabecalho_menu = StructuralObject.SetValidValue(value, true, "hexa_cor_cabecalho_menu");
                this.ReportPropertyChanged("hexa_cor_cabecalho_menu");
                this.Onhexa_cor_cabecalho_menuChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property codi_fornecedor_linkrvs in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_fornecedor_linkrvs
        {
            get
            {
                return _codi_fornecedor_linkrvs;
            }
            set
            {
                this.Oncodi_fornecedor_linkrvsChanging(value);
                this.ReportPropertyChanging("codi_fornecedor_linkrvs");
                // A plain nullable short; nothing in this class resolves it to a related entity.
                _codi_fornecedor_linkrvs = StructuralObject.SetValidValue(value, "codi_fornecedor_linkrvs");
                this.ReportPropertyChanged("codi_fornecedor_linkrvs");
                this.Oncodi_fornecedor_linkrvsChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property senh_supervisor_caixa in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string senh_supervisor_caixa
        {
            get
            {
                return _senh_supervisor_caixa;
            }
            set
            {
                this.Onsenh_supervisor_caixaChanging(value);
                this.ReportPropertyChanging("senh_supervisor_caixa");
                // Stored exactly as assigned, like senh_usuario, with no transformation in the
                // setter.
                _senh_supervisor_caixa = StructuralObject.SetValidValue(value, true, "senh_supervisor_caixa");
                this.ReportPropertyChanged("senh_supervisor_caixa");
                this.Onsenh_supervisor_caixaChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property data_hora_login in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_hora_login
        {
            get
            {
                return _data_hora_login;
            }
            set
            {
                this.Ondata_hora_loginChanging(value);
                this.ReportPropertyChanging("data_hora_login");
                // Set independently of data_hora_logout, so no order between the two times is
                // enforced.
                _data_hora_login = StructuralObject.SetValidValue(value, "data_hora_login");
                this.ReportPropertyChanged("data_hora_login");
                this.Ondata_hora_loginChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property nome_ponto_de_acesso_login in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string nome_ponto_de_acesso_login
        {
            get
            {
                return _nome_ponto_de_acesso_login;
            }
            set
            {
                this.Onnome_ponto_de_acesso_loginChanging(value);
                this.ReportPropertyChanging("nome_ponto_de_acesso_login");
                // A nullable string stored without checks, like the other text properties.
                _nome_ponto_de_acesso_login = StructuralObject.SetValidValue(value, true, "nome_ponto_de_acesso_login");
                this.ReportPropertyChanged("nome_ponto_de_acesso_login");
                this.Onnome_ponto_de_acesso_loginChanged();
            }
        }

        /// <summary>
        /// There are no comments for Property data_hora_logout in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_hora_logout
        {
            get
            {
                return _data_hora_logout;
            }
            set
            {
                this.Ondata_hora_logoutChanging(value);
                this.ReportPropertyChanging("data_hora_logout");
                // Can hold any time, including one before data_hora_login, because the setter
                // checks nothing.
                _data_hora_logout = StructuralObject.SetValidValue(value, "data_hora_logout");
                this.ReportPropertyChanged("data_hora_logout");
                this.Ondata_hora_logoutChanged();
            }
        }
        #endregion    
        #region Partial Methods
    
        /// <summary>
        /// These hooks are inactive unless another part of this partial class implements them. Each
        /// Changing hook receives the new value before the field changes, so it can compare it with
        /// the current value.
        /// </summary>
        partial void Oncodi_usuarioChanging(short value);
        partial void Oncodi_usuarioChanged();
        partial void Onnome_usuarioChanging(string value);
        partial void Onnome_usuarioChanged();
        partial void Onsenh_usuarioChanging(string value);
        partial void Onsenh_usuarioChanged();
        partial void Onlogi_usuarioChanging(string value);
        partial void Onlogi_usuarioChanged();
        partial void Ondata_cadastroChanging(Nullable<System.DateTime> value);
        partial void Ondata_cadastroChanged();
        partial void Oncodi_sistema_usuario_responsavelChanging(System.Nullable<short> value);
        partial void Oncodi_sistema_usuario_responsavelChanged();
        partial void Onstat_usuario_registradoChanging(Nullable<bool> value);
        partial void Onstat_usuario_registradoChanged();
        partial void Onpath_imagemChanging(string value);
        partial void Onpath_imagemChanged();
        partial void Onpath_fundoChanging(string value);
        partial void Onpath_fundoChanged();
        partial void Onperc_desconto_maximo_vendaChanging(Nullable<decimal> value);
        partial void Onperc_desconto_maximo_vendaChanged();
        partial void Ondata_desligamentoChanging(Nullable<System.DateTime> value);
        partial void Ondata_desligamentoChanged();
        partial void Oncodi_usuario_desligamentoChanging(Nullable<short> value);
        partial void Oncodi_usuario_desligamentoChanged();
        partial void Onhexa_cor_cabecalho_menuChanging(string value);
        partial void Onhexa_cor_cabecalho_menuChanged();
        partial void Oncodi_fornecedor_linkrvsChanging(Nullable<short> value);
        partial void Oncodi_fornecedor_linkrvsChanged();
        partial void Onsenh_supervisor_caixaChanging(string value);
        partial void Onsenh_supervisor_caixaChanged();
        partial void Ondata_hora_loginChanging(Nullable<System.DateTime> value);
        partial void Ondata_hora_loginChanged();
        partial void Onnome_ponto_de_acesso_loginChanging(string value);
        partial void Onnome_ponto_de_acesso_loginChanged();
        partial void Ondata_hora_logoutChanging(Nullable<System.DateTime> value);
        partial void Ondata_hora_logoutChanged();
        #endregion
    }
}
