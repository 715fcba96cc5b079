namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_categoria_imobilizado")]
    public partial class geral_categoria_imobilizado : EntityObject
    {
        public static geral_categoria_imobilizado Creategeral_categoria_imobilizado(short codi_categoria_imobilizado)
        {
            geral_categoria_imobilizado geral_categoria_imobilizado = new geral_categoria_imobilizado();
            geral_categoria_imobilizado.codi_categoria_imobilizado = codi_categoria_imobilizado;
            return geral_categoria_imobilizado;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_categoria_imobilizado
        {
            get { return _codi_categoria_imobilizado; }
            set
            {
                if (_codi_categoria_imobilizado != value)
                {
                    ReportPropertyChanging("codi_categoria_imobilizado");
                    _codi_categoria_imobilizado = StructuralObject.SetValidValue(value, "codi_categoria_imobilizado");
                    ReportPropertyChanged("codi_categoria_imobilizado");
                }
            }
        }
        private short _codi_categoria_imobilizado;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_categoria_imobilizado
        {
            get { return _nome_categoria_imobilizado; }
            set
            {
                ReportPropertyChanging("nome_categoria_imobilizado");
                _nome_categoria_imobilizado = StructuralObject.SetValidValue(value, true, "nome_categoria_imobilizado");
                ReportPropertyChanged("nome_categoria_imobilizado");
            }
        }
        private string _nome_categoria_imobilizado;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_utiliza_combustivel
        {
            get { return _stat_utiliza_combustivel; }
            set
            {
                ReportPropertyChanging("stat_utiliza_combustivel");
                _stat_utiliza_combustivel = StructuralObject.SetValidValue(value, "stat_utiliza_combustivel");
                ReportPropertyChanged("stat_utiliza_combustivel");
            }
        }
        private bool? _stat_utiliza_combustivel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_utiliza_horimetro_hodometro
        {
            get { return _stat_utiliza_horimetro_hodometro; }
            set
            {
                ReportPropertyChanging("stat_utiliza_horimetro_hodometro");
                _stat_utiliza_horimetro_hodometro = StructuralObject.SetValidValue(value, "stat_utiliza_horimetro_hodometro");
                ReportPropertyChanged("stat_utiliza_horimetro_hodometro");
            }
        }
        private bool? _stat_utiliza_horimetro_hodometro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_utiliza_operador
        {
            get { return _stat_utiliza_operador; }
            set
            {
                ReportPropertyChanging("stat_utiliza_operador");
                _stat_utiliza_operador = StructuralObject.SetValidValue(value, "stat_utiliza_operador");
                ReportPropertyChanged("stat_utiliza_operador");
            }
        }
        private bool? _stat_utiliza_operador;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public bool? stat_utiliza_renavam
        {
            get { return _stat_utiliza_renavam; }
            set
            {
                ReportPropertyChanging("stat_utiliza_renavam");
                _stat_utiliza_renavam = StructuralObject.SetValidValue(value, "stat_utiliza_renavam");
                ReportPropertyChanged("stat_utiliza_renavam");
            }
        }
        private bool? _stat_utiliza_renavam;

        #endregion
    }
}
