/*
 * Maps the syvovio_vigencia_bandeira2 entity onto an Entity Framework EntityObject. It has an int
 * key, a required bool stat_cancelado, seven nullable values and a reference to the related
 * sistema_usuario. The data_/hora_ inicio and termino values are held as separate DateTime and
 * TimeSpan pairs, and no setter checks how they relate. Each setter runs the partial Changing
 * hook, ReportPropertyChanging, SetValidValue, ReportPropertyChanged and the partial Changed hook,
 * in that order. stat_cancelado is the kind of bool that ConversorSituacaoCancelado and
 * ConversorCorCancelado expect.
 */
namespace SyvoVio
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_vigencia_bandeira2")]
    public partial class syvovio_vigencia_bandeira2 : EntityObject
    {
        /// <summary>
        /// Key backing field. Being an int, it allows a wider range than the short keys of
        /// sistema_usuario and sistema_municipio.
        /// </summary>
        private int _codi_vigencia_bandeira2;
        private System.Nullable<short> _codi_empresa;
        private string _nome_motivo;
        private System.Nullable<System.DateTime> _data_inicio;
        private System.Nullable<System.TimeSpan> _hora_inicio;
        private System.Nullable<System.DateTime> _data_termino;
        private System.Nullable<System.TimeSpan> _hora_termino;
        private System.Nullable<short> _codi_usuario;
        /// <summary>
        /// This is the only non-key field that is not nullable; it defaults to false.
        /// </summary>
        private bool _stat_cancelado;
    
        /// <summary>
        /// Create a new syvovio_vigencia_bandeira2 object.
        /// </summary>
        /// <param name="codi_vigencia_bandeira2">Initial value of the codi_vigencia_bandeira2 property.</param>
        /// <param name="stat_cancelado">Initial value of the stat_cancelado property.</param>
        public static syvovio_vigencia_bandeira2 Createsyvovio_vigencia_bandeira2(int codi_vigencia_bandeira2, bool stat_cancelado)
        {
            // Sets only the two non-nullable members; the seven nullable values stay null.
            syvovio_vigencia_bandeira2 syvovio_vigencia_bandeira2 = new syvovio_vigencia_bandeira2();
            syvovio_vigencia_bandeira2.codi_vigencia_bandeira2 = codi_vigencia_bandeira2;
            // For example, Createsyvovio_vigencia_bandeira2(0, false) reports no key change,
            // because of the guard, but still reports a change to stat_cancelado, whose setter has
            // no guard.
            syvovio_vigencia_bandeira2.stat_cancelado = stat_cancelado;
            return syvovio_vigencia_bandeira2;
        }
        /// <summary>
        /// There are no comments for Property codi_vigencia_bandeira2 in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_vigencia_bandeira2
        {
            get
            {
                return _codi_vigencia_bandeira2;
            }
            set
            {
                // Writing the current key again raises no notifications.
                if (_codi_vigencia_bandeira2 != value)
                {
                    this.Oncodi_vigencia_bandeira2Changing(value);
                    this.ReportPropertyChanging("codi_vigencia_bandeira2");
                    // SetValidValue on an int returns it unchanged.
                    _codi_vigencia_bandeira2 = StructuralObject.SetValidValue(value, "codi_vigencia_bandeira2");
                    this.ReportPropertyChanged("codi_vigencia_bandeira2");
                    this.Oncodi_vigencia_bandeira2Changed();
                }
            }
        }
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property codi_empresa in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_empresa
        {
            get
            {
                return _codi_empresa;
            }
            set
            {
                this.Oncodi_empresaChanging(value);
                this.ReportPropertyChanging("codi_empresa");
                // A plain nullable short with no navigation property attached in this class.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                this.ReportPropertyChanged("codi_empresa");
                this.Oncodi_empresaChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property nome_motivo in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_motivo
        {
            get
            {
                return _nome_motivo;
            }
            set
            {
                this.Onnome_motivoChanging(value);
                this.ReportPropertyChanging("nome_motivo");
                // The true argument allows null; the text is stored as given.
                _nome_motivo = StructuralObject.SetValidValue(value, true, "nome_motivo");
                this.ReportPropertyChanged("nome_motivo");
                this.Onnome_motivoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property data_inicio in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_inicio
        {
            get
            {
                return _data_inicio;
            }
            set
            {
                this.Ondata_inicioChanging(value);
                this.ReportPropertyChanging("data_inicio");
                // The date and hora_inicio are set separately; nothing here combines them or
                // checks one against the other.
                _data_inicio = StructuralObject.SetValidValue(value, "data_inicio");
                this.ReportPropertyChanged("data_inicio");
                this.Ondata_inicioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property hora_inicio in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.TimeSpan> hora_inicio
        {
            get
            {
                return _hora_inicio;
            }
            set
            {
                this.Onhora_inicioChanging(value);
                this.ReportPropertyChanging("hora_inicio");
                // The TimeSpan is stored without a range check, so values of a day or more, or
                // negative ones, are kept as they are.
                _hora_inicio = StructuralObject.SetValidValue(value, "hora_inicio");
                this.ReportPropertyChanged("hora_inicio");
                this.Onhora_inicioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property data_termino in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> data_termino
        {
            get
            {
                return _data_termino;
            }
            set
            {
                this.Ondata_terminoChanging(value);
                this.ReportPropertyChanging("data_termino");
                // No check keeps data_termino on or after data_inicio.
                _data_termino = StructuralObject.SetValidValue(value, "data_termino");
                this.ReportPropertyChanged("data_termino");
                this.Ondata_terminoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property hora_termino in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<System.TimeSpan> hora_termino
        {
            get
            {
                return _hora_termino;
            }
            set
            {
                this.Onhora_terminoChanging(value);
                this.ReportPropertyChanging("hora_termino");
                // Same unchecked TimeSpan handling as hora_inicio.
                _hora_termino = StructuralObject.SetValidValue(value, "hora_termino");
                this.ReportPropertyChanged("hora_termino");
                this.Onhora_terminoChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property codi_usuario in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public System.Nullable<short> codi_usuario
        {
            get
            {
                return _codi_usuario;
            }
            set
            {
                this.Oncodi_usuarioChanging(value);
                this.ReportPropertyChanging("codi_usuario");
                // This scalar and the sistema_usuario reference below are separate members; this
                // class does not copy either one into the other.
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                this.ReportPropertyChanged("codi_usuario");
                this.Oncodi_usuarioChanged();
            }
        }
        
        /// <summary>
        /// There are no comments for Property stat_cancelado in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_cancelado
        {
            get
            {
                return _stat_cancelado;
            }
            set
            {
                this.Onstat_canceladoChanging(value);
                this.ReportPropertyChanging("stat_cancelado");
                // IsNullable=false matches the plain bool type, so this value can never be null.
                _stat_cancelado = StructuralObject.SetValidValue(value, "stat_cancelado");
                this.ReportPropertyChanged("stat_cancelado");
                this.Onstat_canceladoChanged();
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for sistema_usuario in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "sistema_usuariosyvovio_vigencia_bandeira2", "sistema_usuario")]
        public sistema_usuario sistema_usuario
        {
            get
            {
                // Value is null when no related sistema_usuario is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_vigencia_bandeira2", "sistema_usuario").Value;
            }
            // Assigning through Value relinks the entity; assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_vigencia_bandeira2", "sistema_usuario").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for sistema_usuario in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<sistema_usuario> sistema_usuarioReference
        {
            get
            {
                // Exposes the EntityReference itself so callers can load the related user or check
                // whether it is loaded. BrowsableAttribute(false) keeps it out of property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_vigencia_bandeira2", "sistema_usuario");
            }
            set
            {
                // A null assignment is ignored, so the existing reference object stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_vigencia_bandeira2", "sistema_usuario", value);
                }
            }
        }

        #endregion
    
        #region Partial Methods
    
        /// <summary>
        /// These hooks have no effect unless another part of this partial class implements them.
        /// Each Changing hook receives the new value before it is stored.
        /// </summary>
        partial void Oncodi_vigencia_bandeira2Changing(int value);
        partial void Oncodi_vigencia_bandeira2Changed();
        partial void Oncodi_empresaChanging(System.Nullable<short> value);
        partial void Oncodi_empresaChanged();
        partial void Onnome_motivoChanging(string value);
        partial void Onnome_motivoChanged();
        partial void Ondata_inicioChanging(System.Nullable<System.DateTime> value);
        partial void Ondata_inicioChanged();
        partial void Onhora_inicioChanging(Nullable<System.TimeSpan> value);
        partial void Onhora_inicioChanged();
        partial void Ondata_terminoChanging(System.Nullable<System.DateTime> value);
        partial void Ondata_terminoChanged();
        partial void Onhora_terminoChanging(Nullable<System.TimeSpan> value);
        partial void Onhora_terminoChanged();
        partial void Oncodi_usuarioChanging(System.Nullable<short> value);
        partial void Oncodi_usuarioChanged();
        partial void Onstat_canceladoChanging(bool value);
        partial void Onstat_canceladoChanged();
        #endregion
    }
}
