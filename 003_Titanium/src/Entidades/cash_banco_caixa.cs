namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="cash_banco_caixa")]
    public partial class cash_banco_caixa : EntityObject
    {
        public static cash_banco_caixa Createcash_banco_caixa(short codi_banco_caixa)
        {
            cash_banco_caixa cash_banco_caixa = new cash_banco_caixa();
            cash_banco_caixa.codi_banco_caixa = codi_banco_caixa;
            return cash_banco_caixa;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_banco_caixa
        {
            get { return _codi_banco_caixa; }
            set
            {
                if (_codi_banco_caixa != value)
                {
                    ReportPropertyChanging("codi_banco_caixa");
                    _codi_banco_caixa = StructuralObject.SetValidValue(value, "codi_banco_caixa");
                    ReportPropertyChanged("codi_banco_caixa");
                }
            }
        }
        private short _codi_banco_caixa;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_banco_caixa
        {
            get { return _nome_banco_caixa; }
            set
            {
                ReportPropertyChanging("nome_banco_caixa");
                _nome_banco_caixa = StructuralObject.SetValidValue(value, true, "nome_banco_caixa");
                ReportPropertyChanged("nome_banco_caixa");
            }
        }
        private string _nome_banco_caixa;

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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool stat_caixa_diario
        {
            get { return _stat_caixa_diario; }
            set
            {
                ReportPropertyChanging("stat_caixa_diario");
                _stat_caixa_diario = StructuralObject.SetValidValue(value, "stat_caixa_diario");
                ReportPropertyChanged("stat_caixa_diario");
            }
        }
        private bool _stat_caixa_diario;

        #endregion
    }
}
