namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_veiculo_maquina")]
    public partial class geral_veiculo_maquina : EntityObject
    {
        public static geral_veiculo_maquina Creategeral_veiculo_maquina(short codi_veiculo_maquina)
        {
            geral_veiculo_maquina geral_veiculo_maquina = new geral_veiculo_maquina();
            geral_veiculo_maquina.codi_veiculo_maquina = codi_veiculo_maquina;
            return geral_veiculo_maquina;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_veiculo_maquina
        {
            get { return _codi_veiculo_maquina; }
            set
            {
                if (_codi_veiculo_maquina != value)
                {
                    ReportPropertyChanging("codi_veiculo_maquina");
                    _codi_veiculo_maquina = StructuralObject.SetValidValue(value, "codi_veiculo_maquina");
                    ReportPropertyChanged("codi_veiculo_maquina");
                }
            }
        }
        private short _codi_veiculo_maquina;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string afab_veiculo_maquina
        {
            get { return _afab_veiculo_maquina; }
            set
            {
                ReportPropertyChanging("afab_veiculo_maquina");
                _afab_veiculo_maquina = StructuralObject.SetValidValue(value, true, "afab_veiculo_maquina");
                ReportPropertyChanged("afab_veiculo_maquina");
            }
        }
        private string _afab_veiculo_maquina;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_categoria_imobilizado
        {
            get { return _codi_categoria_imobilizado; }
            set
            {
                ReportPropertyChanging("codi_categoria_imobilizado");
                _codi_categoria_imobilizado = StructuralObject.SetValidValue(value, "codi_categoria_imobilizado");
                ReportPropertyChanged("codi_categoria_imobilizado");
            }
        }
        private short? _codi_categoria_imobilizado;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string codi_patrimonio
        {
            get { return _codi_patrimonio; }
            set
            {
                ReportPropertyChanging("codi_patrimonio");
                _codi_patrimonio = StructuralObject.SetValidValue(value, true, "codi_patrimonio");
                ReportPropertyChanged("codi_patrimonio");
            }
        }
        private string _codi_patrimonio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_veiculo_maquina
        {
            get { return _desc_veiculo_maquina; }
            set
            {
                ReportPropertyChanging("desc_veiculo_maquina");
                _desc_veiculo_maquina = StructuralObject.SetValidValue(value, true, "desc_veiculo_maquina");
                ReportPropertyChanged("desc_veiculo_maquina");
            }
        }
        private string _desc_veiculo_maquina;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mode_veiculo_maquina
        {
            get { return _mode_veiculo_maquina; }
            set
            {
                ReportPropertyChanging("mode_veiculo_maquina");
                _mode_veiculo_maquina = StructuralObject.SetValidValue(value, true, "mode_veiculo_maquina");
                ReportPropertyChanged("mode_veiculo_maquina");
            }
        }
        private string _mode_veiculo_maquina;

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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_maquina_colheitadeira
        {
            get { return _stat_maquina_colheitadeira; }
            set
            {
                ReportPropertyChanging("stat_maquina_colheitadeira");
                _stat_maquina_colheitadeira = StructuralObject.SetValidValue(value, "stat_maquina_colheitadeira");
                ReportPropertyChanged("stat_maquina_colheitadeira");
            }
        }
        private bool? _stat_maquina_colheitadeira;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string stat_veiculo_maquina
        {
            get { return _stat_veiculo_maquina; }
            set
            {
                ReportPropertyChanging("stat_veiculo_maquina");
                _stat_veiculo_maquina = StructuralObject.SetValidValue(value, true, "stat_veiculo_maquina");
                ReportPropertyChanged("stat_veiculo_maquina");
            }
        }
        private string _stat_veiculo_maquina;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? valo_aquisicao
        {
            get { return _valo_aquisicao; }
            set
            {
                ReportPropertyChanging("valo_aquisicao");
                _valo_aquisicao = StructuralObject.SetValidValue(value, "valo_aquisicao");
                ReportPropertyChanged("valo_aquisicao");
            }
        }
        private decimal? _valo_aquisicao;

        #endregion
    }
}
