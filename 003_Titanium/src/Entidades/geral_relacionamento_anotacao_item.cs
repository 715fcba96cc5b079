namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_relacionamento_anotacao_item")]
    public partial class geral_relacionamento_anotacao_item : EntityObject
    {
        public static geral_relacionamento_anotacao_item Creategeral_relacionamento_anotacao_item(int codi_relacionamento_anotacao_item)
        {
            geral_relacionamento_anotacao_item geral_relacionamento_anotacao_item = new geral_relacionamento_anotacao_item();
            geral_relacionamento_anotacao_item.codi_relacionamento_anotacao_item = codi_relacionamento_anotacao_item;
            return geral_relacionamento_anotacao_item;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int codi_relacionamento_anotacao_item
        {
            get { return _codi_relacionamento_anotacao_item; }
            set
            {
                if (_codi_relacionamento_anotacao_item != value)
                {
                    ReportPropertyChanging("codi_relacionamento_anotacao_item");
                    _codi_relacionamento_anotacao_item = StructuralObject.SetValidValue(value, "codi_relacionamento_anotacao_item");
                    ReportPropertyChanged("codi_relacionamento_anotacao_item");
                }
            }
        }
        private int _codi_relacionamento_anotacao_item;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_hora_anotacao
        {
            get { return _data_hora_anotacao; }
            set
            {
                ReportPropertyChanging("data_hora_anotacao");
                _data_hora_anotacao = StructuralObject.SetValidValue(value, "data_hora_anotacao");
                ReportPropertyChanged("data_hora_anotacao");
            }
        }
        private DateTime? _data_hora_anotacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_anotacao
        {
            get { return _desc_anotacao; }
            set
            {
                ReportPropertyChanging("desc_anotacao");
                _desc_anotacao = StructuralObject.SetValidValue(value, true, "desc_anotacao");
                ReportPropertyChanged("desc_anotacao");
            }
        }
        private string _desc_anotacao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_usuario
        {
            get { return _nome_usuario; }
            set
            {
                ReportPropertyChanging("nome_usuario");
                _nome_usuario = StructuralObject.SetValidValue(value, true, "nome_usuario");
                ReportPropertyChanged("nome_usuario");
            }
        }
        private string _nome_usuario;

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

        #endregion
    }
}
