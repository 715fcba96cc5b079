namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_mensagem")]
    public partial class sistema_mensagem : EntityObject
    {
        public static sistema_mensagem Createsistema_mensagem(int codi_mensagem)
        {
            sistema_mensagem sistema_mensagem = new sistema_mensagem();
            sistema_mensagem.codi_mensagem = codi_mensagem;
            return sistema_mensagem;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_mensagem
        {
            get { return _codi_mensagem; }
            set
            {
                if (_codi_mensagem != value)
                {
                    ReportPropertyChanging("codi_mensagem");
                    _codi_mensagem = StructuralObject.SetValidValue(value, "codi_mensagem");
                    ReportPropertyChanged("codi_mensagem");
                }
            }
        }
        private int _codi_mensagem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string acao_mensagem
        {
            get { return _acao_mensagem; }
            set
            {
                ReportPropertyChanging("acao_mensagem");
                _acao_mensagem = StructuralObject.SetValidValue(value, true, "acao_mensagem");
                ReportPropertyChanged("acao_mensagem");
            }
        }
        private string _acao_mensagem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_mensagem
        {
            get { return _data_mensagem; }
            set
            {
                ReportPropertyChanging("data_mensagem");
                _data_mensagem = StructuralObject.SetValidValue(value, "data_mensagem");
                ReportPropertyChanged("data_mensagem");
            }
        }
        private DateTime? _data_mensagem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string text_descricao
        {
            get { return _text_descricao; }
            set
            {
                ReportPropertyChanging("text_descricao");
                _text_descricao = StructuralObject.SetValidValue(value, true, "text_descricao");
                ReportPropertyChanged("text_descricao");
            }
        }
        private string _text_descricao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string text_titulo
        {
            get { return _text_titulo; }
            set
            {
                ReportPropertyChanging("text_titulo");
                _text_titulo = StructuralObject.SetValidValue(value, true, "text_titulo");
                ReportPropertyChanged("text_titulo");
            }
        }
        private string _text_titulo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string tipo_mensagem
        {
            get { return _tipo_mensagem; }
            set
            {
                ReportPropertyChanging("tipo_mensagem");
                _tipo_mensagem = StructuralObject.SetValidValue(value, true, "tipo_mensagem");
                ReportPropertyChanged("tipo_mensagem");
            }
        }
        private string _tipo_mensagem;

        #endregion
    }
}
