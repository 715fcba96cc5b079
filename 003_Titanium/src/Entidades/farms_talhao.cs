namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="farms_talhao")]
    public partial class farms_talhao : EntityObject
    {
        public static farms_talhao Createfarms_talhao(short codi_talhao)
        {
            farms_talhao farms_talhao = new farms_talhao();
            farms_talhao.codi_talhao = codi_talhao;
            return farms_talhao;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_talhao
        {
            get { return _codi_talhao; }
            set
            {
                if (_codi_talhao != value)
                {
                    ReportPropertyChanging("codi_talhao");
                    _codi_talhao = StructuralObject.SetValidValue(value, "codi_talhao");
                    ReportPropertyChanged("codi_talhao");
                }
            }
        }
        private short _codi_talhao;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_safra
        {
            get { return _codi_safra; }
            set
            {
                ReportPropertyChanging("codi_safra");
                _codi_safra = StructuralObject.SetValidValue(value, "codi_safra");
                ReportPropertyChanged("codi_safra");
            }
        }
        private short? _codi_safra;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_variedade
        {
            get { return _codi_variedade; }
            set
            {
                ReportPropertyChanging("codi_variedade");
                _codi_variedade = StructuralObject.SetValidValue(value, "codi_variedade");
                ReportPropertyChanged("codi_variedade");
            }
        }
        private short? _codi_variedade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_talhao
        {
            get { return _nome_talhao; }
            set
            {
                ReportPropertyChanging("nome_talhao");
                _nome_talhao = StructuralObject.SetValidValue(value, true, "nome_talhao");
                ReportPropertyChanged("nome_talhao");
            }
        }
        private string _nome_talhao;

        #endregion
    }
}
