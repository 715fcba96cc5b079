namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_licenca_software")]
    public partial class sistema_licenca_software : EntityObject
    {
        public static sistema_licenca_software Createsistema_licenca_software(short codi_licenca_software)
        {
            sistema_licenca_software sistema_licenca_software = new sistema_licenca_software();
            sistema_licenca_software.codi_licenca_software = codi_licenca_software;
            return sistema_licenca_software;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_licenca_software
        {
            get { return _codi_licenca_software; }
            set
            {
                if (_codi_licenca_software != value)
                {
                    ReportPropertyChanging("codi_licenca_software");
                    _codi_licenca_software = StructuralObject.SetValidValue(value, "codi_licenca_software");
                    ReportPropertyChanged("codi_licenca_software");
                }
            }
        }
        private short _codi_licenca_software;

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
        public short? codi_software
        {
            get { return _codi_software; }
            set
            {
                ReportPropertyChanging("codi_software");
                _codi_software = StructuralObject.SetValidValue(value, "codi_software");
                ReportPropertyChanged("codi_software");
            }
        }
        private short? _codi_software;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public sbyte? data_dia_renovacao
        {
            get { return _data_dia_renovacao; }
            set
            {
                ReportPropertyChanging("data_dia_renovacao");
                _data_dia_renovacao = StructuralObject.SetValidValue(value, "data_dia_renovacao");
                ReportPropertyChanged("data_dia_renovacao");
            }
        }
        private sbyte? _data_dia_renovacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_instalacao
        {
            get { return _data_instalacao; }
            set
            {
                ReportPropertyChanging("data_instalacao");
                _data_instalacao = StructuralObject.SetValidValue(value, "data_instalacao");
                ReportPropertyChanged("data_instalacao");
            }
        }
        private DateTime? _data_instalacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public sbyte? data_mes_renovacao
        {
            get { return _data_mes_renovacao; }
            set
            {
                ReportPropertyChanging("data_mes_renovacao");
                _data_mes_renovacao = StructuralObject.SetValidValue(value, "data_mes_renovacao");
                ReportPropertyChanged("data_mes_renovacao");
            }
        }
        private sbyte? _data_mes_renovacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string info_local_instalacao
        {
            get { return _info_local_instalacao; }
            set
            {
                ReportPropertyChanging("info_local_instalacao");
                _info_local_instalacao = StructuralObject.SetValidValue(value, true, "info_local_instalacao");
                ReportPropertyChanged("info_local_instalacao");
            }
        }
        private string _info_local_instalacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short maxi_acesso_simultaneo
        {
            get { return _maxi_acesso_simultaneo; }
            set
            {
                ReportPropertyChanging("maxi_acesso_simultaneo");
                _maxi_acesso_simultaneo = StructuralObject.SetValidValue(value, "maxi_acesso_simultaneo");
                ReportPropertyChanged("maxi_acesso_simultaneo");
            }
        }
        private short _maxi_acesso_simultaneo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short maxi_multi_empresa
        {
            get { return _maxi_multi_empresa; }
            set
            {
                ReportPropertyChanging("maxi_multi_empresa");
                _maxi_multi_empresa = StructuralObject.SetValidValue(value, "maxi_multi_empresa");
                ReportPropertyChanged("maxi_multi_empresa");
            }
        }
        private short _maxi_multi_empresa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_banco_atual
        {
            get { return _nome_banco_atual; }
            set
            {
                ReportPropertyChanging("nome_banco_atual");
                _nome_banco_atual = StructuralObject.SetValidValue(value, true, "nome_banco_atual");
                ReportPropertyChanged("nome_banco_atual");
            }
        }
        private string _nome_banco_atual;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_licenca
        {
            get { return _tipo_licenca; }
            set
            {
                ReportPropertyChanging("tipo_licenca");
                _tipo_licenca = StructuralObject.SetValidValue(value, true, "tipo_licenca");
                ReportPropertyChanged("tipo_licenca");
            }
        }
        private string _tipo_licenca;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_software
        {
            get { return _nome_software; }
            set
            {
                ReportPropertyChanging("nome_software");
                _nome_software = StructuralObject.SetValidValue(value, true, "nome_software");
                ReportPropertyChanged("nome_software");
            }
        }
        private string _nome_software;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_versao
        {
            get { return _desc_versao; }
            set
            {
                ReportPropertyChanging("desc_versao");
                _desc_versao = StructuralObject.SetValidValue(value, true, "desc_versao");
                ReportPropertyChanged("desc_versao");
            }
        }
        private string _desc_versao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_observacao
        {
            get { return _desc_observacao; }
            set
            {
                ReportPropertyChanging("desc_observacao");
                _desc_observacao = StructuralObject.SetValidValue(value, true, "desc_observacao");
                ReportPropertyChanged("desc_observacao");
            }
        }
        private string _desc_observacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_sistema
        {
            get { return _nome_sistema; }
            set
            {
                ReportPropertyChanging("nome_sistema");
                _nome_sistema = StructuralObject.SetValidValue(value, true, "nome_sistema");
                ReportPropertyChanged("nome_sistema");
            }
        }
        private string _nome_sistema;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? nume_licencas
        {
            get { return _nume_licencas; }
            set
            {
                ReportPropertyChanging("nume_licencas");
                _nume_licencas = StructuralObject.SetValidValue(value, "nume_licencas");
                ReportPropertyChanged("nume_licencas");
            }
        }
        private short? _nume_licencas;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? nume_empresas
        {
            get { return _nume_empresas; }
            set
            {
                ReportPropertyChanging("nume_empresas");
                _nume_empresas = StructuralObject.SetValidValue(value, "nume_empresas");
                ReportPropertyChanged("nume_empresas");
            }
        }
        private short? _nume_empresas;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_liberacao
        {
            get { return _data_liberacao; }
            set
            {
                ReportPropertyChanging("data_liberacao");
                _data_liberacao = StructuralObject.SetValidValue(value, "data_liberacao");
                ReportPropertyChanged("data_liberacao");
            }
        }
        private DateTime? _data_liberacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_validade
        {
            get { return _data_validade; }
            set
            {
                ReportPropertyChanging("data_validade");
                _data_validade = StructuralObject.SetValidValue(value, "data_validade");
                ReportPropertyChanged("data_validade");
            }
        }
        private DateTime? _data_validade;

        #endregion

        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("TitaniumModelo", "sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_liberacao")]
        public EntityCollection<sistema_licenca_liberacao> sistema_licenca_liberacao
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<sistema_licenca_liberacao>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_liberacao"); }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<sistema_licenca_liberacao>("TitaniumModelo.sistema_licenca_softwaresistema_licenca_liberacao", "sistema_licenca_liberacao", value);
                }
            }
        }

        #endregion
    }
}
