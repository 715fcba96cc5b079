namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_marca_fabricante")]
    public partial class geral_marca_fabricante : EntityObject
    {
        public static geral_marca_fabricante Creategeral_marca_fabricante(short codi_marca_fabricante)
        {
            geral_marca_fabricante geral_marca_fabricante = new geral_marca_fabricante();
            geral_marca_fabricante.codi_marca_fabricante = codi_marca_fabricante;
            return geral_marca_fabricante;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_marca_fabricante
        {
            get { return _codi_marca_fabricante; }
            set
            {
                if (_codi_marca_fabricante != value)
                {
                    ReportPropertyChanging("codi_marca_fabricante");
                    _codi_marca_fabricante = StructuralObject.SetValidValue(value, "codi_marca_fabricante");
                    ReportPropertyChanged("codi_marca_fabricante");
                }
            }
        }
        private short _codi_marca_fabricante;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_marca_fabricante
        {
            get { return _nome_marca_fabricante; }
            set
            {
                ReportPropertyChanging("nome_marca_fabricante");
                _nome_marca_fabricante = StructuralObject.SetValidValue(value, true, "nome_marca_fabricante");
                ReportPropertyChanged("nome_marca_fabricante");
            }
        }
        private string _nome_marca_fabricante;

        #endregion
    }
}
