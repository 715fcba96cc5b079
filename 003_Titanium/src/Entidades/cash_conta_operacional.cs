namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_conta_operacional")]
    public partial class cash_conta_operacional : EntityObject
    {
        public static cash_conta_operacional Createcash_conta_operacional(short codi_conta_operacional)
        {
            cash_conta_operacional cash_conta_operacional = new cash_conta_operacional();
            cash_conta_operacional.codi_conta_operacional = codi_conta_operacional;
            return cash_conta_operacional;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_conta_operacional
        {
            get { return _codi_conta_operacional; }
            set
            {
                if (_codi_conta_operacional != value)
                {
                    ReportPropertyChanging("codi_conta_operacional");
                    _codi_conta_operacional = StructuralObject.SetValidValue(value, "codi_conta_operacional");
                    ReportPropertyChanged("codi_conta_operacional");
                }
            }
        }
        private short _codi_conta_operacional;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_centro_custo_padrao
        {
            get { return _codi_centro_custo_padrao; }
            set
            {
                ReportPropertyChanging("codi_centro_custo_padrao");
                _codi_centro_custo_padrao = StructuralObject.SetValidValue(value, "codi_centro_custo_padrao");
                ReportPropertyChanged("codi_centro_custo_padrao");
            }
        }
        private short? _codi_centro_custo_padrao;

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
        public bool? esta_inativo
        {
            get { return _esta_inativo; }
            set
            {
                ReportPropertyChanging("esta_inativo");
                _esta_inativo = StructuralObject.SetValidValue(value, "esta_inativo");
                ReportPropertyChanged("esta_inativo");
            }
        }
        private bool? _esta_inativo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_conta_operacional
        {
            get { return _nome_conta_operacional; }
            set
            {
                ReportPropertyChanging("nome_conta_operacional");
                _nome_conta_operacional = StructuralObject.SetValidValue(value, true, "nome_conta_operacional");
                ReportPropertyChanged("nome_conta_operacional");
            }
        }
        private string _nome_conta_operacional;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_codigo_extendido
        {
            get { return _nume_codigo_extendido; }
            set
            {
                ReportPropertyChanging("nume_codigo_extendido");
                _nume_codigo_extendido = StructuralObject.SetValidValue(value, true, "nume_codigo_extendido");
                ReportPropertyChanged("nume_codigo_extendido");
            }
        }
        private string _nume_codigo_extendido;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_codigo_reduzido
        {
            get { return _nume_codigo_reduzido; }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private string _nume_codigo_reduzido;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? nume_nivel_primeiro
        {
            get { return _nume_nivel_primeiro; }
            set
            {
                ReportPropertyChanging("nume_nivel_primeiro");
                _nume_nivel_primeiro = StructuralObject.SetValidValue(value, "nume_nivel_primeiro");
                ReportPropertyChanged("nume_nivel_primeiro");
            }
        }
        private short? _nume_nivel_primeiro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short nume_nivel_quarto
        {
            get { return _nume_nivel_quarto; }
            set
            {
                ReportPropertyChanging("nume_nivel_quarto");
                _nume_nivel_quarto = StructuralObject.SetValidValue(value, "nume_nivel_quarto");
                ReportPropertyChanged("nume_nivel_quarto");
            }
        }
        private short _nume_nivel_quarto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? nume_nivel_segundo
        {
            get { return _nume_nivel_segundo; }
            set
            {
                ReportPropertyChanging("nume_nivel_segundo");
                _nume_nivel_segundo = StructuralObject.SetValidValue(value, "nume_nivel_segundo");
                ReportPropertyChanged("nume_nivel_segundo");
            }
        }
        private short? _nume_nivel_segundo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? nume_nivel_terceiro
        {
            get { return _nume_nivel_terceiro; }
            set
            {
                ReportPropertyChanging("nume_nivel_terceiro");
                _nume_nivel_terceiro = StructuralObject.SetValidValue(value, "nume_nivel_terceiro");
                ReportPropertyChanged("nume_nivel_terceiro");
            }
        }
        private short? _nume_nivel_terceiro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_fixa_variavel
        {
            get { return _tipo_fixa_variavel; }
            set
            {
                ReportPropertyChanging("tipo_fixa_variavel");
                _tipo_fixa_variavel = StructuralObject.SetValidValue(value, true, "tipo_fixa_variavel");
                ReportPropertyChanged("tipo_fixa_variavel");
            }
        }
        private string _tipo_fixa_variavel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_natureza_conta
        {
            get { return _tipo_natureza_conta; }
            set
            {
                ReportPropertyChanging("tipo_natureza_conta");
                _tipo_natureza_conta = StructuralObject.SetValidValue(value, true, "tipo_natureza_conta");
                ReportPropertyChanged("tipo_natureza_conta");
            }
        }
        private string _tipo_natureza_conta;

        #endregion
    }
}
