namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_unidade_medida")]
    public partial class geral_unidade_medida : EntityObject
    {
        public static geral_unidade_medida Creategeral_unidade_medida(short codi_unidade_medida)
        {
            geral_unidade_medida geral_unidade_medida = new geral_unidade_medida();
            geral_unidade_medida.codi_unidade_medida = codi_unidade_medida;
            return geral_unidade_medida;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_unidade_medida
        {
            get { return _codi_unidade_medida; }
            set
            {
                if (_codi_unidade_medida != value)
                {
                    ReportPropertyChanging("codi_unidade_medida");
                    _codi_unidade_medida = StructuralObject.SetValidValue(value, "codi_unidade_medida");
                    ReportPropertyChanged("codi_unidade_medida");
                }
            }
        }
        private short _codi_unidade_medida;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string unid_medida
        {
            get { return _unid_medida; }
            set
            {
                ReportPropertyChanging("unid_medida");
                _unid_medida = StructuralObject.SetValidValue(value, true, "unid_medida");
                ReportPropertyChanged("unid_medida");
            }
        }
        private string _unid_medida;

        #endregion
    }
}
