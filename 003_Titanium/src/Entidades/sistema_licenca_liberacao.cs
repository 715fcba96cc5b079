namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_licenca_liberacao")]
    public partial class sistema_licenca_liberacao : EntityObject
    {
        public static sistema_licenca_liberacao Createsistema_licenca_liberacao(int codi_licenca_liberacao)
        {
            sistema_licenca_liberacao sistema_licenca_liberacao = new sistema_licenca_liberacao();
            sistema_licenca_liberacao.codi_licenca_liberacao = codi_licenca_liberacao;
            return sistema_licenca_liberacao;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_licenca_liberacao
        {
            get { return _codi_licenca_liberacao; }
            set
            {
                if (_codi_licenca_liberacao != value)
                {
                    ReportPropertyChanging("codi_licenca_liberacao");
                    _codi_licenca_liberacao = StructuralObject.SetValidValue(value, "codi_licenca_liberacao");
                    ReportPropertyChanged("codi_licenca_liberacao");
                }
            }
        }
        private int _codi_licenca_liberacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_validade_licenca
        {
            get { return _data_validade_licenca; }
            set
            {
                ReportPropertyChanging("data_validade_licenca");
                _data_validade_licenca = StructuralObject.SetValidValue(value, "data_validade_licenca");
                ReportPropertyChanged("data_validade_licenca");
            }
        }
        private DateTime? _data_validade_licenca;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_licenca_software
        {
            get { return _codi_licenca_software; }
            set
            {
                ReportPropertyChanging("codi_licenca_software");
                _codi_licenca_software = StructuralObject.SetValidValue(value, "codi_licenca_software");
                ReportPropertyChanged("codi_licenca_software");
            }
        }
        private short? _codi_licenca_software;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_emissao_licenca
        {
            get { return _data_emissao_licenca; }
            set
            {
                ReportPropertyChanging("data_emissao_licenca");
                _data_emissao_licenca = StructuralObject.SetValidValue(value, "data_emissao_licenca");
                ReportPropertyChanged("data_emissao_licenca");
            }
        }
        private DateTime? _data_emissao_licenca;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario_emissao
        {
            get { return _nome_usuario_emissao; }
            set
            {
                ReportPropertyChanging("nome_usuario_emissao");
                _nome_usuario_emissao = StructuralObject.SetValidValue(value, true, "nome_usuario_emissao");
                ReportPropertyChanged("nome_usuario_emissao");
            }
        }
        private string _nome_usuario_emissao;

        #endregion
    }
}
