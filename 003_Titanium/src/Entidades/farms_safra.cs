namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_safra")]
    public partial class farms_safra : EntityObject
    {
        public static farms_safra Createfarms_safra(short codi_safra)
        {
            farms_safra farms_safra = new farms_safra();
            farms_safra.codi_safra = codi_safra;
            return farms_safra;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_safra
        {
            get { return _codi_safra; }
            set
            {
                if (_codi_safra != value)
                {
                    ReportPropertyChanging("codi_safra");
                    _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                    ReportPropertyChanged("codi_safra");
                }
            }
        }
        private short _codi_safra;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_safra
        {
            get { return _nome_safra; }
            set
            {
                ReportPropertyChanging("nome_safra");
                _nome_safra = StructuralObject.SetValidValue(value, true, "nome_safra");
                ReportPropertyChanged("nome_safra");
            }
        }
        private string _nome_safra;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_registro_mapa
        {
            get { return _nome_registro_mapa; }
            set
            {
                ReportPropertyChanging("nome_registro_mapa");
                _nome_registro_mapa = StructuralObject.SetValidValue(value, true, "nome_registro_mapa");
                ReportPropertyChanged("nome_registro_mapa");
            }
        }
        private string _nome_registro_mapa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_fantasia
        {
            get { return _nome_fantasia; }
            set
            {
                ReportPropertyChanging("nome_fantasia");
                _nome_fantasia = StructuralObject.SetValidValue(value, true, "nome_fantasia");
                ReportPropertyChanged("nome_fantasia");
            }
        }
        private string _nome_fantasia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_especie
        {
            get { return _codi_especie; }
            set
            {
                ReportPropertyChanging("codi_especie");
                _codi_especie = StructuralObject.SetValidValue(value, "codi_especie");
                ReportPropertyChanged("codi_especie");
            }
        }
        private short? _codi_especie;

        #endregion
    }
}
