namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_centro_custo")]
    public partial class cash_centro_custo : EntityObject
    {
        public static cash_centro_custo Createcash_centro_custo(short codi_centro_custo)
        {
            cash_centro_custo cash_centro_custo = new cash_centro_custo();
            cash_centro_custo.codi_centro_custo = codi_centro_custo;
            return cash_centro_custo;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_centro_custo
        {
            get { return _codi_centro_custo; }
            set
            {
                if (_codi_centro_custo != value)
                {
                    ReportPropertyChanging("codi_centro_custo");
                    _codi_centro_custo = StructuralObject.SetValidValue(value, "codi_centro_custo");
                    ReportPropertyChanged("codi_centro_custo");
                }
            }
        }
        private short _codi_centro_custo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_centro_custo
        {
            get { return _nome_centro_custo; }
            set
            {
                ReportPropertyChanging("nome_centro_custo");
                _nome_centro_custo = StructuralObject.SetValidValue(value, true, "nome_centro_custo");
                ReportPropertyChanged("nome_centro_custo");
            }
        }
        private string _nome_centro_custo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_codigo_reduzido
        {
            get { return _nume_codigo_reduzido; }
            set
            {
                ReportPropertyChanging("nume_codigo_reduzido");
                _nume_codigo_reduzido = StructuralObject.SetValidValue(value, true, "nume_codigo_reduzido");
                ReportPropertyChanged("nume_codigo_reduzido");
            }
        }
        private string _nume_codigo_reduzido;

        #endregion
    }
}
