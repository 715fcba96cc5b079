using System;

namespace SyvoVio
{
    #region Object classes
    
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_ticket_corrida")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class syvovio_ticket_corrida : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new syvovio_ticket_corrida object.
        /// </summary>
        /// <param name="codi_ticket_corrida">Initial value of the codi_ticket_corrida property.</param>
        /// <param name="qtde_passageiro">Initial value of the qtde_passageiro property.</param>
        /// <param name="valo_tabela">Initial value of the valo_tabela property.</param>
        /// <param name="valo_desconto">Initial value of the valo_desconto property.</param>
        /// <param name="stat_cancelado">Initial value of the stat_cancelado property.</param>
        /// <param name="valo_liquido">Initial value of the valo_liquido property.</param>
        /// <param name="tipo_bandeira">Initial value of the tipo_bandeira property.</param>
        public static syvovio_ticket_corrida Createsyvovio_ticket_corrida(global::System.Int32 codi_ticket_corrida, global::System.Int16 qtde_passageiro, global::System.Decimal valo_tabela, global::System.Decimal valo_desconto, global::System.Boolean stat_cancelado, global::System.Decimal valo_liquido, global::System.Int16 tipo_bandeira)
        {
            syvovio_ticket_corrida syvovio_ticket_corrida = new syvovio_ticket_corrida();
            syvovio_ticket_corrida.codi_ticket_corrida = codi_ticket_corrida;
            syvovio_ticket_corrida.qtde_passageiro = qtde_passageiro;
            syvovio_ticket_corrida.valo_tabela = valo_tabela;
            syvovio_ticket_corrida.valo_desconto = valo_desconto;
            syvovio_ticket_corrida.stat_cancelado = stat_cancelado;
            syvovio_ticket_corrida.valo_liquido = valo_liquido;
            syvovio_ticket_corrida.tipo_bandeira = tipo_bandeira;
            return syvovio_ticket_corrida;
        }

