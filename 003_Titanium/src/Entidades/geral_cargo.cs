namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_cargo")]
    public partial class geral_cargo : EntityObject
    {
        public static geral_cargo Creategeral_cargo(short codi_cargo)
        {
            geral_cargo geral_cargo = new geral_cargo();
            geral_cargo.codi_cargo = codi_cargo;
            return geral_cargo;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_cargo
        {
            get { return _codi_cargo; }
            set
            {
                if (_codi_cargo != value)
                {
                    ReportPropertyChanging("codi_cargo");
                    _codi_cargo = StructuralObject.SetValidValue(value, "codi_cargo");
                    ReportPropertyChanged("codi_cargo");
                }
            }
        }
        private short _codi_cargo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string desc_cargo
        {
            get { return _desc_cargo; }
            set
            {
                ReportPropertyChanging("desc_cargo");
                _desc_cargo = StructuralObject.SetValidValue(value, true, "desc_cargo");
                ReportPropertyChanged("desc_cargo");
            }
        }
        private string _desc_cargo;

        #endregion
    }
}
