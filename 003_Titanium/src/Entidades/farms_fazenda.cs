namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_fazenda")]
    public partial class farms_fazenda : EntityObject
    {
        public static farms_fazenda Createfarms_fazenda(short codi_fazenda)
        {
            farms_fazenda farms_fazenda = new farms_fazenda();
            farms_fazenda.codi_fazenda = codi_fazenda;
            return farms_fazenda;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_fazenda
        {
            get { return _codi_fazenda; }
            set
            {
                if (_codi_fazenda != value)
                {
                    ReportPropertyChanging("codi_fazenda");
                    _codi_fazenda = StructuralObject.SetValidValue(value, "codi_fazenda");
                    ReportPropertyChanged("codi_fazenda");
                }
            }
        }
        private short _codi_fazenda;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_fazenda
        {
            get { return _nome_fazenda; }
            set
            {
                ReportPropertyChanging("nome_fazenda");
                _nome_fazenda = StructuralObject.SetValidValue(value, true, "nome_fazenda");
                ReportPropertyChanged("nome_fazenda");
            }
        }
        private string _nome_fazenda;

        #endregion
    }
}
