namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_especie")]
    public partial class farms_especie : EntityObject
    {
        public static farms_especie Createfarms_especie(short codi_especie)
        {
            farms_especie farms_especie = new farms_especie();
            farms_especie.codi_especie = codi_especie;
            return farms_especie;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_especie
        {
            get { return _codi_especie; }
            set
            {
                if (_codi_especie != value)
                {
                    ReportPropertyChanging("codi_especie");
                    _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                    ReportPropertyChanged("codi_especie");
                }
            }
        }
        private short _codi_especie;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_especie
        {
            get { return _nome_especie; }
            set
            {
                ReportPropertyChanging("nome_especie");
                _nome_especie = StructuralObject.SetValidValue(value, true, "nome_especie");
                ReportPropertyChanged("nome_especie");
            }
        }
        private string _nome_especie;

        #endregion
    }
}
