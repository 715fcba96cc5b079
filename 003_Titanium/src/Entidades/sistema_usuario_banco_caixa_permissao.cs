namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_usuario_banco_caixa_permissao")]
    public partial class sistema_usuario_banco_caixa_permissao : EntityObject
    {
        public static sistema_usuario_banco_caixa_permissao Createsistema_usuario_banco_caixa_permissao(int codi_usuario_banco_caixa_permissao)
        {
            sistema_usuario_banco_caixa_permissao sistema_usuario_banco_caixa_permissao = new sistema_usuario_banco_caixa_permissao();
            sistema_usuario_banco_caixa_permissao.codi_usuario_banco_caixa_permissao = codi_usuario_banco_caixa_permissao;
            return sistema_usuario_banco_caixa_permissao;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_usuario_banco_caixa_permissao
        {
            get { return _codi_usuario_banco_caixa_permissao; }
            set
            {
                if (_codi_usuario_banco_caixa_permissao != value)
                {
                    ReportPropertyChanging("codi_usuario_banco_caixa_permissao");
                    _codi_usuario_banco_caixa_permissao = StructuralObject.SetValidValue(value, "codi_usuario_banco_caixa_permissao");
                    ReportPropertyChanged("codi_usuario_banco_caixa_permissao");
                }
            }
        }
        private int _codi_usuario_banco_caixa_permissao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_banco_caixa
        {
            get { return _codi_banco_caixa; }
            set
            {
                ReportPropertyChanging("codi_banco_caixa");
                _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                ReportPropertyChanged("codi_banco_caixa");
            }
        }
        private short? _codi_banco_caixa;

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

        #endregion
    }
}
