namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_carta_frete")]
    public partial class geral_carta_frete : EntityObject
    {
        public static geral_carta_frete Creategeral_carta_frete(int codi_carta_frete)
        {
            geral_carta_frete geral_carta_frete = new geral_carta_frete();
            geral_carta_frete.codi_carta_frete = codi_carta_frete;
            return geral_carta_frete;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_carta_frete
        {
            get { return _codi_carta_frete; }
            set
            {
                if (_codi_carta_frete != value)
                {
                    ReportPropertyChanging("codi_carta_frete");
                    _codi_carta_frete = StructuralObject.SetValidValue(value, "codi_carta_frete");
                    ReportPropertyChanged("codi_carta_frete");
                }
            }
        }
        private int _codi_carta_frete;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_empresa
        {
            get { return _codi_empresa; }
            set
            {
                ReportPropertyChanging("codi_empresa");
                _codi_empresa = StructuralObject.SetValidValue(value, "codi_empresa");
                ReportPropertyChanged("codi_empresa");
            }
        }
        private short? _codi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_relacionamento
        {
            get { return _codi_relacionamento; }
            set
            {
                ReportPropertyChanging("codi_relacionamento");
                _codi_relacionamento = StructuralObject.SetValidValue(value, "codi_relacionamento");
                ReportPropertyChanged("codi_relacionamento");
            }
        }
        private short? _codi_relacionamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_transportador
        {
            get { return _codi_transportador; }
            set
            {
                ReportPropertyChanging("codi_transportador");
                _codi_transportador = StructuralObject.SetValidValue(value, "codi_transportador");
                ReportPropertyChanged("codi_transportador");
            }
        }
        private short? _codi_transportador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_carta_frete
        {
            get { return _data_carta_frete; }
            set
            {
                ReportPropertyChanging("data_carta_frete");
                _data_carta_frete = StructuralObject.SetValidValue(value, "data_carta_frete");
                ReportPropertyChanged("data_carta_frete");
            }
        }
        private DateTime? _data_carta_frete;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_produto
        {
            get { return _desc_produto; }
            set
            {
                ReportPropertyChanging("desc_produto");
                _desc_produto = StructuralObject.SetValidValue(value, true, "desc_produto");
                ReportPropertyChanged("desc_produto");
            }
        }
        private string _desc_produto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_nota_fiscal
        {
            get { return _nume_nota_fiscal; }
            set
            {
                ReportPropertyChanging("nume_nota_fiscal");
                _nume_nota_fiscal = StructuralObject.SetValidValue(value, true, "nume_nota_fiscal");
                ReportPropertyChanged("nume_nota_fiscal");
            }
        }
        private string _nume_nota_fiscal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta1
        {
            get { return _plac_carreta1; }
            set
            {
                ReportPropertyChanging("plac_carreta1");
                _plac_carreta1 = StructuralObject.SetValidValue(value, true, "plac_carreta1");
                ReportPropertyChanged("plac_carreta1");
            }
        }
        private string _plac_carreta1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta2
        {
            get { return _plac_carreta2; }
            set
            {
                ReportPropertyChanging("plac_carreta2");
                _plac_carreta2 = StructuralObject.SetValidValue(value, true, "plac_carreta2");
                ReportPropertyChanged("plac_carreta2");
            }
        }
        private string _plac_carreta2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_carreta3
        {
            get { return _plac_carreta3; }
            set
            {
                ReportPropertyChanging("plac_carreta3");
                _plac_carreta3 = StructuralObject.SetValidValue(value, true, "plac_carreta3");
                ReportPropertyChanged("plac_carreta3");
            }
        }
        private string _plac_carreta3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string plac_veiculo
        {
            get { return _plac_veiculo; }
            set
            {
                ReportPropertyChanging("plac_veiculo");
                _plac_veiculo = StructuralObject.SetValidValue(value, true, "plac_veiculo");
                ReportPropertyChanged("plac_veiculo");
            }
        }
        private string _plac_veiculo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal qtde_carga
        {
            get { return _qtde_carga; }
            set
            {
                ReportPropertyChanging("qtde_carga");
                _qtde_carga = StructuralObject.SetValidValue(value, "qtde_carga");
                ReportPropertyChanged("qtde_carga");
            }
        }
        private decimal _qtde_carga;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string unid_medida
        {
            get { return _unid_medida; }
            set
            {
                ReportPropertyChanging("unid_medida");
                _unid_medida = StructuralObject.SetValidValue(value, true, "unid_medida");
                ReportPropertyChanged("unid_medida");
            }
        }
        private string _unid_medida;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? valo_adiantamento
        {
            get { return _valo_adiantamento; }
            set
            {
                ReportPropertyChanging("valo_adiantamento");
                _valo_adiantamento = StructuralObject.SetValidValue(value, "valo_adiantamento");
                ReportPropertyChanged("valo_adiantamento");
            }
        }
        private decimal? _valo_adiantamento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? valo_impostos_outros
        {
            get { return _valo_impostos_outros; }
            set
            {
                ReportPropertyChanging("valo_impostos_outros");
                _valo_impostos_outros = StructuralObject.SetValidValue(value, "valo_impostos_outros");
                ReportPropertyChanged("valo_impostos_outros");
            }
        }
        private decimal? _valo_impostos_outros;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? valo_total_frete
        {
            get { return _valo_total_frete; }
            set
            {
                ReportPropertyChanging("valo_total_frete");
                _valo_total_frete = StructuralObject.SetValidValue(value, "valo_total_frete");
                ReportPropertyChanged("valo_total_frete");
            }
        }
        private decimal? _valo_total_frete;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_relacionamentogeral_carta_frete", "geral_relacionamento")]
        public geral_relacionamento geral_relacionamento
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_relacionamento> geral_relacionamentoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_relacionamento>("TitaniumModelo.geral_relacionamentogeral_carta_frete", "geral_relacionamento", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "geral_transportadorgeral_carta_frete", "geral_transportador")]
        public geral_transportador geral_transportador
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador").Value = value; }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<geral_transportador> geral_transportadorReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<geral_transportador>("TitaniumModelo.geral_transportadorgeral_carta_frete", "geral_transportador", value);
                }
            }
        }

        #endregion
    }
}
