namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_permissao")]
    public partial class sistema_permissao : EntityObject
    {
        public static sistema_permissao Createsistema_permissao(int codi_permissao)
        {
            sistema_permissao sistema_permissao = new sistema_permissao();
            sistema_permissao.codi_permissao = codi_permissao;
            return sistema_permissao;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_permissao
        {
            get { return _codi_permissao; }
            set
            {
                if (_codi_permissao != value)
                {
                    ReportPropertyChanging("codi_permissao");
                    _codi_permissao = StructuralObject.SetValidValue(value, "codi_permissao");
                    ReportPropertyChanged("codi_permissao");
                }
            }
        }
        private int _codi_permissao;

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
        public string matriz_permissoes
        {
            get { return _matriz_permissoes; }
            set
            {
                ReportPropertyChanging("matriz_permissoes");
                _matriz_permissoes = StructuralObject.SetValidValue(value, true, "matriz_permissoes");
                ReportPropertyChanged("matriz_permissoes");
            }
        }
        private string _matriz_permissoes;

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

        #endregion
    }
}
