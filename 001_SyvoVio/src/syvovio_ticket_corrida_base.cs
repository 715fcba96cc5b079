using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SyvoVio
{
    /// <summary>
    /// No Metadoc comments for this item were available in Entity Designer.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_ticket_corrida_base")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class syvovio_ticket_corrida_base : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new syvovio_ticket_corrida_base object.
        /// </summary>
        /// <param name="codi_ticket_corrida">Initial value of the codi_ticket_corrida property.</param>
        /// <param name="qtde_passageiro">Initial value of the qtde_passageiro property.</param>
        /// <param name="tipo_bandeira">Initial value of the tipo_bandeira property.</param>
        /// <param name="valo_tabela">Initial value of the valo_tabela property.</param>
        /// <param name="valo_desconto">Initial value of the valo_desconto property.</param>
        /// <param name="valo_liquido">Initial value of the valo_liquido property.</param>
        /// <param name="stat_cancelado">Initial value of the stat_cancelado property.</param>
        public static syvovio_ticket_corrida_base Createsyvovio_ticket_corrida_base(global::System.Int32 codi_ticket_corrida, global::System.Int16 qtde_passageiro, global::System.Int16 tipo_bandeira, global::System.Decimal valo_tabela, global::System.Decimal valo_desconto, global::System.Decimal valo_liquido, global::System.Boolean stat_cancelado)
        {
            // Only the non-nullable columns are factory parameters. codi_empresa, codi_usuario,
            // the date and time, driver, vehicle, route and desc_rota all start as null and must
            // be set afterwards if they are needed.
            syvovio_ticket_corrida_base syvovio_ticket_corrida_base = new syvovio_ticket_corrida_base();
            // The instance is not attached to any context yet, so these setter calls only mark
            // values and do not hit the database.
            syvovio_ticket_corrida_base.codi_ticket_corrida = codi_ticket_corrida;
            syvovio_ticket_corrida_base.qtde_passageiro = qtde_passageiro;
            syvovio_ticket_corrida_base.tipo_bandeira = tipo_bandeira;
            syvovio_ticket_corrida_base.valo_tabela = valo_tabela;
            syvovio_ticket_corrida_base.valo_desconto = valo_desconto;
            // Nothing here computes valo_liquido from valo_tabela and valo_desconto. Callers must
            // pass a net value that is already consistent with the other two.
            syvovio_ticket_corrida_base.valo_liquido = valo_liquido;
            // stat_cancelado is a plain flag. Cancelling a ticket does not remove the row or clear
            // the fare values.
            syvovio_ticket_corrida_base.stat_cancelado = stat_cancelado;
            return syvovio_ticket_corrida_base;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_ticket_corrida
        {
            get
            {
                return _codi_ticket_corrida;
            }
            set
            {
                // Only the key setter compares before reporting. The other setters report a change
                // even when the new value equals the old one.
                if (_codi_ticket_corrida != value)
                {
                    ReportPropertyChanging("codi_ticket_corrida");
                    // The equality guard matters because Entity Framework treats the key as fixed
                    // once the entity is attached. Re-assigning the same value then reports no
                    // change, while a different value goes through the change-tracking calls.
                    _codi_ticket_corrida = StructuralObject.SetValidValue(value, "codi_ticket_corrida");
                    ReportPropertyChanged("codi_ticket_corrida");
                }
            }
        }
        private int _codi_ticket_corrida;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                // Every setter brackets the assignment with ReportPropertyChanging and
                // ReportPropertyChanged, in that order, so the state manager sees the old value
                // before it changes. Swapping or dropping either call would leave the edit
                // untracked and it would not be saved.
                ReportPropertyChanging("codi_empresa");
                // For a nullable value type, SetValidValue passes null straight through. Null
                // means "no company" and is stored as a database null.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
            }
        }
        private Nullable<global::System.Int16> _codi_usuario;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_ticket
        {
            get
            {
                return _data_ticket;
            }
            set
            {
                // Only the date part is meant to be held here. The time of day is kept separately
                // in hora_ticket, so either one can be null on its own.
                ReportPropertyChanging("data_ticket");
                _data_ticket = StructuralObject.SetValidValue(value, "data_ticket");
                ReportPropertyChanged("data_ticket");
            }
        }
        private Nullable<global::System.DateTime> _data_ticket;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_ticket
        {
            get
            {
                return _hora_ticket;
            }
            set
            {
                // A TimeSpan holding a time of day. Values of 24 hours or more, or negative ones,
                // are not rejected at this point.
                ReportPropertyChanging("hora_ticket");
                _hora_ticket = StructuralObject.SetValidValue(value, "hora_ticket");
                ReportPropertyChanged("hora_ticket");
            }
        }
        private Nullable<global::System.TimeSpan> _hora_ticket;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_motorista_taxi
        {
            get
            {
                return _codi_motorista_taxi;
            }
            set
            {
                // This scalar and the syvovio_motorista_taxi navigation property can describe the
                // same link. Setting one does not update the other in this class.
                ReportPropertyChanging("codi_motorista_taxi");
                _codi_motorista_taxi = StructuralObject.SetValidValue(value, "codi_motorista_taxi");
                ReportPropertyChanged("codi_motorista_taxi");
            }
        }
        private Nullable<global::System.Int16> _codi_motorista_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_veiculo_taxi
        {
            get
            {
                return _codi_veiculo_taxi;
            }
            set
            {
                // The vehicle code is Int16, the same type as the key of syvovio_veiculo_taxi.
                // Widening one side alone would break the match between them.
                ReportPropertyChanging("codi_veiculo_taxi");
                _codi_veiculo_taxi = StructuralObject.SetValidValue(value, "codi_veiculo_taxi");
                ReportPropertyChanged("codi_veiculo_taxi");
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_rota
        {
            get
            {
                return _codi_rota;
            }
            set
            {
                ReportPropertyChanging("codi_rota");
                _codi_rota = StructuralObject.SetValidValue(value, "codi_rota");
                ReportPropertyChanged("codi_rota");
            }
        }
        private Nullable<global::System.Int16> _codi_rota;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_rota
        {
            get
            {
                return _desc_rota;
            }
            set
            {
                ReportPropertyChanging("desc_rota");
                // The true argument marks the column as nullable, so null is accepted. If it were
                // false, SetValidValue would throw on null.
                _desc_rota = StructuralObject.SetValidValue(value, true, "desc_rota");
                ReportPropertyChanged("desc_rota");
            }
        }
        private global::System.String _desc_rota;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 qtde_passageiro
        {
            get
            {
                return _qtde_passageiro;
            }
            set
            {
                ReportPropertyChanging("qtde_passageiro");
                // The column is non-nullable, so a ticket always has a passenger count, which
                // defaults to zero. Negative counts are not rejected here.
                _qtde_passageiro = StructuralObject.SetValidValue(value, "qtde_passageiro");
                ReportPropertyChanged("qtde_passageiro");
            }
        }
        private global::System.Int16 _qtde_passageiro;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 tipo_bandeira
        {
            get
            {
                return _tipo_bandeira;
            }
            set
            {
                ReportPropertyChanging("tipo_bandeira");
                // tipo_bandeira is stored as a raw Int16 code with no range check. Its meaning
                // lives outside this class.
                _tipo_bandeira = StructuralObject.SetValidValue(value, "tipo_bandeira");
                ReportPropertyChanged("tipo_bandeira");
            }
        }
        private global::System.Int16 _tipo_bandeira;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_tabela
        {
            get
            {
                return _valo_tabela;
            }
            set
            {
                ReportPropertyChanging("valo_tabela");
                // Decimal keeps the list price exact. Scale and precision are enforced only by the
                // store column, not at this point.
                _valo_tabela = StructuralObject.SetValidValue(value, "valo_tabela");
                ReportPropertyChanged("valo_tabela");
            }
        }
        private global::System.Decimal _valo_tabela;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_desconto
        {
            get
            {
                return _valo_desconto;
            }
            set
            {
                ReportPropertyChanging("valo_desconto");
                // The discount is stored as an amount. Nothing here keeps it from exceeding
                // valo_tabela.
                _valo_desconto = StructuralObject.SetValidValue(value, "valo_desconto");
                ReportPropertyChanged("valo_desconto");
            }
        }
        private global::System.Decimal _valo_desconto;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_liquido
        {
            get
            {
                return _valo_liquido;
            }
            set
            {
                ReportPropertyChanging("valo_liquido");
                _valo_liquido = StructuralObject.SetValidValue(value, "valo_liquido");
                ReportPropertyChanged("valo_liquido");
            }
        }
        private global::System.Decimal _valo_liquido;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            set
            {
                ReportPropertyChanging("stat_cancelado");
                _stat_cancelado = StructuralObject.SetValidValue(value, "stat_cancelado");
                ReportPropertyChanged("stat_cancelado");
            }
        }
        private global::System.Boolean _stat_cancelado;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corrida_basesyvovio_motorista_taxi", "syvovio_motorista_taxi")]
        public syvovio_motorista_taxi syvovio_motorista_taxi
        {
            get
            {
                // Reading .Value returns null when the related driver has not been loaded or is
                // not set. Lazy loading depends on the context options.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_motorista_taxi", "syvovio_motorista_taxi").Value;
            }
            // Assigning null through this setter detaches the driver from the ticket. Assigning an
            // entity from another context can throw.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_motorista_taxi", "syvovio_motorista_taxi").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<syvovio_motorista_taxi> syvovio_motorista_taxiReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_motorista_taxi", "syvovio_motorista_taxi");
            }
            set
            {
                // A null value is ignored. This lets the serializer leave the reference alone,
                // while InitializeRelatedReference is used to attach a deserialized reference
                // object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_motorista_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_motorista_taxi", "syvovio_motorista_taxi", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corrida_basesyvovio_rota", "syvovio_rota")]
        public syvovio_rota syvovio_rota
        {
            get
            {
                // The association name and role strings must match the model exactly. A mismatch
                // fails only at runtime.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_rota", "syvovio_rota").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_rota", "syvovio_rota").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<syvovio_rota> syvovio_rotaReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_rota", "syvovio_rota");
            }
            set
            {
                // As with the driver reference, a null value is ignored and the existing route
                // reference is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_rota", "syvovio_rota", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corrida_basesyvovio_veiculo_taxi", "syvovio_veiculo_taxi")]
        public syvovio_veiculo_taxi syvovio_veiculo_taxi
        {
            get
            {
                // This association ends in a ticket-base role. The vehicle class links through a
                // separately named association to syvovio_ticket_corrida instead.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_veiculo_taxi", "syvovio_veiculo_taxi").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_veiculo_taxi", "syvovio_veiculo_taxi").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<syvovio_veiculo_taxi> syvovio_veiculo_taxiReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_veiculo_taxi", "syvovio_veiculo_taxi");
            }
            set
            {
                // A null value is ignored and the existing vehicle reference is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_ticket_corrida_basesyvovio_veiculo_taxi", "syvovio_veiculo_taxi", value);
                }
            }
        }

        #endregion

    }
}
