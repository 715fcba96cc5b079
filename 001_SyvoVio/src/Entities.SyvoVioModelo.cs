/*
 * Defines two Entity Framework entity classes for the SyvoVioModelo conceptual model,
 * syvovio_motorista_taxi and syvovio_plantao, each keyed by one integer property. Every scalar
 * property keeps its value in a private backing field and sends writes through the same fixed
 * sequence: a partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook. That sequence lets the ObjectContext change
 * tracker and any PropertyChanged listeners see each write. Navigation properties have no field
 * and read and write through the instance's RelationshipManager. The static Create methods fill
 * only the non-nullable scalars, and the partial hooks let other parts of these partial classes
 * react to changes.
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
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_motorista_taxi")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class syvovio_motorista_taxi : EntityObject
    {
        /// <summary>
        /// Create a new syvovio_motorista_taxi object.
        /// </summary>
        /// <param name="codi_motorista_taxi">Initial value of codi_motorista_taxi.</param>
        /// <param name="nume_motorista_taxi">Initial value of nume_motorista_taxi.</param>
        public static syvovio_motorista_taxi Createsyvovio_motorista_taxi(short codi_motorista_taxi, short nume_motorista_taxi)
        {
            // The new instance is Detached; no context tracks it until it is added or attached, so
            // the setter calls below only raise notifications and do not mark anything as
            // modified.
            syvovio_motorista_taxi syvovio_motorista_taxi = new syvovio_motorista_taxi();
            // Goes through the key setter's equality guard. The backing field starts at 0, so
            // Createsyvovio_motorista_taxi(0, 12) skips the key setter entirely and raises no
            // change events for it, while a call with codi_motorista_taxi 5 raises both.
            syvovio_motorista_taxi.codi_motorista_taxi = codi_motorista_taxi;
            // This setter has no equality guard, so it always raises its notifications, even when
            // the value is 0.
            syvovio_motorista_taxi.nume_motorista_taxi = nume_motorista_taxi;
            // Only the key and nume_motorista_taxi are filled; every nullable property stays null
            // and sistema_municipio stays unset until the caller assigns them.
            return syvovio_motorista_taxi;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 codi_motorista_taxi
        {
            // Returns the backing field directly; reading never touches the change tracker.
            get
            {
                return _codi_motorista_taxi;
            }
            set
            {
                // Only the key setter has this guard: assigning the current value is a no-op with
                // no hooks and no notifications. A different value goes through the full sequence,
                // and for an entity already tracked by a context, the change tracker rejects a
                // changed key.
                if (_codi_motorista_taxi != value)
                {
                    // Runs before the field changes, so a hook implementation can still read the
                    // old value through the property and compare it with the argument.
                    Oncodi_motorista_taxiChanging(value);
                    // Must come before the assignment. The tracker uses this call to capture the
                    // property's state, and ReportPropertyChanged below expects a matching
                    // Changing call for the same property name.
                    ReportPropertyChanging("codi_motorista_taxi");
                    // For a non-nullable Int16 this returns the value unchanged; the property name
                    // only labels any validation error.
                    _codi_motorista_taxi = StructuralObject.SetValidValue(value, "codi_motorista_taxi");
                    // Completes the Changing/Changed pair after the field holds the new value, so
                    // PropertyChanged listeners and the tracker see the updated value.
                    ReportPropertyChanged("codi_motorista_taxi");
                    // The last step of the write; a hook here sees the new value and all
                    // notifications already raised.
                    Oncodi_motorista_taxiChanged();
                }
            }
        }
        /// <summary>
        /// Starts at 0 for a fresh instance; the key setter compares against this field.
        /// </summary>
        private global::System.Int16 _codi_motorista_taxi;
        /// <summary>
        /// Partial hook declaration; if no other part of the class gives it a body, every call to
        /// it does nothing and its argument is not evaluated.
        /// </summary>
        partial void Oncodi_motorista_taxiChanging(global::System.Int16 value);
        partial void Oncodi_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                // Null means no value was ever set or null was stored; callers must check HasValue
                // before reading Value.
                return _codi_empresa;
            }
            set
            {
                // Non-key setters have no equality check, so writing the same value again still
                // runs both hooks and both notifications.
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                // The nullable overload accepts null and stores it as is.
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        /// <summary>
        /// Defaults to null; the Create method does not set it.
        /// </summary>
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String nome_motorista_taxi
        {
            get
            {
                // Returns whatever was stored, including null or an empty string; there is no
                // trimming here.
                return _nome_motorista_taxi;
            }
            set
            {
                Onome_motorista_taxiChanging(value);
                ReportPropertyChanging("nome_motorista_taxi");
                // The true argument marks the property as nullable, so null passes validation and
                // is stored. No length or content check is made on this path.
                _nome_motorista_taxi = StructuralObject.SetValidValue(value, true, "nome_motorista_taxi");
                ReportPropertyChanged("nome_motorista_taxi");
                Onome_motorista_taxiChanged();
            }
        }
        private global::System.String _nome_motorista_taxi;
        partial void Onome_motorista_taxiChanging(global::System.String value);
        partial void Onome_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_logradouro
        {
            get
            {
                // Like the other ende_ string properties, this one is independent: writing one
                // never changes another.
                return _ende_logradouro;
            }
            set
            {
                Onende_logradouroChanging(value);
                ReportPropertyChanging("ende_logradouro");
                // Accepts null because of the true argument; no format is enforced.
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
                Onende_logradouroChanged();
            }
        }
        private global::System.String _ende_logradouro;
        partial void Onende_logradouroChanging(global::System.String value);
        partial void Onende_logradouroChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_nume
        {
            get
            {
                return _ende_nume;
            }
            set
            {
                Onende_numeChanging(value);
                ReportPropertyChanging("ende_nume");
                // Stored as text, so any characters given, including letters, are kept as written.
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
                Onende_numeChanged();
            }
        }
        private global::System.String _ende_nume;
        partial void Onende_numeChanging(global::System.String value);
        partial void Onende_numeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_bairro
        {
            get
            {
                return _ende_bairro;
            }
            set
            {
                Onende_bairroChanging(value);
                ReportPropertyChanging("ende_bairro");
                // Same write sequence as the other nullable strings; null clears the value.
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
                Onende_bairroChanged();
            }
        }
        private global::System.String _ende_bairro;
        partial void Onende_bairroChanging(global::System.String value);
        partial void Onende_bairroChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_municipio
        {
            get
            {
                // This scalar and the sistema_municipio navigation property are separate members;
                // this getter and setter never consult the RelationshipManager.
                return _codi_municipio;
            }
            set
            {
                Oncodi_municipioChanging(value);
                ReportPropertyChanging("codi_municipio");
                // Stores the raw Int16 or null; nothing here checks that a matching
                // sistema_municipio exists.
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
        public global::System.String ende_cep
        {
            get
            {
                return _ende_cep;
            }
            set
            {
                Onende_cepChanging(value);
                ReportPropertyChanging("ende_cep");
                // Kept as a string, so leading zeros and separators survive exactly as assigned;
                // no format is checked.
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
                Onende_cepChanged();
            }
        }
        private global::System.String _ende_cep;
        partial void Onende_cepChanging(global::System.String value);
        partial void Onende_cepChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_primario
        {
            get
            {
                return _fone_primario;
            }
            set
            {
                Onfone_primarioChanging(value);
                ReportPropertyChanging("fone_primario");
                // No phone format is enforced; fone_primario, fone_secundario and fone_celular are
                // independent strings, and any of them may be null.
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
                Onfone_primarioChanged();
            }
        }
        private global::System.String _fone_primario;
        partial void Onfone_primarioChanging(global::System.String value);
        partial void Onfone_primarioChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_secundario
        {
            get
            {
                return _fone_secundario;
            }
            set
            {
                Onfone_secundarioChanging(value);
                ReportPropertyChanging("fone_secundario");
                // Writing null here leaves fone_primario and fone_celular untouched.
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
                Onfone_secundarioChanged();
            }
        }
        private global::System.String _fone_secundario;
        partial void Onfone_secundarioChanging(global::System.String value);
        partial void Onfone_secundarioChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fone_celular
        {
            get
            {
                return _fone_celular;
            }
            set
            {
                Onfone_celularChanging(value);
                ReportPropertyChanging("fone_celular");
                // Same nullable string path; the setter accepts any content.
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
                Onfone_celularChanged();
            }
        }
        private global::System.String _fone_celular;
        partial void Onfone_celularChanging(global::System.String value);
        partial void Onfone_celularChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mail_motorista_taxi
        {
            get
            {
                return _mail_motorista_taxi;
            }
            set
            {
                Onmail_motorista_taxiChanging(value);
                ReportPropertyChanging("mail_motorista_taxi");
                // The setter does no address syntax check; any string or null is accepted.
                _mail_motorista_taxi = StructuralObject.SetValidValue(value, true, "mail_motorista_taxi");
                ReportPropertyChanged("mail_motorista_taxi");
                Onmail_motorista_taxiChanged();
            }
        }
        private global::System.String _mail_motorista_taxi;
        partial void Onmail_motorista_taxiChanging(global::System.String value);
        partial void Onmail_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_cadastro
        {
            get
            {
                // Not set by the Create method, so it is null unless a caller or a query assigns
                // it.
                return _data_cadastro;
            }
            set
            {
                Ondata_cadastroChanging(value);
                ReportPropertyChanging("data_cadastro");
                // Any DateTime, including DateTime.MinValue, passes through the validation step
                // unchanged.
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
                Ondata_cadastroChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_cadastro;
        partial void Ondata_cadastroChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_cadastroChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> esta_inativo
        {
            get
            {
                // Three states: null, true or false. Callers that test for an inactive record must
                // decide how null is treated.
                return _esta_inativo;
            }
            set
            {
                Onesta_inativoChanging(value);
                ReportPropertyChanging("esta_inativo");
                // Changing this flag does not set or clear data_inativo; the two are updated
                // separately.
                _esta_inativo = StructuralObject.SetValidValue(value, "esta_inativo");
                ReportPropertyChanged("esta_inativo");
                Onesta_inativoChanged();
            }
        }
        private Nullable<global::System.Boolean> _esta_inativo;
        partial void Onesta_inativoChanging(Nullable<global::System.Boolean> value);
        partial void Onesta_inativoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inativo
        {
            get
            {
                return _data_inativo;
            }
            set
            {
                Ondata_inativoChanging(value);
                ReportPropertyChanging("data_inativo");
                // Independent of esta_inativo: a date may be stored while the flag is false or
                // null, and the reverse.
                _data_inativo = StructuralObject.SetValidValue(value, "data_inativo");
                ReportPropertyChanged("data_inativo");
                Ondata_inativoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_inativo;
        partial void Ondata_inativoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_inativoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String obse_motorista_taxi
        {
            get
            {
                return _obse_motorista_taxi;
            }
            set
            {
                Onobse_motorista_taxiChanging(value);
                ReportPropertyChanging("obse_motorista_taxi");
                // Free text; null and empty are both accepted and are kept as distinct values.
                _obse_motorista_taxi = StructuralObject.SetValidValue(value, true, "obse_motorista_taxi");
                ReportPropertyChanged("obse_motorista_taxi");
                Onobse_motorista_taxiChanged();
            }
        }
        private global::System.String _obse_motorista_taxi;
        partial void Onobse_motorista_taxiChanging(global::System.String value);
        partial void Onobse_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ncnh_motorista_taxi
        {
            get
            {
                return _ncnh_motorista_taxi;
            }
            set
            {
                Onncnh_motorista_taxiChanging(value);
                ReportPropertyChanging("ncnh_motorista_taxi");
                // Stored as a string with no length or digit check in the setter.
                _ncnh_motorista_taxi = StructuralObject.SetValidValue(value, true, "ncnh_motorista_taxi");
                ReportPropertyChanged("ncnh_motorista_taxi");
                Onncnh_motorista_taxiChanged();
            }
        }
        private global::System.String _ncnh_motorista_taxi;
        partial void Onncnh_motorista_taxiChanging(global::System.String value);
        partial void Onncnh_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String path_imagem
        {
            get
            {
                return _path_imagem;
            }
            set
            {
                Onpath_imagemChanging(value);
                ReportPropertyChanging("path_imagem");
                // Only the string is stored; the setter does not check that anything exists at
                // this path.
                _path_imagem = StructuralObject.SetValidValue(value, true, "path_imagem");
                ReportPropertyChanged("path_imagem");
                Onpath_imagemChanged();
            }
        }
        private global::System.String _path_imagem;
        partial void Onpath_imagemChanging(global::System.String value);
        partial void Onpath_imagemChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ende_complemento
        {
            get
            {
                return _ende_complemento;
            }
            set
            {
                Onende_complementoChanging(value);
                ReportPropertyChanging("ende_complemento");
                // Same nullable string write sequence; the value is independent of ende_logradouro
                // and ende_nume.
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
                Onende_complementoChanged();
            }
        }
        private global::System.String _ende_complemento;
        partial void Onende_complementoChanging(global::System.String value);
        partial void Onende_complementoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 nume_motorista_taxi
        {
            get
            {
                // Non-nullable, so a fresh instance reads 0 until it is set.
                return _nume_motorista_taxi;
            }
            set
            {
                // Unlike codi_motorista_taxi, this non-key Int16 has no equality guard, so every
                // assignment notifies.
                Onnume_motorista_taxiChanging(value);
                ReportPropertyChanging("nume_motorista_taxi");
                // Values are limited to the Int16 range -32768 to 32767; a caller that narrows a
                // wider value with an unchecked cast wraps it, for example (short)40000 gives
                // -25536, before it reaches this line.
                _nume_motorista_taxi = StructuralObject.SetValidValue(value, "nume_motorista_taxi");
                ReportPropertyChanged("nume_motorista_taxi");
                Onnume_motorista_taxiChanged();
            }
        }
        private global::System.Int16 _nume_motorista_taxi;
        partial void Onnume_motorista_taxiChanging(global::System.Int16 value);
        partial void Onnume_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_vencimento_cnh
        {
            get
            {
                return _data_vencimento_cnh;
            }
            set
            {
                Ondata_vencimento_cnhChanging(value);
                ReportPropertyChanging("data_vencimento_cnh");
                // The date is stored as given; nothing here compares it with data_cadastro or with
                // the current date.
                _data_vencimento_cnh = StructuralObject.SetValidValue(value, "data_vencimento_cnh");
                ReportPropertyChanged("data_vencimento_cnh");
                Ondata_vencimento_cnhChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_vencimento_cnh;
        partial void Ondata_vencimento_cnhChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_vencimento_cnhChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "sistema_municipiosyvovio_motorista_taxi", "sistema_municipio")]
        public SyvoVio.sistema_municipio sistema_municipio
        {
            get
            {
                // Reads the related sistema_municipio through the named association and role. The
                // result is null when no related entity is attached or loaded in the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_municipio>("SyvoVioModelo.sistema_municipiosyvovio_motorista_taxi", "sistema_municipio").Value;
            }
            // Assigning Value creates or replaces the relationship in the RelationshipManager, and
            // assigning null removes it. This does not write codi_municipio.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_municipio>("SyvoVioModelo.sistema_municipiosyvovio_motorista_taxi", "sistema_municipio").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SyvoVio.sistema_municipio> sistema_municipioReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can check IsLoaded or call Load
                // to fetch the related sistema_municipio explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_municipio>("SyvoVioModelo.sistema_municipiosyvovio_motorista_taxi", "sistema_municipio");
            }
            // This setter exists so serializers can restore the reference; ordinary code uses the
            // getter.
            set
            {
                // A null assignment is ignored and keeps the existing reference. A non-null value
                // is installed through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SyvoVio.sistema_municipio>("SyvoVioModelo.sistema_municipiosyvovio_motorista_taxi", "sistema_municipio", value);
                }
            }
        }
    }
    
    [EdmEntityTypeAttribute(NamespaceName="SyvoVioModelo", Name="syvovio_plantao")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class syvovio_plantao : EntityObject
    {
        /// <summary>
        /// Create a new syvovio_plantao object.
        /// </summary>
        /// <param name="codi_plantao">Initial value of codi_plantao.</param>
        /// <param name="stat_cancelado">Initial value of stat_cancelado.</param>
        public static syvovio_plantao Createsyvovio_plantao(global::System.Int32 codi_plantao, global::System.Boolean stat_cancelado)
        {
            // Like the other factory, it returns a Detached entity with only the non-nullable
            // members set.
            syvovio_plantao syvovio_plantao = new syvovio_plantao();
            // Goes through the key guard: codi_plantao 0 equals the default field value, so that
            // call skips the setter's notifications.
            syvovio_plantao.codi_plantao = codi_plantao;
            // No guard on this setter, so it notifies even for false, the field's default.
            syvovio_plantao.stat_cancelado = stat_cancelado;
            // Every nullable scalar and all three navigation references are still unset.
            return syvovio_plantao;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 codi_plantao
        {
            get
            {
                // Int32 key, unlike the Int16 key of syvovio_motorista_taxi; the backing field
                // defaults to 0.
                return _codi_plantao;
            }
            set
            {
                // Same-value writes are skipped; for an entity a context already tracks, the
                // change tracker refuses a changed key.
                if (_codi_plantao != value)
                {
                    Oncodi_plantaoChanging(value);
                    ReportPropertyChanging("codi_plantao");
                    // The Int32 overload returns the value unchanged.
                    _codi_plantao = StructuralObject.SetValidValue(value, "codi_plantao");
                    ReportPropertyChanged("codi_plantao");
                    Oncodi_plantaoChanged();
                }
            }
        }
        private global::System.Int32 _codi_plantao;
        partial void Oncodi_plantaoChanging(global::System.Int32 value);
        partial void Oncodi_plantaoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_empresa
        {
            get
            {
                // Nullable Int16 with no link to any navigation property in this class.
                return _codi_empresa;
            }
            set
            {
                Oncodi_empresaChanging(value);
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
                Oncodi_empresaChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_empresa;
        partial void Oncodi_empresaChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_empresaChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_motorista_taxi
        {
            get
            {
                // Has the same Int16 type as the key of syvovio_motorista_taxi but is a separate
                // member from the syvovio_motorista_taxi navigation property; this setter does not
                // touch the RelationshipManager.
                return _codi_motorista_taxi;
            }
            set
            {
                Oncodi_motorista_taxiChanging(value);
                ReportPropertyChanging("codi_motorista_taxi");
                // Null is accepted, so a syvovio_plantao row can be stored without this value.
                _codi_motorista_taxi = StructuralObject.SetValidValue(value, "codi_motorista_taxi");
                ReportPropertyChanged("codi_motorista_taxi");
                Oncodi_motorista_taxiChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_motorista_taxi;
        partial void Oncodi_motorista_taxiChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_motorista_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_veiculo_taxi
        {
            get
            {
                // Plain scalar; it is updated independently of the syvovio_veiculo_taxi navigation
                // property below.
                return _codi_veiculo_taxi;
            }
            set
            {
                Oncodi_veiculo_taxiChanging(value);
                ReportPropertyChanging("codi_veiculo_taxi");
                _codi_veiculo_taxi = StructuralObject.SetValidValue(value, "codi_veiculo_taxi");
                ReportPropertyChanged("codi_veiculo_taxi");
                Oncodi_veiculo_taxiChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_veiculo_taxi;
        partial void Oncodi_veiculo_taxiChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_veiculo_taxiChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_inicio
        {
            get
            {
                // The date and the time of day of the start are held in two separate properties,
                // data_inicio and hora_inicio; each may be null on its own.
                return _data_inicio;
            }
            set
            {
                Ondata_inicioChanging(value);
                ReportPropertyChanging("data_inicio");
                _data_inicio = StructuralObject.SetValidValue(value, "data_inicio");
                ReportPropertyChanged("data_inicio");
                Ondata_inicioChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_inicio;
        partial void Ondata_inicioChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_inicioChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_inicio
        {
            get
            {
                // The TimeSpan is stored as given; any length or sign passes this setter.
                return _hora_inicio;
            }
            set
            {
                Onhora_inicioChanging(value);
                ReportPropertyChanging("hora_inicio");
                // No validation beyond the nullable pass-through; a value such as 25 hours is not
                // rejected here.
                _hora_inicio = StructuralObject.SetValidValue(value, "hora_inicio");
                ReportPropertyChanged("hora_inicio");
                Onhora_inicioChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_inicio;
        partial void Onhora_inicioChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_inicioChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> data_termino
        {
            get
            {
                // Nothing in this class compares data_termino with data_inicio; any ordering
                // between them must be enforced by callers.
                return _data_termino;
            }
            set
            {
                Ondata_terminoChanging(value);
                ReportPropertyChanging("data_termino");
                _data_termino = StructuralObject.SetValidValue(value, "data_termino");
                ReportPropertyChanged("data_termino");
                Ondata_terminoChanged();
            }
        }
        private Nullable<global::System.DateTime> _data_termino;
        partial void Ondata_terminoChanging(Nullable<global::System.DateTime> value);
        partial void Ondata_terminoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> hora_termino
        {
            get
            {
                // Independent of hora_inicio; setting one never adjusts the other.
                return _hora_termino;
            }
            set
            {
                Onhora_terminoChanging(value);
                ReportPropertyChanging("hora_termino");
                _hora_termino = StructuralObject.SetValidValue(value, "hora_termino");
                ReportPropertyChanged("hora_termino");
                Onhora_terminoChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _hora_termino;
        partial void Onhora_terminoChanging(Nullable<global::System.TimeSpan> value);
        partial void Onhora_terminoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int16> codi_usuario
        {
            get
            {
                // Separate from the sistema_usuario navigation property; the two are set through
                // different members.
                return _codi_usuario;
            }
            set
            {
                Oncodi_usuarioChanging(value);
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
                Oncodi_usuarioChanged();
            }
        }
        private Nullable<global::System.Int16> _codi_usuario;
        partial void Oncodi_usuarioChanging(Nullable<global::System.Int16> value);
        partial void Oncodi_usuarioChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean stat_cancelado
        {
            get
            {
                // Non-nullable, so it always reads true or false; a new object reads false until
                // it is assigned.
                return _stat_cancelado;
            }
            set
            {
                // Every write runs the hooks and notifications, even assigning false to a field
                // that already holds false, because this setter has no equality guard.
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_motorista_taxisyvovio_plantao", "syvovio_motorista_taxi")]
        public SyvoVio.syvovio_motorista_taxi syvovio_motorista_taxi
        {
            get
            {
                // Resolves the related syvovio_motorista_taxi through its association; the result
                // is null when nothing is related in the current context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_motorista_taxi>("SyvoVioModelo.syvovio_motorista_taxisyvovio_plantao", "syvovio_motorista_taxi").Value;
            }
            // Assigning links or unlinks the entities through the RelationshipManager; the scalar
            // codi_motorista_taxi above is a different member.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_motorista_taxi>("SyvoVioModelo.syvovio_motorista_taxisyvovio_plantao", "syvovio_motorista_taxi").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SyvoVio.syvovio_motorista_taxi> syvovio_motorista_taxiReference
        {
            get
            {
                // Returns the EntityReference for explicit Load or IsLoaded checks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_motorista_taxi>("SyvoVioModelo.syvovio_motorista_taxisyvovio_plantao", "syvovio_motorista_taxi");
            }
            set
            {
                // A null assignment is ignored, so deserialization of a missing reference leaves
                // the current one in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SyvoVio.syvovio_motorista_taxi>("SyvoVioModelo.syvovio_motorista_taxisyvovio_plantao", "syvovio_motorista_taxi", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "syvovio_veiculo_taxisyvovio_plantao", "syvovio_veiculo_taxi")]
        public SyvoVio.syvovio_veiculo_taxi syvovio_veiculo_taxi
        {
            get
            {
                // Same read path as the other references, using the syvovio_veiculo_taxi
                // association; the result is null when nothing is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_veiculo_taxi").Value;
            }
            // Setting null removes the relationship; setting an entity replaces any earlier one,
            // because the reference holds at most one entity.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_veiculo_taxi").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SyvoVio.syvovio_veiculo_taxi> syvovio_veiculo_taxiReference
        {
            get
            {
                // Gives direct access to the syvovio_veiculo_taxi EntityReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_veiculo_taxi");
            }
            set
            {
                // Only non-null references are installed; null leaves the existing reference
                // unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SyvoVio.syvovio_veiculo_taxi>("SyvoVioModelo.syvovio_veiculo_taxisyvovio_plantao", "syvovio_veiculo_taxi", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("SyvoVioModelo", "sistema_usuariosyvovio_plantao", "sistema_usuario")]
        public SyvoVio.sistema_usuario sistema_usuario
        {
            get
            {
                // Reads the related sistema_usuario through the sistema_usuariosyvovio_plantao
                // association; the result is null if none is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_plantao", "sistema_usuario").Value;
            }
            // Changes the relationship only; codi_usuario keeps whatever value it had.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_plantao", "sistema_usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SyvoVio.sistema_usuario> sistema_usuarioReference
        {
            get
            {
                // The returned EntityReference is the same object each time for this entity and
                // role, so its state, such as IsLoaded, persists between reads.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SyvoVio.sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_plantao", "sistema_usuario");
            }
            set
            {
                // Null is skipped. Any other value replaces the reference through
                // InitializeRelatedReference, which is the path a serializer uses when it rebuilds
                // the object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SyvoVio.sistema_usuario>("SyvoVioModelo.sistema_usuariosyvovio_plantao", "sistema_usuario", value);
                }
            }
        }
    }
}
