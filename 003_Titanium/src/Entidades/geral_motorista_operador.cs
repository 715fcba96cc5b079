namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_motorista_operador")]
    public partial class geral_motorista_operador : EntityObject
    {
        public static geral_motorista_operador Creategeral_motorista_operador(short codi_motorista_operador)
        {
            geral_motorista_operador geral_motorista_operador = new geral_motorista_operador();
            geral_motorista_operador.codi_motorista_operador = codi_motorista_operador;
            return geral_motorista_operador;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_motorista_operador
        {
            get { return _codi_motorista_operador; }
            set
            {
                if (_codi_motorista_operador != value)
                {
                    ReportPropertyChanging("codi_motorista_operador");
                    _codi_motorista_operador = StructuralObject.SetValidValue(value, "codi_motorista_operador");
                    ReportPropertyChanged("codi_motorista_operador");
                }
            }
        }
        private short _codi_motorista_operador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_motorista_operador
        {
            get { return _nome_motorista_operador; }
            set
            {
                ReportPropertyChanging("nome_motorista_operador");
                _nome_motorista_operador = StructuralObject.SetValidValue(value, true, "nome_motorista_operador");
                ReportPropertyChanged("nome_motorista_operador");
            }
        }
        private string _nome_motorista_operador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_inicio_atividade
        {
            get { return _data_inicio_atividade; }
            set
            {
                ReportPropertyChanging("data_inicio_atividade");
                _data_inicio_atividade = StructuralObject.SetValidValue(value, "data_inicio_atividade");
                ReportPropertyChanged("data_inicio_atividade");
            }
        }
        private DateTime? _data_inicio_atividade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_final_atividade
        {
            get { return _data_final_atividade; }
            set
            {
                ReportPropertyChanging("data_final_atividade");
                _data_final_atividade = StructuralObject.SetValidValue(value, "data_final_atividade");
                ReportPropertyChanged("data_final_atividade");
            }
        }
        private DateTime? _data_final_atividade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string obse_motorista_operador
        {
            get { return _obse_motorista_operador; }
            set
            {
                ReportPropertyChanging("obse_motorista_operador");
                _obse_motorista_operador = StructuralObject.SetValidValue(value, true, "obse_motorista_operador");
                ReportPropertyChanged("obse_motorista_operador");
            }
        }
        private string _obse_motorista_operador;

        #endregion
    }
}
