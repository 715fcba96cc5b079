namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_departamento_setor")]
    public partial class geral_departamento_setor : EntityObject
    {
        public static geral_departamento_setor Creategeral_departamento_setor(short codi_departamento_setor)
        {
            geral_departamento_setor geral_departamento_setor = new geral_departamento_setor();
            geral_departamento_setor.codi_departamento_setor = codi_departamento_setor;
            return geral_departamento_setor;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_departamento_setor
        {
            get { return _codi_departamento_setor; }
            set
            {
                if (_codi_departamento_setor != value)
                {
                    ReportPropertyChanging("codi_departamento_setor");
                    _codi_departamento_setor = StructuralObject.SetValidValue(value, "codi_departamento_setor");
                    ReportPropertyChanged("codi_departamento_setor");
                }
            }
        }
        private short _codi_departamento_setor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_centro_custo
        {
            get { return _codi_centro_custo; }
            set
            {
                ReportPropertyChanging("codi_centro_custo");
                _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                ReportPropertyChanged("codi_centro_custo");
            }
        }
        private short? _codi_centro_custo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_conta_operacional
        {
            get { return _codi_conta_operacional; }
            set
            {
                ReportPropertyChanging("codi_conta_operacional");
                _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                ReportPropertyChanged("codi_conta_operacional");
            }
        }
        private short? _codi_conta_operacional;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_departamento_setor
        {
            get { return _nome_departamento_setor; }
            set
            {
                ReportPropertyChanging("nome_departamento_setor");
                _nome_departamento_setor = StructuralObject.SetValidValue(value, true, "nome_departamento_setor");
                ReportPropertyChanged("nome_departamento_setor");
            }
        }
        private string _nome_departamento_setor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_salario
        {
            get { return _numr_conta_salario; }
            set
            {
                ReportPropertyChanging("numr_conta_salario");
                _numr_conta_salario = StructuralObject.SetValidValue(value, true, "numr_conta_salario");
                ReportPropertyChanged("numr_conta_salario");
            }
        }
        private string _numr_conta_salario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_pro_labore
        {
            get { return _numr_conta_pro_labore; }
            set
            {
                ReportPropertyChanging("numr_conta_pro_labore");
                _numr_conta_pro_labore = StructuralObject.SetValidValue(value, true, "numr_conta_pro_labore");
                ReportPropertyChanged("numr_conta_pro_labore");
            }
        }
        private string _numr_conta_pro_labore;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_outros_proventos
        {
            get { return _numr_conta_outros_proventos; }
            set
            {
                ReportPropertyChanging("numr_conta_outros_proventos");
                _numr_conta_outros_proventos = StructuralObject.SetValidValue(value, true, "numr_conta_outros_proventos");
                ReportPropertyChanged("numr_conta_outros_proventos");
            }
        }
        private string _numr_conta_outros_proventos;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_ferias
        {
            get { return _numr_conta_ferias; }
            set
            {
                ReportPropertyChanging("numr_conta_ferias");
                _numr_conta_ferias = StructuralObject.SetValidValue(value, true, "numr_conta_ferias");
                ReportPropertyChanged("numr_conta_ferias");
            }
        }
        private string _numr_conta_ferias;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_decimo_terceiro
        {
            get { return _numr_conta_decimo_terceiro; }
            set
            {
                ReportPropertyChanging("numr_conta_decimo_terceiro");
                _numr_conta_decimo_terceiro = StructuralObject.SetValidValue(value, true, "numr_conta_decimo_terceiro");
                ReportPropertyChanged("numr_conta_decimo_terceiro");
            }
        }
        private string _numr_conta_decimo_terceiro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string numr_conta_sal_familia_recolher
        {
            get { return _numr_conta_sal_familia_recolher; }
            set
            {
                ReportPropertyChanging("numr_conta_sal_familia_recolher");
                _numr_conta_sal_familia_recolher = StructuralObject.SetValidValue(value, true, "numr_conta_sal_familia_recolher");
                ReportPropertyChanged("numr_conta_sal_familia_recolher");
            }
        }
        private string _numr_conta_sal_familia_recolher;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "cash_centro_custogeral_departamento_setor", "cash_centro_custo")]
        public cash_centro_custo cash_centro_custo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.cash_centro_custogeral_departamento_setor", "cash_centro_custo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.cash_centro_custogeral_departamento_setor", "cash_centro_custo").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<cash_centro_custo> cash_centro_custoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<cash_centro_custo>("TitaniumModelo.cash_centro_custogeral_departamento_setor", "cash_centro_custo"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<cash_centro_custo>("TitaniumModelo.cash_centro_custogeral_departamento_setor", "cash_centro_custo", value);
                }
            }
        }

        #endregion
    }
}
