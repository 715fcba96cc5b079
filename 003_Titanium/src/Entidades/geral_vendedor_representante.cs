namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_vendedor_representante")]
    public partial class geral_vendedor_representante : EntityObject
    {
        public static geral_vendedor_representante Creategeral_vendedor_representante(short codi_vendedor_representante)
        {
            geral_vendedor_representante geral_vendedor_representante = new geral_vendedor_representante();
            geral_vendedor_representante.codi_vendedor_representante = codi_vendedor_representante;
            return geral_vendedor_representante;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_vendedor_representante
        {
            get { return _codi_vendedor_representante; }
            set
            {
                if (_codi_vendedor_representante != value)
                {
                    ReportPropertyChanging("codi_vendedor_representante");
                    _codi_vendedor_representante = StructuralObject.SetValidValue(value, "codi_vendedor_representante");
                    ReportPropertyChanged("codi_vendedor_representante");
                }
            }
        }
        private short _codi_vendedor_representante;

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
        public string nome_fantasia
        {
            get { return _nome_fantasia; }
            set
            {
                ReportPropertyChanging("nome_fantasia");
                _nome_fantasia = StructuralObject.SetValidValue(value, true, "nome_fantasia");
                ReportPropertyChanged("nome_fantasia");
            }
        }
        private string _nome_fantasia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_razao_social
        {
            get { return _nome_razao_social; }
            set
            {
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
            }
        }
        private string _nome_razao_social;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_ie
        {
            get { return _nume_ie; }
            set
            {
                ReportPropertyChanging("nume_ie");
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
            }
        }
        private string _nume_ie;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_vendedor_representante
        {
            get { return _tipo_vendedor_representante; }
            set
            {
                ReportPropertyChanging("tipo_vendedor_representante");
                _tipo_vendedor_representante = StructuralObject.SetValidValue(value, true, "tipo_vendedor_representante");
                ReportPropertyChanged("tipo_vendedor_representante");
            }
        }
        private string _tipo_vendedor_representante;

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
        public short? codi_municipio
        {
            get { return _codi_municipio; }
            set
            {
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private short? _codi_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? perc_comissao
        {
            get { return _perc_comissao; }
            set
            {
                ReportPropertyChanging("perc_comissao");
                _perc_comissao = StructuralObject.SetValidValue(value, "perc_comissao");
                ReportPropertyChanged("perc_comissao");
            }
        }
        private decimal? _perc_comissao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_fisica_juridica
        {
            get { return _tipo_fisica_juridica; }
            set
            {
                ReportPropertyChanging("tipo_fisica_juridica");
                _tipo_fisica_juridica = StructuralObject.SetValidValue(value, true, "tipo_fisica_juridica");
                ReportPropertyChanged("tipo_fisica_juridica");
            }
        }
        private string _tipo_fisica_juridica;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_vendedor
        {
            get { return _stat_vendedor; }
            set
            {
                ReportPropertyChanging("stat_vendedor");
                _stat_vendedor = StructuralObject.SetValidValue(value, "stat_vendedor");
                ReportPropertyChanged("stat_vendedor");
            }
        }
        private bool? _stat_vendedor;

        #endregion
    }
}
