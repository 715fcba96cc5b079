namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_ponto_de_acesso")]
    public partial class sistema_ponto_de_acesso : EntityObject
    {
        public static sistema_ponto_de_acesso Createsistema_ponto_de_acesso(short codi_ponto_de_acesso)
        {
            sistema_ponto_de_acesso sistema_ponto_de_acesso = new sistema_ponto_de_acesso();
            sistema_ponto_de_acesso.codi_ponto_de_acesso = codi_ponto_de_acesso;
            return sistema_ponto_de_acesso;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_ponto_de_acesso
        {
            get { return _codi_ponto_de_acesso; }
            set
            {
                if (_codi_ponto_de_acesso != value)
                {
                    ReportPropertyChanging("codi_ponto_de_acesso");
                    _codi_ponto_de_acesso = StructuralObject.SetValidValue(value, "codi_ponto_de_acesso");
                    ReportPropertyChanged("codi_ponto_de_acesso");
                }
            }
        }
        private short _codi_ponto_de_acesso;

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
        public string mode_balanca_checkout
        {
            get { return _mode_balanca_checkout; }
            set
            {
                ReportPropertyChanging("mode_balanca_checkout");
                _mode_balanca_checkout = StructuralObject.SetValidValue(value, true, "mode_balanca_checkout");
                ReportPropertyChanged("mode_balanca_checkout");
            }
        }
        private string _mode_balanca_checkout;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_bebida
        {
            get { return _mode_impressora_bebida; }
            set
            {
                ReportPropertyChanging("mode_impressora_bebida");
                _mode_impressora_bebida = StructuralObject.SetValidValue(value, "mode_impressora_bebida");
                ReportPropertyChanged("mode_impressora_bebida");
            }
        }
        private short? _mode_impressora_bebida;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_caixa_diario
        {
            get { return _mode_impressora_caixa_diario; }
            set
            {
                ReportPropertyChanging("mode_impressora_caixa_diario");
                _mode_impressora_caixa_diario = StructuralObject.SetValidValue(value, "mode_impressora_caixa_diario");
                ReportPropertyChanged("mode_impressora_caixa_diario");
            }
        }
        private short? _mode_impressora_caixa_diario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_cozinha
        {
            get { return _mode_impressora_cozinha; }
            set
            {
                ReportPropertyChanging("mode_impressora_cozinha");
                _mode_impressora_cozinha = StructuralObject.SetValidValue(value, "mode_impressora_cozinha");
                ReportPropertyChanged("mode_impressora_cozinha");
            }
        }
        private short? _mode_impressora_cozinha;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_nfce
        {
            get { return _mode_impressora_nfce; }
            set
            {
                ReportPropertyChanging("mode_impressora_nfce");
                _mode_impressora_nfce = StructuralObject.SetValidValue(value, "mode_impressora_nfce");
                ReportPropertyChanged("mode_impressora_nfce");
            }
        }
        private short? _mode_impressora_nfce;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_tef
        {
            get { return _mode_impressora_tef; }
            set
            {
                ReportPropertyChanging("mode_impressora_tef");
                _mode_impressora_tef = StructuralObject.SetValidValue(value, "mode_impressora_tef");
                ReportPropertyChanged("mode_impressora_tef");
            }
        }
        private short? _mode_impressora_tef;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? mode_impressora_ticket
        {
            get { return _mode_impressora_ticket; }
            set
            {
                ReportPropertyChanging("mode_impressora_ticket");
                _mode_impressora_ticket = StructuralObject.SetValidValue(value, "mode_impressora_ticket");
                ReportPropertyChanged("mode_impressora_ticket");
            }
        }
        private short? _mode_impressora_ticket;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_ponto_de_acesso
        {
            get { return _nome_ponto_de_acesso; }
            set
            {
                ReportPropertyChanging("nome_ponto_de_acesso");
                _nome_ponto_de_acesso = StructuralObject.SetValidValue(value, true, "nome_ponto_de_acesso");
                ReportPropertyChanged("nome_ponto_de_acesso");
            }
        }
        private string _nome_ponto_de_acesso;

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
        public string nume_mac_address
        {
            get { return _nume_mac_address; }
            set
            {
                ReportPropertyChanging("nume_mac_address");
                _nume_mac_address = StructuralObject.SetValidValue(value, true, "nume_mac_address");
                ReportPropertyChanged("nume_mac_address");
            }
        }
        private string _nume_mac_address;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_impressora_caixa_diario
        {
            get { return _path_impressora_caixa_diario; }
            set
            {
                ReportPropertyChanging("path_impressora_caixa_diario");
                _path_impressora_caixa_diario = StructuralObject.SetValidValue(value, true, "path_impressora_caixa_diario");
                ReportPropertyChanged("path_impressora_caixa_diario");
            }
        }
        private string _path_impressora_caixa_diario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_impressora_nfce
        {
            get { return _path_impressora_nfce; }
            set
            {
                ReportPropertyChanging("path_impressora_nfce");
                _path_impressora_nfce = StructuralObject.SetValidValue(value, true, "path_impressora_nfce");
                ReportPropertyChanged("path_impressora_nfce");
            }
        }
        private string _path_impressora_nfce;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_impressora_tef
        {
            get { return _path_impressora_tef; }
            set
            {
                ReportPropertyChanging("path_impressora_tef");
                _path_impressora_tef = StructuralObject.SetValidValue(value, true, "path_impressora_tef");
                ReportPropertyChanged("path_impressora_tef");
            }
        }
        private string _path_impressora_tef;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_impressora_ticket
        {
            get { return _path_impressora_ticket; }
            set
            {
                ReportPropertyChanging("path_impressora_ticket");
                _path_impressora_ticket = StructuralObject.SetValidValue(value, true, "path_impressora_ticket");
                ReportPropertyChanged("path_impressora_ticket");
            }
        }
        private string _path_impressora_ticket;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string port_balanca_checkout
        {
            get { return _port_balanca_checkout; }
            set
            {
                ReportPropertyChanging("port_balanca_checkout");
                _port_balanca_checkout = StructuralObject.SetValidValue(value, true, "port_balanca_checkout");
                ReportPropertyChanged("port_balanca_checkout");
            }
        }
        private string _port_balanca_checkout;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_bebida
        {
            get { return _port_impressora_bebida; }
            set
            {
                ReportPropertyChanging("port_impressora_bebida");
                _port_impressora_bebida = StructuralObject.SetValidValue(value, "port_impressora_bebida");
                ReportPropertyChanged("port_impressora_bebida");
            }
        }
        private short? _port_impressora_bebida;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_caixa_diario
        {
            get { return _port_impressora_caixa_diario; }
            set
            {
                ReportPropertyChanging("port_impressora_caixa_diario");
                _port_impressora_caixa_diario = StructuralObject.SetValidValue(value, "port_impressora_caixa_diario");
                ReportPropertyChanged("port_impressora_caixa_diario");
            }
        }
        private short? _port_impressora_caixa_diario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_cozinha
        {
            get { return _port_impressora_cozinha; }
            set
            {
                ReportPropertyChanging("port_impressora_cozinha");
                _port_impressora_cozinha = StructuralObject.SetValidValue(value, "port_impressora_cozinha");
                ReportPropertyChanged("port_impressora_cozinha");
            }
        }
        private short? _port_impressora_cozinha;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_nfce
        {
            get { return _port_impressora_nfce; }
            set
            {
                ReportPropertyChanging("port_impressora_nfce");
                _port_impressora_nfce = StructuralObject.SetValidValue(value, "port_impressora_nfce");
                ReportPropertyChanged("port_impressora_nfce");
            }
        }
        private short? _port_impressora_nfce;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_tef
        {
            get { return _port_impressora_tef; }
            set
            {
                ReportPropertyChanging("port_impressora_tef");
                _port_impressora_tef = StructuralObject.SetValidValue(value, "port_impressora_tef");
                ReportPropertyChanged("port_impressora_tef");
            }
        }
        private short? _port_impressora_tef;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? port_impressora_ticket
        {
            get { return _port_impressora_ticket; }
            set
            {
                ReportPropertyChanging("port_impressora_ticket");
                _port_impressora_ticket = StructuralObject.SetValidValue(value, "port_impressora_ticket");
                ReportPropertyChanged("port_impressora_ticket");
            }
        }
        private short? _port_impressora_ticket;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? prov_tef
        {
            get { return _prov_tef; }
            set
            {
                ReportPropertyChanging("prov_tef");
                _prov_tef = StructuralObject.SetValidValue(value, "prov_tef");
                ReportPropertyChanged("prov_tef");
            }
        }
        private short? _prov_tef;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_ativo
        {
            get { return _stat_ativo; }
            set
            {
                ReportPropertyChanging("stat_ativo");
                _stat_ativo = StructuralObject.SetValidValue(value, "stat_ativo");
                ReportPropertyChanged("stat_ativo");
            }
        }
        private bool? _stat_ativo;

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
        public short? layo_etiqueta_cod_barras
        {
            get { return _layo_etiqueta_cod_barras; }
            set
            {
                ReportPropertyChanging("layo_etiqueta_cod_barras");
                _layo_etiqueta_cod_barras = StructuralObject.SetValidValue(value, "layo_etiqueta_cod_barras");
                ReportPropertyChanged("layo_etiqueta_cod_barras");
            }
        }
        private short? _layo_etiqueta_cod_barras;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? layo_etiqueta_embalagem
        {
            get { return _layo_etiqueta_embalagem; }
            set
            {
                ReportPropertyChanging("layo_etiqueta_embalagem");
                _layo_etiqueta_embalagem = StructuralObject.SetValidValue(value, "layo_etiqueta_embalagem");
                ReportPropertyChanged("layo_etiqueta_embalagem");
            }
        }
        private short? _layo_etiqueta_embalagem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? layo_etiqueta_gondola
        {
            get { return _layo_etiqueta_gondola; }
            set
            {
                ReportPropertyChanging("layo_etiqueta_gondola");
                _layo_etiqueta_gondola = StructuralObject.SetValidValue(value, "layo_etiqueta_gondola");
                ReportPropertyChanged("layo_etiqueta_gondola");
            }
        }
        private short? _layo_etiqueta_gondola;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? layo_etiqueta_joias
        {
            get { return _layo_etiqueta_joias; }
            set
            {
                ReportPropertyChanging("layo_etiqueta_joias");
                _layo_etiqueta_joias = StructuralObject.SetValidValue(value, "layo_etiqueta_joias");
                ReportPropertyChanged("layo_etiqueta_joias");
            }
        }
        private short? _layo_etiqueta_joias;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? layo_ticket
        {
            get { return _layo_ticket; }
            set
            {
                ReportPropertyChanging("layo_ticket");
                _layo_ticket = StructuralObject.SetValidValue(value, "layo_ticket");
                ReportPropertyChanged("layo_ticket");
            }
        }
        private short? _layo_ticket;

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
        public string nome_usuario_login
        {
            get { return _nome_usuario_login; }
            set
            {
                ReportPropertyChanging("nome_usuario_login");
                _nome_usuario_login = StructuralObject.SetValidValue(value, true, "nome_usuario_login");
                ReportPropertyChanged("nome_usuario_login");
            }
        }
        private string _nome_usuario_login;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public double perc_escala_botao_menu
        {
            get { return _perc_escala_botao_menu; }
            set
            {
                ReportPropertyChanging("perc_escala_botao_menu");
                _perc_escala_botao_menu = StructuralObject.SetValidValue(value, "perc_escala_botao_menu");
                ReportPropertyChanged("perc_escala_botao_menu");
            }
        }
        private double _perc_escala_botao_menu;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_desativa_backup_auto_webpacto
        {
            get { return _stat_desativa_backup_auto_webpacto; }
            set
            {
                ReportPropertyChanging("stat_desativa_backup_auto_webpacto");
                _stat_desativa_backup_auto_webpacto = StructuralObject.SetValidValue(value, "stat_desativa_backup_auto_webpacto");
                ReportPropertyChanged("stat_desativa_backup_auto_webpacto");
            }
        }
        private bool _stat_desativa_backup_auto_webpacto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_exclusivo_pdv
        {
            get { return _stat_exclusivo_pdv; }
            set
            {
                ReportPropertyChanging("stat_exclusivo_pdv");
                _stat_exclusivo_pdv = StructuralObject.SetValidValue(value, "stat_exclusivo_pdv");
                ReportPropertyChanged("stat_exclusivo_pdv");
            }
        }
        private bool _stat_exclusivo_pdv;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string path_backup_ponto_acesso
        {
            get { return _path_backup_ponto_acesso; }
            set
            {
                ReportPropertyChanging("path_backup_ponto_acesso");
                _path_backup_ponto_acesso = StructuralObject.SetValidValue(value, true, "path_backup_ponto_acesso");
                ReportPropertyChanged("path_backup_ponto_acesso");
            }
        }
        private string _path_backup_ponto_acesso;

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

        #endregion
    }
}
