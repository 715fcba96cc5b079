namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_marcacao_ponto")]
    public partial class geral_marcacao_ponto : EntityObject
    {
        public static geral_marcacao_ponto Creategeral_marcacao_ponto(int codi_marcacao_ponto)
        {
            geral_marcacao_ponto geral_marcacao_ponto = new geral_marcacao_ponto();
            geral_marcacao_ponto.codi_marcacao_ponto = codi_marcacao_ponto;
            return geral_marcacao_ponto;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_marcacao_ponto
        {
            get { return _codi_marcacao_ponto; }
            set
            {
                if (_codi_marcacao_ponto != value)
                {
                    ReportPropertyChanging("codi_marcacao_ponto");
                    _codi_marcacao_ponto = StructuralObject.SetValidValue(value, "codi_marcacao_ponto");
                    ReportPropertyChanged("codi_marcacao_ponto");
                }
            }
        }
        private int _codi_marcacao_ponto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_funcionario
        {
            get { return _codi_funcionario; }
            set
            {
                ReportPropertyChanging("codi_funcionario");
                _codi_funcionario = StructuralObject.SetValidValue(value, "codi_funcionario");
                ReportPropertyChanged("codi_funcionario");
            }
        }
        private short? _codi_funcionario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_ponto
        {
            get { return _data_ponto; }
            set
            {
                ReportPropertyChanging("data_ponto");
                _data_ponto = StructuralObject.SetValidValue(value, "data_ponto");
                ReportPropertyChanged("data_ponto");
            }
        }
        private DateTime? _data_ponto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public TimeSpan? hora_entrada
        {
            get { return _hora_entrada; }
            set
            {
                ReportPropertyChanging("hora_entrada");
                _hora_entrada = StructuralObject.SetValidValue(value, "hora_entrada");
                ReportPropertyChanged("hora_entrada");
            }
        }
        private TimeSpan? _hora_entrada;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public TimeSpan? hora_retorno_almoco
        {
            get { return _hora_retorno_almoco; }
            set
            {
                ReportPropertyChanging("hora_retorno_almoco");
                _hora_retorno_almoco = StructuralObject.SetValidValue(value, "hora_retorno_almoco");
                ReportPropertyChanged("hora_retorno_almoco");
            }
        }
        private TimeSpan? _hora_retorno_almoco;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public TimeSpan? hora_saida
        {
            get { return _hora_saida; }
            set
            {
                ReportPropertyChanging("hora_saida");
                _hora_saida = StructuralObject.SetValidValue(value, "hora_saida");
                ReportPropertyChanged("hora_saida");
            }
        }
        private TimeSpan? _hora_saida;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public TimeSpan? hora_saida_almoco
        {
            get { return _hora_saida_almoco; }
            set
            {
                ReportPropertyChanging("hora_saida_almoco");
                _hora_saida_almoco = StructuralObject.SetValidValue(value, "hora_saida_almoco");
                ReportPropertyChanged("hora_saida_almoco");
            }
        }
        private TimeSpan? _hora_saida_almoco;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_marcacao
        {
            get { return _obse_marcacao; }
            set
            {
                ReportPropertyChanging("obse_marcacao");
                _obse_marcacao = StructuralObject.SetValidValue(value, true, "obse_marcacao");
                ReportPropertyChanged("obse_marcacao");
            }
        }
        private string _obse_marcacao;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_funcionariogeral_marcacao_ponto", "geral_funcionario")]
        public geral_funcionario geral_funcionario
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_marcacao_ponto", "geral_funcionario").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_marcacao_ponto", "geral_funcionario").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_funcionario> geral_funcionarioReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_marcacao_ponto", "geral_funcionario"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_funcionario>("TitaniumModelo.geral_funcionariogeral_marcacao_ponto", "geral_funcionario", value);
                }
            }
        }

        #endregion
    }
}
