namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_ambiente")]
    public partial class sistema_ambiente : EntityObject
    {
        public static sistema_ambiente Createsistema_ambiente(int codi_parametro)
        {
            sistema_ambiente sistema_ambiente = new sistema_ambiente();
            sistema_ambiente.codi_parametro = codi_parametro;
            return sistema_ambiente;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_parametro
        {
            get { return _codi_parametro; }
            set
            {
                if (_codi_parametro != value)
                {
                    ReportPropertyChanging("codi_parametro");
                    _codi_parametro = StructuralObject.SetValidValue(value, "codi_parametro");
                    ReportPropertyChanged("codi_parametro");
                }
            }
        }
        private int _codi_parametro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_clientepacto
        {
            get { return _codi_clientepacto; }
            set
            {
                ReportPropertyChanging("codi_clientepacto");
                _codi_clientepacto = StructuralObject.SetValidValue(value, "codi_clientepacto");
                ReportPropertyChanged("codi_clientepacto");
            }
        }
        private short? _codi_clientepacto;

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
        public short? codi_ponto_de_acesso
        {
            get { return _codi_ponto_de_acesso; }
            set
            {
                ReportPropertyChanging("codi_ponto_de_acesso");
                _codi_ponto_de_acesso = StructuralObject.SetValidValue(value, "codi_ponto_de_acesso");
                ReportPropertyChanged("codi_ponto_de_acesso");
            }
        }
        private short? _codi_ponto_de_acesso;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_usuario
        {
            get { return _codi_usuario; }
            set
            {
                ReportPropertyChanging("codi_usuario");
                _codi_usuario = StructuralObject.SetValidValue(value, "codi_usuario");
                ReportPropertyChanged("codi_usuario");
            }
        }
        private short? _codi_usuario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_parametro
        {
            get { return _desc_parametro; }
            set
            {
                ReportPropertyChanging("desc_parametro");
                _desc_parametro = StructuralObject.SetValidValue(value, true, "desc_parametro");
                ReportPropertyChanged("desc_parametro");
            }
        }
        private string _desc_parametro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_parametro
        {
            get { return _nome_parametro; }
            set
            {
                ReportPropertyChanging("nome_parametro");
                _nome_parametro = StructuralObject.SetValidValue(value, true, "nome_parametro");
                ReportPropertyChanged("nome_parametro");
            }
        }
        private string _nome_parametro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_parametro
        {
            get { return _tipo_parametro; }
            set
            {
                ReportPropertyChanging("tipo_parametro");
                _tipo_parametro = StructuralObject.SetValidValue(value, true, "tipo_parametro");
                ReportPropertyChanged("tipo_parametro");
            }
        }
        private string _tipo_parametro;

        #endregion
    }
}
