/*
 * Defines three change-tracked entity classes for an Entity Framework object context: an
 * adjustment record with percentage and cancellation fields, a backup record holding two decimal
 * values, and a route with the same two decimals plus naming and municipality fields. Every scalar
 * setter brackets its assignment with ReportPropertyChanging and ReportPropertyChanged, so the
 * context sees each edit as it happens. Navigation properties resolve related objects through the
 * RelationshipManager by association name. Each backup points to one adjustment and one route, an
 * adjustment exposes its backups as a collection, and a route points to one municipality. Each
 * static factory builds a detached instance with only the non-nullable properties filled.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SyvoVio
{
    #region Entities

    #region syvovio_reajuste_tabela

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_reajuste_tabela")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class syvovio_reajuste_tabela : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new syvovio_reajuste_tabela object.
        /// </summary>
        /// <param name="codi_reajuste_tabela">Initial value of the codi_reajuste_tabela property.</param>
        /// <param name="perc_acrescimo">Initial value of the perc_acrescimo property.</param>
        /// <param name="perc_reducao">Initial value of the perc_reducao property.</param>
        /// <param name="stat_cancelado">Initial value of the stat_cancelado property.</param>
        public static syvovio_reajuste_tabela Createsyvovio_reajuste_tabela(global::System.Int32 codi_reajuste_tabela, global::System.Decimal perc_acrescimo, global::System.Decimal perc_reducao, global::System.Boolean stat_cancelado)
        {
            // The object is built with the parameterless constructor and then filled through the
            // public setters, not the backing fields. Each required value therefore passes through
            // SetValidValue and change reporting exactly as a later edit would. Every nullable
            // property (codi_empresa, codi_usuario, nome_motivo, data_reajuste, hora_reajuste) is
            // left null.
            syvovio_reajuste_tabela syvovio_reajuste_tabela = new syvovio_reajuste_tabela();
            // The key setter skips equal values. A call such as Createsyvovio_reajuste_tabela(0,
            // 5m, 0m, false) leaves the key at its default of 0 without reporting any change,
            // while a call with 12 reports the change from 0 to 12.
            syvovio_reajuste_tabela.codi_reajuste_tabela = codi_reajuste_tabela;
            syvovio_reajuste_tabela.perc_acrescimo = perc_acrescimo;
            syvovio_reajuste_tabela.perc_reducao = perc_reducao;
            syvovio_reajuste_tabela.stat_cancelado = stat_cancelado;
            // The instance is returned detached. It is not attached to or added to any context
            // here, so the caller must add it before a save will insert it.
            return syvovio_reajuste_tabela;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_reajuste_tabela
        {
            // The getter returns the backing field directly, with no lazy loading or context
            // lookup.
            get
            {
                return _codi_reajuste_tabela;
            }
            // This property is marked as the entity key (EntityKeyProperty=true). Its setter is
            // the only one in this class wrapped in an equality test, and it has no partial hooks.
            set
            {
                // The equality test makes assigning the current value a no-op. Code that rewrites
                // the same key onto a tracked object then passes without raising the change
                // notifications that a key edit would trigger.
                if (_codi_reajuste_tabela != value)
                {
                    // ReportPropertyChanging must come before the field write so the tracker can
                    // record the value held before the change. Reversing the order would leave
                    // only the new value to compare against.
                    ReportPropertyChanging("codi_reajuste_tabela");
                    // For a non-nullable Int32, SetValidValue hands the value back unchanged, so
                    // any int, including zero and negatives, is stored.
                    _codi_reajuste_tabela = StructuralObject.SetValidValue(value, "codi_reajuste_tabela");
                    // ReportPropertyChanged closes the pair opened by ReportPropertyChanging. Each
                    // Changing call needs its matching Changed with the same property name.
                    ReportPropertyChanged("codi_reajuste_tabela");
                }
            }
        }
        /// <summary>
        /// The backing field defaults to 0 until the factory or a setter assigns it.
        /// </summary>
        private global::System.Int32 _codi_reajuste_tabela;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            // The setter has no equality test. Assigning the same value, or null over null, still
            // raises both change notifications.
            set
            {
                // This setter has no partial Changing or Changed hooks, so a partial class cannot
                // run code around this assignment.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            // Like codi_empresa, this nullable Int16 reports a change on every assignment and
            // offers no partial hooks.
            set
            {
                // A null value is accepted because the property is Nullable<Int16>. The model
                // attribute also marks it IsNullable=true.
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
            }
        }
        private Nullable<global::System.Int16> _codi_usuario;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_motivo
        {
            get
            {
                return _nome_motivo;
            }
            // The order of steps is: the partial Changing hook, then change reporting, the write,
            // the Changed notification, and finally the partial Changed hook.
            set
            {
                // If Onome_motivoChanging has no implementing part, the compiler removes this
                // call. If an implementation throws, the assignment is abandoned before the
                // tracker is told anything.
                Onome_motivoChanging(value);
                ReportPropertyChanging("nome_motivo");
                // The true argument lets SetValidValue accept null for this string. An empty
                // string is stored as given.
                _nome_motivo = StructuralObject.SetValidValue(value, true, "nome_motivo");
                ReportPropertyChanged("nome_motivo");
                Onome_motivoChanged();
            }
        }
        private global::System.String _nome_motivo;
        partial void Onome_motivoChanging(global::System.String value);
        partial void Onome_motivoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_reajuste
        {
            get
            {
                return _data_reajuste;
            }
            // The date and the time of the adjustment are kept in two separate nullable
            // properties. Either one can be null while the other holds a value.
            set
            {
                // The partial hook receives the incoming value before the field changes, so an
                // implementation can still read the old value through the getter.
                Ondata_reajusteChanging(value);
                ReportPropertyChanging("data_reajuste");
                _data_reajuste = StructuralObject.SetValidValue(value, "data_reajuste");
                ReportPropertyChanged("data_reajuste");
                Ondata_reajusteChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_reajuste;
        partial void Ondata_reajusteChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_reajusteChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_reajuste
        {
            get
            {
                return _hora_reajuste;
            }
            // hora_reajuste is a TimeSpan and carries no date part. Any calendar information has
            // to come from data_reajuste.
            set
            {
                Onhora_reajusteChanging(value);
                ReportPropertyChanging("hora_reajuste");
                _hora_reajuste = StructuralObject.SetValidValue(value, "hora_reajuste");
                ReportPropertyChanged("hora_reajuste");
                Onhora_reajusteChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_reajuste;
        partial void Onhora_reajusteChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_reajusteChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_acrescimo
        {
            get
            {
                return _perc_acrescimo;
            }
            // perc_acrescimo is required (IsNullable=false) and is a required parameter of the
            // factory. On an instance created without the factory it holds 0 until set.
            set
            {
                // The hook runs even when the new value equals the old one, because this setter
                // has no equality test.
                Onperc_acrescimoChanging(value);
                ReportPropertyChanging("perc_acrescimo");
                _perc_acrescimo = StructuralObject.SetValidValue(value, "perc_acrescimo");
                ReportPropertyChanged("perc_acrescimo");
                Onperc_acrescimoChanged();
            }
        }
        private global::System.Decimal _perc_acrescimo;
        partial void Onperc_acrescimoChanging(global::System.Decimal value);
        partial void Onperc_acrescimoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal perc_reducao
        {
            get
            {
                return _perc_reducao;
            }
            // perc_reducao follows the same pattern as perc_acrescimo. Both are stored
            // independently, and nothing here checks their sign or range or stops both from being
            // non-zero at once.
            set
            {
                Onperc_reducaoChanging(value);
                ReportPropertyChanging("perc_reducao");
                _perc_reducao = StructuralObject.SetValidValue(value, "perc_reducao");
                ReportPropertyChanged("perc_reducao");
                Onperc_reducaoChanged();
            }
        }
        private global::System.Decimal _perc_reducao;
        partial void Onperc_reducaoChanging(global::System.Decimal value);
        partial void Onperc_reducaoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            // stat_cancelado is a non-nullable bool and defaults to false. Any cancellation
            // meaning attached to it is applied outside this setter.
            set
            {
                Onstat_canceladoChanging(value);
                ReportPropertyChanging("stat_cancelado");
                _stat_cancelado = StructuralObject.SetValidValue(value, "stat_cancelado");
                ReportPropertyChanged("stat_cancelado");
                Onstat_canceladoChanged();
            }
        }
        private global::System.Boolean _stat_cancelado;
        partial void Onstat_canceladoChanging(global::System.Boolean value);
        partial void Onstat_canceladoChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela_backup")]
        public global::System.Data.Objects.DataClasses.EntityCollection<syvovio_reajuste_tabela_backup> syvovio_reajuste_tabela_backup
        {
            get
            {
                // The collection is resolved through the RelationshipManager under the association
                // name
                // "SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup".
                // This string must match the association in the model and the attribute above, or
                // the lookup fails at runtime.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<syvovio_reajuste_tabela_backup>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela_backup");
            }
            // The collection setter exists so serializers can supply a collection while building
            // the object.
            set
            {
                // A null assignment is ignored silently, and the current related collection stays
                // as it was. A non-null collection is handed to InitializeRelatedCollection under
                // the same association and role names that the getter uses.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<syvovio_reajuste_tabela_backup>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela_backup", value);
                }
            }
        }

        #endregion

    }

    #endregion

    #region syvovio_reajuste_tabela_backup

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_reajuste_tabela_backup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class syvovio_reajuste_tabela_backup : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new syvovio_reajuste_tabela_backup object.
        /// </summary>
        /// <param name="codi_reajuste_tabela_backup">Initial value of the codi_reajuste_tabela_backup property.</param>
        /// <param name="valo_bandeira_1">Initial value of the valo_bandeira_1 property.</param>
        /// <param name="valo_bandeira_2">Initial value of the valo_bandeira_2 property.</param>
        public static syvovio_reajuste_tabela_backup Createsyvovio_reajuste_tabela_backup(global::System.Int32 codi_reajuste_tabela_backup, global::System.Decimal valo_bandeira_1, global::System.Decimal valo_bandeira_2)
        {
            // The backup factory fills only the key and the two required decimals.
            // codi_reajuste_tabela and codi_rota stay null, and neither navigation reference is
            // set.
            syvovio_reajuste_tabela_backup syvovio_reajuste_tabela_backup = new syvovio_reajuste_tabela_backup();
            // As with the adjustment factory, a key of 0 equals the default, so the guarded key
            // setter reports nothing.
            syvovio_reajuste_tabela_backup.codi_reajuste_tabela_backup = codi_reajuste_tabela_backup;
            syvovio_reajuste_tabela_backup.valo_bandeira_1 = valo_bandeira_1;
            syvovio_reajuste_tabela_backup.valo_bandeira_2 = valo_bandeira_2;
            // The new backup is returned detached and has no relationships yet.
            return syvovio_reajuste_tabela_backup;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_reajuste_tabela_backup
        {
            get
            {
                return _codi_reajuste_tabela_backup;
            }
            set
            {
                // The same key guard applies here as on syvovio_reajuste_tabela. Reassigning the
                // key of a tracked backup to a different value raises an error.
                if (_codi_reajuste_tabela_backup != value)
                {
                    ReportPropertyChanging("codi_reajuste_tabela_backup");
                    _codi_reajuste_tabela_backup = StructuralObject.SetValidValue(value, "codi_reajuste_tabela_backup");
                    ReportPropertyChanged("codi_reajuste_tabela_backup");
                }
            }
        }
        private global::System.Int32 _codi_reajuste_tabela_backup;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> codi_reajuste_tabela
        {
            // The getter returns only the stored scalar. It does not read the
            // syvovio_reajuste_tabela navigation property.
            get
            {
                return _codi_reajuste_tabela;
            }
            // Assigning this nullable Int32 changes only the scalar field. It does not touch the
            // syvovio_reajuste_tabela navigation property, so in this class the two are set
            // independently.
            set
            {
                // The setter has no equality test and no partial hooks, so every assignment is
                // reported as a change.
                ReportPropertyChanging("codi_reajuste_tabela");
                _codi_reajuste_tabela = StructuralObject.SetValidValue(value, "codi_reajuste_tabela");
                ReportPropertyChanged("codi_reajuste_tabela");
            }
        }
        private Nullable<global::System.Int32> _codi_reajuste_tabela;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_rota
        {
            // The getter returns the stored nullable value, which is null when the route code has
            // not been set.
            get
            {
                return _codi_rota;
            }
            set
            {
                // codi_rota is a nullable Int16 here, while on syvovio_rota it is the
                // non-nullable Int16 key. The types must stay aligned for the two to refer to the
                // same route.
                Oncodi_rotaChanging(value);
                ReportPropertyChanging("codi_rota");
                _codi_rota = StructuralObject.SetValidValue(value, "codi_rota");
                ReportPropertyChanged("codi_rota");
                Oncodi_rotaChanged();
            }
        }
        /// <summary>
        /// The backing field starts as null.
        /// </summary>
        private Nullable<global::System.Int16> _codi_rota;
        partial void Oncodi_rotaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_rotaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_bandeira_1
        {
            // The getter returns the stored decimal. It is 0 when no value has been assigned.
            get
            {
                return _valo_bandeira_1;
            }
            set
            {
                // valo_bandeira_1 and valo_bandeira_2 on the backup mirror the same-named required
                // decimals on syvovio_rota. Any change to their type or precision should be made
                // on both entities.
                Onvalo_bandeira_1Changing(value);
                ReportPropertyChanging("valo_bandeira_1");
                _valo_bandeira_1 = StructuralObject.SetValidValue(value, "valo_bandeira_1");
                ReportPropertyChanged("valo_bandeira_1");
                Onvalo_bandeira_1Changed();
            }
        }
        private global::System.Decimal _valo_bandeira_1;
        partial void Onvalo_bandeira_1Changing(global::System.Decimal value);
        partial void Onvalo_bandeira_1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_bandeira_2
        {
            // The getter returns the stored decimal, which is 0 until a value is assigned.
            get
            {
                return _valo_bandeira_2;
            }
            // valo_bandeira_2 has the same shape as valo_bandeira_1. It is a required decimal
            // whose setter runs hooks and change reporting on every assignment.
            set
            {
                Onvalo_bandeira_2Changing(value);
                ReportPropertyChanging("valo_bandeira_2");
                _valo_bandeira_2 = StructuralObject.SetValidValue(value, "valo_bandeira_2");
                ReportPropertyChanged("valo_bandeira_2");
                Onvalo_bandeira_2Changed();
            }
        }
        private global::System.Decimal _valo_bandeira_2;
        partial void Onvalo_bandeira_2Changing(global::System.Decimal value);
        partial void Onvalo_bandeira_2Changed();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela")]
        public syvovio_reajuste_tabela syvovio_reajuste_tabela
        {
            // This getter resolves the reference for the "syvovio_reajuste_tabela" role of the
            // adjustment–backup association.
            get
            {
                // Value is null when no adjustment is related or when the related one has not been
                // loaded into the context.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_reajuste_tabela>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela").Value;
            }
            // Assigning through Value changes the relationship itself. Assigning null removes the
            // link from this backup to its adjustment.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_reajuste_tabela>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<syvovio_reajuste_tabela> syvovio_reajuste_tabelaReference
        {
            // This property exposes the EntityReference wrapper itself, not the related object.
            // That lets callers load the related object or inspect it explicitly. Browsable(false)
            // hides it from designer property grids.
            get
            {
                // The getter returns the same reference object whose Value the
                // syvovio_reajuste_tabela property reads and writes.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_reajuste_tabela>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela");
            }
            // The setter is meant for serializers that rebuild a reference while creating the
            // object.
            set
            {
                // A null assignment is ignored silently. A non-null reference is installed through
                // InitializeRelatedReference instead of replacing Value.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_reajuste_tabela>("SyvoVioModelo.syvovio_reajuste_tabelasyvovio_reajuste_tabela_backup", "syvovio_reajuste_tabela", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_rotasyvovio_reajuste_tabela_backup", "syvovio_rota")]
        public syvovio_rota syvovio_rota
        {
            get
            {
                // The route reference uses a second association,
                // "SyvoVioModelo.syvovio_rotasyvovio_reajuste_tabela_backup". A backup can
                // therefore hold one adjustment and one route independently of each other.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_rotasyvovio_reajuste_tabela_backup", "syvovio_rota").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_rotasyvovio_reajuste_tabela_backup", "syvovio_rota").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<syvovio_rota> syvovio_rotaReference
        {
            // This is the route counterpart of syvovio_reajuste_tabelaReference. It exposes the
            // EntityReference for the route association.
            get
            {
                // Both syvovio_rota and this property use the same association and role strings.
                // If those strings are changed in one place, they must be changed in the other.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_rotasyvovio_reajuste_tabela_backup", "syvovio_rota");
            }
            // The setter serves serializers rebuilding the object. Ordinary code changes the route
            // through syvovio_rota instead.
            set
            {
                // A null reference is ignored silently. Any other value is installed through
                // InitializeRelatedReference under the route association.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<syvovio_rota>("SyvoVioModelo.syvovio_rotasyvovio_reajuste_tabela_backup", "syvovio_rota", value);
                }
            }
        }

        #endregion

    }

    #endregion

    #region syvovio_rota

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_rota")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class syvovio_rota : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new syvovio_rota object.
        /// </summary>
        /// <param name="codi_rota">Initial value of the codi_rota property.</param>
        /// <param name="valo_bandeira_1">Initial value of the valo_bandeira_1 property.</param>
        /// <param name="valo_bandeira_2">Initial value of the valo_bandeira_2 property.</param>
        /// <param name="soli_destino">Initial value of the soli_destino property.</param>
        public static syvovio_rota Createsyvovio_rota(global::System.Int16 codi_rota, global::System.Decimal valo_bandeira_1, global::System.Decimal valo_bandeira_2, global::System.Boolean soli_destino)
        {
            // The route factory takes an Int16 key, unlike the Int32 keys of the other two
            // entities. It also sets soli_destino and the two required decimals, and leaves every
            // nullable property null.
            syvovio_rota syvovio_rota = new syvovio_rota();
            // Passing 0 as codi_rota matches the field's default, so the guarded key setter
            // reports no change.
            syvovio_rota.codi_rota = codi_rota;
            syvovio_rota.valo_bandeira_1 = valo_bandeira_1;
            syvovio_rota.valo_bandeira_2 = valo_bandeira_2;
            syvovio_rota.soli_destino = soli_destino;
            // The route is returned detached, with no municipality related to it.
            return syvovio_rota;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_rota
        {
            // The getter returns the Int16 key from its backing field.
            get
            {
                return _codi_rota;
            }
            // The key setter follows the same guarded pattern as the other entity keys in this
            // document.
            set
            {
                // Writing the current key value back to a tracked route does nothing because of
                // this equality test. Only a genuinely different value reaches
                // ReportPropertyChanging.
                if (_codi_rota != value)
                {
                    ReportPropertyChanging("codi_rota");
                    _codi_rota = StructuralObject.SetValidValue(value, "codi_rota");
                    ReportPropertyChanged("codi_rota");
                }
            }
        }
        private global::System.Int16 _codi_rota;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            // The getter returns the nullable company code, which is null until assigned.
            get
            {
                return _codi_empresa;
            }
            set
            {
                // codi_empresa on the route reports a change on every assignment and has no
                // partial hooks, like the field of the same name on syvovio_reajuste_tabela.
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_bandeira_1
        {
            // The getter returns the stored decimal, 0 until assigned.
            get
            {
                return _valo_bandeira_1;
            }
            // Same-named properties on the backup and on the route are separate fields. Setting
            // one never updates the other, so any copying between them happens outside these
            // setters.
            set
            {
                Onvalo_bandeira_1Changing(value);
                ReportPropertyChanging("valo_bandeira_1");
                _valo_bandeira_1 = StructuralObject.SetValidValue(value, "valo_bandeira_1");
                ReportPropertyChanged("valo_bandeira_1");
                Onvalo_bandeira_1Changed();
            }
        }
        private global::System.Decimal _valo_bandeira_1;
        partial void Onvalo_bandeira_1Changing(global::System.Decimal value);
        partial void Onvalo_bandeira_1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio
        {
            // The getter returns only the stored scalar. It does not read the sistema_municipio
            // navigation property.
            get
            {
                return _codi_municipio;
            }
            // Setting codi_municipio changes only the scalar. It does not assign the
            // sistema_municipio navigation property, which is managed separately through the
            // relationship below.
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
                Oncodi_municipioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_municipio;
        partial void Oncodi_municipioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_municipioChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_rota
        {
            // The getter returns the stored string, which may be null.
            get
            {
                return _nome_rota;
            }
            // This string setter runs hooks and reports a change even when the new text equals the
            // old.
            set
            {
                Onnome_rotaChanging(value);
                ReportPropertyChanging("nome_rota");
                // The true argument allows nome_rota to be null. The value is stored as given,
                // with no trimming or length check.
                _nome_rota = StructuralObject.SetValidValue(value, true, "nome_rota");
                ReportPropertyChanged("nome_rota");
                Onnome_rotaChanged();
            }
        }
        private global::System.String _nome_rota;
        partial void Onnome_rotaChanging(global::System.String value);
        partial void Onnome_rotaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal valo_bandeira_2
        {
            // The getter returns the stored decimal, which is 0 until assigned.
            get
            {
                return _valo_bandeira_2;
            }
            // valo_bandeira_2 on the route mirrors valo_bandeira_1. It is required and has hooks
            // and change reporting on every assignment.
            set
            {
                Onvalo_bandeira_2Changing(value);
                ReportPropertyChanging("valo_bandeira_2");
                _valo_bandeira_2 = StructuralObject.SetValidValue(value, "valo_bandeira_2");
                ReportPropertyChanged("valo_bandeira_2");
                Onvalo_bandeira_2Changed();
            }
        }
        private global::System.Decimal _valo_bandeira_2;
        partial void Onvalo_bandeira_2Changing(global::System.Decimal value);
        partial void Onvalo_bandeira_2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> nume_rota
        {
            // nume_rota is a nullable Int16 that is separate from the codi_rota key. Nothing here
            // ties the two together or makes nume_rota unique.
            get
            {
                return _nume_rota;
            }
            // A null assignment is accepted and still raises both change notifications.
            set
            {
                Onnume_rotaChanging(value);
                ReportPropertyChanging("nume_rota");
                _nume_rota = StructuralObject.SetValidValue(value, "nume_rota");
                ReportPropertyChanged("nume_rota");
                Onnume_rotaChanged();
            }
        }
        private Nullable<global::System.Int16> _nume_rota;
        partial void Onnume_rotaChanging(Nullable<global::System.Int16> value);
        partial void Onnume_rotaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean soli_destino
        {
            // The getter returns the stored flag, which is false until set.
            get
            {
                return _soli_destino;
            }
            // soli_destino is a required bool supplied through the factory. Its setter reports a
            // change on every assignment.
            set
            {
                Onsoli_destinoChanging(value);
                ReportPropertyChanging("soli_destino");
                _soli_destino = StructuralObject.SetValidValue(value, "soli_destino");
                ReportPropertyChanged("soli_destino");
                Onsoli_destinoChanged();
            }
        }
        private global::System.Boolean _soli_destino;
        partial void Onsoli_destinoChanging(global::System.Boolean value);
        partial void Onsoli_destinoChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_rotasistema_municipio", "sistema_municipio")]
        public sistema_municipio sistema_municipio
        {
            // This getter resolves the municipality through the
            // "SyvoVioModelo.syvovio_rotasistema_municipio" association, under the
            // "sistema_municipio" role.
            get
            {
                // Value is null when the route has no municipality or when the related
                // municipality has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("SyvoVioModelo.syvovio_rotasistema_municipio", "sistema_municipio").Value;
            }
            // Assigning a municipality, or null, changes the relationship tracked by the context.
            // It does not change the codi_municipio scalar.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("SyvoVioModelo.syvovio_rotasistema_municipio", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<sistema_municipio> sistema_municipioReference
        {
            // The getter returns the EntityReference wrapper, which callers can use for explicit
            // loading or to inspect the relationship.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_municipio>("SyvoVioModelo.syvovio_rotasistema_municipio", "sistema_municipio");
            }
            // The setter is meant for serializers rebuilding the route.
            set
            {
                // A null assignment leaves the current reference untouched. A non-null one is
                // installed with InitializeRelatedReference under the municipality association.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_municipio>("SyvoVioModelo.syvovio_rotasistema_municipio", "sistema_municipio", value);
                }
            }
        }

        #endregion

    }

    #endregion

    #endregion

}
