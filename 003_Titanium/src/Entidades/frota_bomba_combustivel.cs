namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="frota_bomba_combustivel")]
    public partial class frota_bomba_combustivel : EntityObject
    {
        public static frota_bomba_combustivel Createfrota_bomba_combustivel(short codi_bomba_combustivel)
        {
            frota_bomba_combustivel frota_bomba_combustivel = new frota_bomba_combustivel();
            frota_bomba_combustivel.codi_bomba_combustivel = codi_bomba_combustivel;
            return frota_bomba_combustivel;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_bomba_combustivel
        {
            get { return _codi_bomba_combustivel; }
            set
            {
                if (_codi_bomba_combustivel != value)
                {
                    ReportPropertyChanging("codi_bomba_combustivel");
                    _codi_bomba_combustivel = StructuralObject.SetValidValue(value, "codi_bomba_combustivel");
                    ReportPropertyChanged("codi_bomba_combustivel");
                }
            }
        }
        private short _codi_bomba_combustivel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_bomba_combustivel
        {
            get { return _nome_bomba_combustivel; }
            set
            {
                ReportPropertyChanging("nome_bomba_combustivel");
                _nome_bomba_combustivel = StructuralObject.SetValidValue(value, true, "nome_bomba_combustivel");
                ReportPropertyChanged("nome_bomba_combustivel");
            }
        }
        private string _nome_bomba_combustivel;

        #endregion
    }
}
