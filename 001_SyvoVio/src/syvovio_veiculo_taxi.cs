/*
 * Maps one syvovio_veiculo_taxi row of the SyvoVioModelo model onto an Entity Framework
 * EntityObject, so an ObjectContext can track, save and serialize it. Each scalar setter wraps its
 * store in ReportPropertyChanging and ReportPropertyChanged, which lets the state manager record
 * the old value and mark the property modified. The factory fills only the two non-nullable
 * columns, the Int16 key and nume_veiculo_taxi, so every nullable column starts out null. The
 * class keeps no fields for relationships. The two navigation collections are looked up in the
 * RelationshipManager by association and role name, so those strings must match the model exactly.
 */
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
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_veiculo_taxi")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class syvovio_veiculo_taxi : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new syvovio_veiculo_taxi object.
        /// </summary>
        /// <param name="codi_veiculo_taxi">Initial value of the codi_veiculo_taxi property.</param>
        /// <param name="nume_veiculo_taxi">Initial value of the nume_veiculo_taxi property.</param>
        public static syvovio_veiculo_taxi Createsyvovio_veiculo_taxi(global::System.Int16 codi_veiculo_taxi, global::System.Int16 nume_veiculo_taxi)
        {
            // Builds the object with the parameterless constructor and then assigns through the
            // property setters. Both assignments therefore raise the same change events as any
            // later edit.
            syvovio_veiculo_taxi syvovio_veiculo_taxi = new syvovio_veiculo_taxi();
            // The key field starts at 0, so a codi_veiculo_taxi of 0 makes the key setter skip its
            // body. The field stays 0 and no event is raised.
            syvovio_veiculo_taxi.codi_veiculo_taxi = codi_veiculo_taxi;
            // This setter has no equality check. Even a value of 0, equal to the field's default,
            // raises both change events.
            syvovio_veiculo_taxi.nume_veiculo_taxi = nume_veiculo_taxi;
            // The returned object is not added to any context here. Nullable columns such as
            // plac_veiculo or data_baixa are still null at this point.
            return syvovio_veiculo_taxi;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_veiculo_taxi
        {
            get
            {
                return _codi_veiculo_taxi;
            }
            set
            {
                // Only the key setter compares before reporting. Assigning the current key again,
                // for example 5 over 5, sends no change events at all.
                if (_codi_veiculo_taxi != value)
                {
                    // Changing must be reported before the field is written, so the tracker can
                    // still read the original value. Changed is reported after the write to mark
                    // the property modified.
                    ReportPropertyChanging("codi_veiculo_taxi");
                    // For a non-nullable Int16, SetValidValue has nothing to reject and returns
                    // the value as given.
                    _codi_veiculo_taxi = StructuralObject.SetValidValue(value, "codi_veiculo_taxi");
                    ReportPropertyChanged("codi_veiculo_taxi");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. It holds 0 until the factory or a caller assigns a key.
        /// </summary>
        private global::System.Int16 _codi_veiculo_taxi;
    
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
                // Unlike the key setter, this one reports both events even when the value is
                // unchanged, so assigning null over null still raises them.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        /// <summary>
        /// A nullable Int16 backing field, so null here means no value, which is distinct from 0.
        /// </summary>
        private Nullable<global::System.Int16> _codi_empresa;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String desc_veiculo_taxi
        {
            get
            {
                return _desc_veiculo_taxi;
            }
            set
            {
                ReportPropertyChanging("desc_veiculo_taxi");
                // The true argument tells SetValidValue that the column accepts null. With false,
                // assigning null would throw instead of storing it.
                _desc_veiculo_taxi = StructuralObject.SetValidValue(value, true, "desc_veiculo_taxi");
                ReportPropertyChanged("desc_veiculo_taxi");
            }
        }
        private global::System.String _desc_veiculo_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String afab_veiculo_taxi
        {
            get
            {
                return _afab_veiculo_taxi;
            }
            set
            {
                ReportPropertyChanging("afab_veiculo_taxi");
                // Strings are stored exactly as given. This setter does no trimming, length check
                // or format check.
                _afab_veiculo_taxi = StructuralObject.SetValidValue(value, true, "afab_veiculo_taxi");
                ReportPropertyChanged("afab_veiculo_taxi");
            }
        }
        private global::System.String _afab_veiculo_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mode_veiculo_taxi
        {
            get
            {
                return _mode_veiculo_taxi;
            }
            set
            {
                ReportPropertyChanging("mode_veiculo_taxi");
                _mode_veiculo_taxi = StructuralObject.SetValidValue(value, true, "mode_veiculo_taxi");
                ReportPropertyChanged("mode_veiculo_taxi");
            }
        }
        private global::System.String _mode_veiculo_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String tipo_combustivel
        {
            get
            {
                return _tipo_combustivel;
            }
            set
            {
                ReportPropertyChanging("tipo_combustivel");
                _tipo_combustivel = StructuralObject.SetValidValue(value, true, "tipo_combustivel");
                ReportPropertyChanged("tipo_combustivel");
            }
        }
        private global::System.String _tipo_combustivel;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_chassi
        {
            get
            {
                return _nume_chassi;
            }
            set
            {
                ReportPropertyChanging("nume_chassi");
                // Like the other string columns, the null flag passed here is true, so a null
                // assignment is accepted and stored.
                _nume_chassi = StructuralObject.SetValidValue(value, true, "nume_chassi");
                ReportPropertyChanged("nume_chassi");
            }
        }
        private global::System.String _nume_chassi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_renavam
        {
            get
            {
                return _nume_renavam;
            }
            set
            {
                ReportPropertyChanging("nume_renavam");
                _nume_renavam = StructuralObject.SetValidValue(value, true, "nume_renavam");
                ReportPropertyChanged("nume_renavam");
            }
        }
        private global::System.String _nume_renavam;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_veiculo_taxi
        {
            get
            {
                return _obse_veiculo_taxi;
            }
            set
            {
                ReportPropertyChanging("obse_veiculo_taxi");
                _obse_veiculo_taxi = StructuralObject.SetValidValue(value, true, "obse_veiculo_taxi");
                ReportPropertyChanged("obse_veiculo_taxi");
            }
        }
        private global::System.String _obse_veiculo_taxi;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String plac_veiculo
        {
            get
            {
                return _plac_veiculo;
            }
            set
            {
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
            }
        }
        private global::System.String _plac_veiculo;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> hora_km_atual
        {
            get
            {
                return _hora_km_atual;
            }
            set
            {
                ReportPropertyChanging("hora_km_atual");
                // A nullable Decimal, so null and 0 are different states. The value is stored
                // without any rounding in this setter.
                _hora_km_atual = StructuralObject.SetValidValue(value, "hora_km_atual");
                ReportPropertyChanged("hora_km_atual");
            }
        }
        private Nullable<global::System.Decimal> _hora_km_atual;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> valo_aquisicao
        {
            get
            {
                return _valo_aquisicao;
            }
            set
            {
                ReportPropertyChanging("valo_aquisicao");
                // No range check is made here, so a negative or zero amount is stored as given.
                _valo_aquisicao = StructuralObject.SetValidValue(value, "valo_aquisicao");
                ReportPropertyChanged("valo_aquisicao");
            }
        }
        private Nullable<global::System.Decimal> _valo_aquisicao;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> vida_util_meses
        {
            get
            {
                return _vida_util_meses;
            }
            set
            {
                ReportPropertyChanging("vida_util_meses");
                // Int16 caps this count at 32767. A larger value cannot be assigned unless both
                // this type and the model's column type are widened.
                _vida_util_meses = StructuralObject.SetValidValue(value, "vida_util_meses");
                ReportPropertyChanged("vida_util_meses");
            }
        }
        private Nullable<global::System.Int16> _vida_util_meses;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_baixa
        {
            get
            {
                return _data_baixa;
            }
            set
            {
                ReportPropertyChanging("data_baixa");
                // Null is stored as is, so a row with no date in this column keeps a null here.
                _data_baixa = StructuralObject.SetValidValue(value, "data_baixa");
                ReportPropertyChanged("data_baixa");
            }
        }
        private Nullable<global::System.DateTime> _data_baixa;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nume_alvara
        {
            get
            {
                return _nume_alvara;
            }
            set
            {
                ReportPropertyChanging("nume_alvara");
                _nume_alvara = StructuralObject.SetValidValue(value, true, "nume_alvara");
                ReportPropertyChanged("nume_alvara");
            }
        }
        private global::System.String _nume_alvara;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio
        {
            get
            {
                return _data_inicio;
            }
            set
            {
                ReportPropertyChanging("data_inicio");
                // No check relates data_inicio to data_baixa. Either date can be set without the
                // other, and in either order.
                _data_inicio = StructuralObject.SetValidValue(value, "data_inicio");
                ReportPropertyChanged("data_inicio");
            }
        }
        private Nullable<global::System.DateTime> _data_inicio;
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_veiculo_taxi
        {
            get
            {
                return _nume_veiculo_taxi;
            }
            set
            {
                // This column is non-nullable, so it cannot be cleared. A new object that never
                // had it assigned holds 0.
                ReportPropertyChanging("nume_veiculo_taxi");
                _nume_veiculo_taxi = StructuralObject.SetValidValue(value, "nume_veiculo_taxi");
                ReportPropertyChanged("nume_veiculo_taxi");
            }
        }
        /// <summary>
        /// Stays 0 until assigned. The factory is the usual place where it gets a real value.
        /// </summary>
        private global::System.Int16 _nume_veiculo_taxi;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_ticket_corrida")]
        public EntityCollection<syvovio_ticket_corrida> syvovio_ticket_corrida
        {
            get
            {
                // Returns the collection that the RelationshipManager keeps for this association
                // and role. Adding a syvovio_ticket_corrida to it links that object to this one
                // through the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<syvovio_ticket_corrida>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_ticket_corrida");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null collection is passed to InitializeRelatedCollection, which is how a
                // serializer sets this DataMember back.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<syvovio_ticket_corrida>("SyvoVioModelo.syvovio_ticket_corridasyvovio_veiculo_taxi", "syvovio_ticket_corrida", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadoc comments for this item were available in Entity Designer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_veiculo_taxisyvovio_plantao", "syvovio_plantao")]
        public EntityCollection<syvovio_plantao> syvovio_plantao
        {
            get
            {
                // This association name begins with syvovio_veiculo_taxi, while the ticket
                // association above begins with syvovio_ticket_corrida. Each string must match the
                // model's name exactly, and a mismatch shows up only at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<syvovio_plantao>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_plantao");
            }
            set
            {
                // As with the ticket collection, null is skipped, so this setter cannot clear the
                // relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<syvovio_plantao>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_plantao", value);
                }
            }
        }

        #endregion

    }
}
