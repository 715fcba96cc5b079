namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_banco")]
    public partial class sistema_banco : EntityObject
    {
        public static sistema_banco Createsistema_banco(short codi_banco)
        {
            sistema_banco sistema_banco = new sistema_banco();
            sistema_banco.codi_banco = codi_banco;
            return sistema_banco;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_banco
        {
            get { return _codi_banco; }
            set
            {
                if (_codi_banco != value)
                {
                    ReportPropertyChanging("codi_banco");
                    _codi_banco = StructuralObject.SetValidValue(value, "codi_banco");
                    ReportPropertyChanged("codi_banco");
                }
            }
        }
        private short _codi_banco;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_banco
        {
            get { return _nome_banco; }
            set
            {
                ReportPropertyChanging("nome_banco");
                _nome_banco = StructuralObject.SetValidValue(value, true, "nome_banco");
                ReportPropertyChanged("nome_banco");
            }
        }
        private string _nome_banco;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_codigo_compensacao
        {
            get { return _nume_codigo_compensacao; }
            set
            {
                ReportPropertyChanging("nume_codigo_compensacao");
                _nume_codigo_compensacao = StructuralObject.SetValidValue(value, true, "nume_codigo_compensacao");
                ReportPropertyChanged("nume_codigo_compensacao");
            }
        }
        private string _nume_codigo_compensacao;

        #endregion
    }
}
