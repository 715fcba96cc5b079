/*
 * Maps the sistema_municipio entity of the SyvoVioModelo model onto an Entity Framework
 * EntityObject with a short key, three nullable strings and a collection of related syvovio_rota
 * entities. Each property setter runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged, then a partial
 * Changed hook. Because of that order, change tracking records the old value before the new one is
 * stored. The related routes are reached only through the RelationshipManager, keyed by
 * association name and role.
 */
namespace SyvoVio
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="sistema_municipio")]
    public partial class sistema_municipio : EntityObject
    {
        /// <summary>
        /// Backing field of the entity key. It is written only through the codi_municipio setter.
        /// </summary>
        private short _codi_municipio;
    
        /// <summary>
        /// Create a new sistema_municipio object.
        /// </summary>
        /// <param name="codi_municipio">Initial value of the codi_municipio property.</param>
        public static sistema_municipio Createsistema_municipio(short codi_municipio)
        {
            // Only the key is required; the three strings stay null. Passing 0 reports no change,
            // because a new object already holds 0 and the setter's guard skips equal values.
            sistema_municipio sistema_municipio = new sistema_municipio();
            sistema_municipio.codi_municipio = codi_municipio;
            return sistema_municipio;
        }
        /// <summary>
        /// There are no comments for Property codi_municipio in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_municipio
        {
            get
            {
                return _codi_municipio;
            }
            set
            {
                // Assigning the same key again does nothing, so no change notification is raised
                // for it.
                if (_codi_municipio != value)
                {
                    this.Oncodi_municipioChanging(value);
                    this.ReportPropertyChanging("codi_municipio");
                    // For a non-nullable short, SetValidValue hands the value back as is.
                    _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                    this.ReportPropertyChanged("codi_municipio");
                    this.Oncodi_municipioChanged();
                }
            }
        }
        private string _codi_ibge;
        /// <summary>
        /// There are no comments for Property codi_ibge in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string codi_ibge
        {
            get
            {
                return _codi_ibge;
            }
            set
            {
                this.Oncodi_ibgeChanging(value);
                this.ReportPropertyChanging("codi_ibge");
                // The true argument lets null through, so assigning null clears the value. Unlike
                // the key, this setter reports a change even when the new value equals the old
                // one.
                _codi_ibge = StructuralObject.SetValidValue(value, true, "codi_ibge");
                this.ReportPropertyChanged("codi_ibge");
                this.Oncodi_ibgeChanged();
            }
        }
        
        private string _nome_municipio;
        /// <summary>
        /// There are no comments for Property nome_municipio in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_municipio
        {
            get
            {
                return _nome_municipio;
            }
            set
            {
                this.Onnome_municipioChanging(value);
                this.ReportPropertyChanging("nome_municipio");
                // Same nullable-string handling as codi_ibge; the content is not checked.
                _nome_municipio = StructuralObject.SetValidValue(value, true, "nome_municipio");
                this.ReportPropertyChanged("nome_municipio");
                this.Onnome_municipioChanged();
            }
        }
        
        private string _esta_municipio;
        /// <summary>
        /// There are no comments for Property esta_municipio in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string esta_municipio
        {
            get
            {
                return _esta_municipio;
            }
            set
            {
                this.Onesta_municipioChanging(value);
                this.ReportPropertyChanging("esta_municipio");
                // Same nullable-string handling as codi_ibge; the content is not checked.
                _esta_municipio = StructuralObject.SetValidValue(value, true, "esta_municipio");
                this.ReportPropertyChanged("esta_municipio");
                this.Onesta_municipioChanged();
            }
        }

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for syvovio_rota in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_rotasistema_municipio", "syvovio_rota")]
        public EntityCollection<syvovio_rota> syvovio_rota
        {
            get
            {
                // The collection comes from the relationship manager under the association
                // "SyvoVioModelo.syvovio_rotasistema_municipio" and the role "syvovio_rota".
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<syvovio_rota>("SyvoVioModelo.syvovio_rotasistema_municipio", "syvovio_rota");
            }
            set
            {
                // A null assignment is ignored, so the getter keeps returning the manager's
                // collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<syvovio_rota>("SyvoVioModelo.syvovio_rotasistema_municipio", "syvovio_rota", value);
                }
            }
        }

        #endregion
    
        #region Partial Methods
    
        /// <summary>
        /// These hooks do nothing unless another part of this partial class implements them. Each
        /// Changing hook receives the new value before it is stored.
        /// </summary>
        partial void Oncodi_municipioChanging(short value);
        partial void Oncodi_municipioChanged();
        partial void Oncodi_ibgeChanging(string value);
        partial void Oncodi_ibgeChanged();
        partial void Onnome_municipioChanging(string value);
        partial void Onnome_municipioChanged();
        partial void Onesta_municipioChanging(string value);
        partial void Onesta_municipioChanged();
        #endregion
    }
}
