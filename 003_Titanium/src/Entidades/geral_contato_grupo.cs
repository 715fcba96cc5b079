namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="geral_contato_grupo")]
    public partial class geral_contato_grupo : EntityObject
    {
        public static geral_contato_grupo Creategeral_contato_grupo(short codi_contato_grupo)
        {
            geral_contato_grupo geral_contato_grupo = new geral_contato_grupo();
            geral_contato_grupo.codi_contato_grupo = codi_contato_grupo;
            return geral_contato_grupo;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_contato_grupo
        {
            get { return _codi_contato_grupo; }
            set
            {
                if (_codi_contato_grupo != value)
                {
                    ReportPropertyChanging("codi_contato_grupo");
                    _codi_contato_grupo = StructuralObject.SetValidValue(value, "codi_contato_grupo");
                    ReportPropertyChanged("codi_contato_grupo");
                }
            }
        }
        private short _codi_contato_grupo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string hexa_cor_grupo
        {
            get { return _hexa_cor_grupo; }
            set
            {
                ReportPropertyChanging("hexa_cor_grupo");
                _hexa_cor_grupo = StructuralObject.SetValidValue(value, true, "hexa_cor_grupo");
                ReportPropertyChanged("hexa_cor_grupo");
            }
        }
        private string _hexa_cor_grupo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_contato_grupo
        {
            get { return _nome_contato_grupo; }
            set
            {
                ReportPropertyChanging("nome_contato_grupo");
                _nome_contato_grupo = StructuralObject.SetValidValue(value, true, "nome_contato_grupo");
                ReportPropertyChanged("nome_contato_grupo");
            }
        }
        private string _nome_contato_grupo;

        #endregion
    }
}