        #endregion
        #region Primitive Properties
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 codi_ticket_corrida
        {
            get
            {
                return _codi_ticket_corrida;
            }
            set
            {
                if (_codi_ticket_corrida != value)
                {
                    this.Oncodi_ticket_corridaChanging(value);
                    this.ReportPropertyChanging("codi_ticket_corrida");
                    _codi_ticket_corrida = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_ticket_corrida");
                    this.ReportPropertyChanged("codi_ticket_corrida");
                    this.Oncodi_ticket_corridaChanged();
                }
            }
        }
        private global::System.Int32 _codi_ticket_corrida;
        partial void Oncodi_ticket_corridaChanging(global::System.Int32 value);
        partial void Oncodi_ticket_corridaChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                this.Oncodi_empresaChanging(value);
                this.ReportPropertyChanging("codi_empresa");
                _codi_empresa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_empresa");
                this.ReportPropertyChanged("codi_empresa");
                this.Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_ticket
        {
            get
            {
                return _data_ticket;
            }
            set
            {
                this.Ondata_ticketChanging(value);
                this.ReportPropertyChanging("data_ticket");
                _data_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "data_ticket");
                this.ReportPropertyChanged("data_ticket");
                this.Ondata_ticketChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_ticket;
        partial void Ondata_ticketChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_ticketChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_ticket
        {
            get
            {
                return _hora_ticket;
            }
            set
            {
                this.Onhora_ticketChanging(value);
                this.ReportPropertyChanging("hora_ticket");
                _hora_ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "hora_ticket");
                this.ReportPropertyChanged("hora_ticket");
                this.Onhora_ticketChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_ticket;
        partial void Onhora_ticketChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_ticketChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_motorista_taxi
        {
            get
            {
                return _codi_motorista_taxi;
            }
            set
            {
                this.Oncodi_motorista_taxiChanging(value);
                this.ReportPropertyChanging("codi_motorista_taxi");
                _codi_motorista_taxi = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_motorista_taxi");
                this.ReportPropertyChanged("codi_motorista_taxi");
                this.Oncodi_motorista_taxiChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_motorista_taxi;
        partial void Oncodi_motorista_taxiChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_motorista_taxiChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_veiculo_taxi
        {
            get
            {
                return _codi_veiculo_taxi;
            }
            set
            {
                this.Oncodi_veiculo_taxiChanging(value);
                this.ReportPropertyChanging("codi_veiculo_taxi");
                _codi_veiculo_taxi = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_veiculo_taxi");
                this.ReportPropertyChanged("codi_veiculo_taxi");
                this.Oncodi_veiculo_taxiChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_taxi;
        partial void Oncodi_veiculo_taxiChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_veiculo_taxiChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_rota
        {
            get
            {
                return _codi_rota;
            }
            set
            {
                this.Oncodi_rotaChanging(value);
                this.ReportPropertyChanging("codi_rota");
                _codi_rota = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_rota");
                this.ReportPropertyChanged("codi_rota");
                this.Oncodi_rotaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_rota;
        partial void Oncodi_rotaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_rotaChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 qtde_passageiro
        {
            get
            {
                return _qtde_passageiro;
            }
            set
            {
                this.Onqtde_passageiroChanging(value);
                this.ReportPropertyChanging("qtde_passageiro");
                _qtde_passageiro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "qtde_passageiro");
                this.ReportPropertyChanged("qtde_passageiro");
                this.Onqtde_passageiroChanged();
            }
        }
        private global::System.Int16 _qtde_passageiro;
        partial void Onqtde_passageiroChanging(global::System.Int16 value);
        partial void Onqtde_passageiroChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_tabela
        {
            get
            {
                return _valo_tabela;
            }
            set
            {
                this.Onvalo_tabelaChanging(value);
                this.ReportPropertyChanging("valo_tabela");
                _valo_tabela = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_tabela");
                this.ReportPropertyChanged("valo_tabela");
                this.Onvalo_tabelaChanged();
            }
        }
        private global::System.Decimal _valo_tabela;
        partial void Onvalo_tabelaChanging(global::System.Decimal value);
        partial void Onvalo_tabelaChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_desconto
        {
            get
            {
                return _valo_desconto;
            }
            set
            {
                this.Onvalo_descontoChanging(value);
                this.ReportPropertyChanging("valo_desconto");
                _valo_desconto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_desconto");
                this.ReportPropertyChanged("valo_desconto");
                this.Onvalo_descontoChanged();
            }
        }
        private global::System.Decimal _valo_desconto;
        partial void Onvalo_descontoChanging(global::System.Decimal value);
        partial void Onvalo_descontoChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            set
            {
                this.Onstat_canceladoChanging(value);
                this.ReportPropertyChanging("stat_cancelado");
                _stat_cancelado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "stat_cancelado");
                this.ReportPropertyChanged("stat_cancelado");
                this.Onstat_canceladoChanged();
            }
        }
        private global::System.Boolean _stat_cancelado;
        partial void Onstat_canceladoChanging(global::System.Boolean value);
        partial void Onstat_canceladoChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                this.Onvalo_liquidoChanging(value);
                this.ReportPropertyChanging("valo_liquido");
                _valo_liquido = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "valo_liquido");
                this.ReportPropertyChanged("valo_liquido");
                this.Onvalo_liquidoChanged();
            }
        }
        private global::System.Decimal _valo_liquido;
        partial void Onvalo_liquidoChanging(global::System.Decimal value);
        partial void Onvalo_liquidoChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int16 tipo_bandeira
        {
            get
            {
                return _tipo_bandeira;
            }
            set
            {
                this.Ontipo_bandeiraChanging(value);
                this.ReportPropertyChanging("tipo_bandeira");
                _tipo_bandeira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "tipo_bandeira");
                this.ReportPropertyChanged("tipo_bandeira");
                this.Ontipo_bandeiraChanged();
            }
        }
        private global::System.Int16 _tipo_bandeira;
        partial void Ontipo_bandeiraChanging(global::System.Int16 value);
        partial void Ontipo_bandeiraChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                this.Oncodi_usuarioChanging(value);
                this.ReportPropertyChanging("codi_usuario");
                _codi_usuario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "codi_usuario");
                this.ReportPropertyChanged("codi_usuario");
                this.Oncodi_usuarioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario;
        partial void Oncodi_usuarioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_usuarioChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string desc_rota
        {
            get
            {
                return _desc_rota;
            }
            set
            {
                this.Ondesc_rotaChanging(value);
                this.ReportPropertyChanging("desc_rota");
                _desc_rota = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "desc_rota");
                this.ReportPropertyChanged("desc_rota");
                this.Ondesc_rotaChanged();
            }
        }
        private string _desc_rota;
        partial void Ondesc_rotaChanging(string value);
        partial void Ondesc_rotaChanged();

        #endregion

        #region Navigation Properties
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corridasyvovio_motorista_taxi", "syvovio_motorista_taxi")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public syvovio_motorista_taxi syvovio_motorista_taxi
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_motorista_taxi", "syvovio_motorista_taxi").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_motorista_taxi", "syvovio_motorista_taxi").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<syvovio_motorista_taxi> syvovio_motorista_taxiReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_motorista_taxi", "syvovio_motorista_taxi");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_motorista_taxi", "syvovio_motorista_taxi", value);
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corridasyvovio_rota", "syvovio_rota")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public syvovio_rota syvovio_rota
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corridasyvovio_rota", "syvovio_rota").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corridasyvovio_rota", "syvovio_rota").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<syvovio_rota> syvovio_rotaReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corridasyvovio_rota", "syvovio_rota");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corridasyvovio_rota", "syvovio_rota", value);
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_veiculo_taxi")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public syvovio_veiculo_taxi syvovio_veiculo_taxi
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_veiculo_taxi").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_veiculo_taxi").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<syvovio_veiculo_taxi> syvovio_veiculo_taxiReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_veiculo_taxi");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_veiculo_taxi", value);
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "sistema_usuariosyvovio_ticket_corrida", "sistema_usuario")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public sistema_usuario sistema_usuario
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_ticket_corrida", "sistema_usuario").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_ticket_corrida", "sistema_usuario").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<sistema_usuario> sistema_usuarioReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_ticket_corrida", "sistema_usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_ticket_corrida", "sistema_usuario", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
