namespace Titanium
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="TitaniumModelo", Name="sistema_clientepacto")]
    public partial class sistema_clientepacto : EntityObject
    {
        public static sistema_clientepacto Createsistema_clientepacto(short codi_clientepacto)
        {
            sistema_clientepacto sistema_clientepacto = new sistema_clientepacto();
            sistema_clientepacto.codi_clientepacto = codi_clientepacto;
            return sistema_clientepacto;
        }

        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public short codi_clientepacto
        {
            get { return _codi_clientepacto; }
            set
            {
                if (_codi_clientepacto != value)
                {
                    ReportPropertyChanging("codi_clientepacto");
                    _codi_clientepacto = StructuralObject.SetValidValue(value, "codi_clientepacto");
                    ReportPropertyChanged("codi_clientepacto");
                }
            }
        }
        private short _codi_clientepacto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public short? codi_municipio
        {
            get { return _codi_municipio; }
            set
            {
                ReportPropertyChanging("codi_municipio");
                _codi_municipio = StructuralObject.SetValidValue(value, "codi_municipio");
                ReportPropertyChanged("codi_municipio");
            }
        }
        private short? _codi_municipio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_cadastro
        {
            get { return _data_cadastro; }
            set
            {
                ReportPropertyChanging("data_cadastro");
                _data_cadastro = StructuralObject.SetValidValue(value, "data_cadastro");
                ReportPropertyChanged("data_cadastro");
            }
        }
        private DateTime? _data_cadastro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public DateTime? data_periodo_ativo
        {
            get { return _data_periodo_ativo; }
            set
            {
                ReportPropertyChanging("data_periodo_ativo");
                _data_periodo_ativo = StructuralObject.SetValidValue(value, "data_periodo_ativo");
                ReportPropertyChanged("data_periodo_ativo");
            }
        }
        private DateTime? _data_periodo_ativo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_bairro
        {
            get { return _ende_bairro; }
            set
            {
                ReportPropertyChanging("ende_bairro");
                _ende_bairro = StructuralObject.SetValidValue(value, true, "ende_bairro");
                ReportPropertyChanged("ende_bairro");
            }
        }
        private string _ende_bairro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_cep
        {
            get { return _ende_cep; }
            set
            {
                ReportPropertyChanging("ende_cep");
                _ende_cep = StructuralObject.SetValidValue(value, true, "ende_cep");
                ReportPropertyChanged("ende_cep");
            }
        }
        private string _ende_cep;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_complemento
        {
            get { return _ende_complemento; }
            set
            {
                ReportPropertyChanging("ende_complemento");
                _ende_complemento = StructuralObject.SetValidValue(value, true, "ende_complemento");
                ReportPropertyChanged("ende_complemento");
            }
        }
        private string _ende_complemento;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_logradouro
        {
            get { return _ende_logradouro; }
            set
            {
                ReportPropertyChanging("ende_logradouro");
                _ende_logradouro = StructuralObject.SetValidValue(value, true, "ende_logradouro");
                ReportPropertyChanged("ende_logradouro");
            }
        }
        private string _ende_logradouro;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ende_nume
        {
            get { return _ende_nume; }
            set
            {
                ReportPropertyChanging("ende_nume");
                _ende_nume = StructuralObject.SetValidValue(value, true, "ende_nume");
                ReportPropertyChanged("ende_nume");
            }
        }
        private string _ende_nume;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_celular
        {
            get { return _fone_celular; }
            set
            {
                ReportPropertyChanging("fone_celular");
                _fone_celular = StructuralObject.SetValidValue(value, true, "fone_celular");
                ReportPropertyChanged("fone_celular");
            }
        }
        private string _fone_celular;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_primario
        {
            get { return _fone_primario; }
            set
            {
                ReportPropertyChanging("fone_primario");
                _fone_primario = StructuralObject.SetValidValue(value, true, "fone_primario");
                ReportPropertyChanged("fone_primario");
            }
        }
        private string _fone_primario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string fone_secundario
        {
            get { return _fone_secundario; }
            set
            {
                ReportPropertyChanging("fone_secundario");
                _fone_secundario = StructuralObject.SetValidValue(value, true, "fone_secundario");
                ReportPropertyChanged("fone_secundario");
            }
        }
        private string _fone_secundario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string mail_clientepacto
        {
            get { return _mail_clientepacto; }
            set
            {
                ReportPropertyChanging("mail_clientepacto");
                _mail_clientepacto = StructuralObject.SetValidValue(value, true, "mail_clientepacto");
                ReportPropertyChanged("mail_clientepacto");
            }
        }
        private string _mail_clientepacto;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nome_contato
        {
            get { return _nome_contato; }
            set
            {
                ReportPropertyChanging("nome_contato");
                _nome_contato = StructuralObject.SetValidValue(value, true, "nome_contato");
                ReportPropertyChanged("nome_contato");
            }
        }
        private string _nome_contato;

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
        public string nome_razao_social
        {
            get { return _nome_razao_social; }
            set
            {
                ReportPropertyChanging("nome_razao_social");
                _nome_razao_social = StructuralObject.SetValidValue(value, true, "nome_razao_social");
                ReportPropertyChanged("nome_razao_social");
            }
        }
        private string _nome_razao_social;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_cnpj
        {
            get { return _nume_cnpj; }
            set
            {
                ReportPropertyChanging("nume_cnpj");
                _nume_cnpj = StructuralObject.SetValidValue(value, true, "nume_cnpj");
                ReportPropertyChanged("nume_cnpj");
            }
        }
        private string _nume_cnpj;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_ie
        {
            get { return _nume_ie; }
            set
            {
                ReportPropertyChanging("nume_ie");
                _nume_ie = StructuralObject.SetValidValue(value, true, "nume_ie");
                ReportPropertyChanged("nume_ie");
            }
        }
        private string _nume_ie;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_cash
        {
            get { return _vali_licenca_cash; }
            set
            {
                ReportPropertyChanging("vali_licenca_cash");
                _vali_licenca_cash = StructuralObject.SetValidValue(value, true, "vali_licenca_cash");
                ReportPropertyChanged("vali_licenca_cash");
            }
        }
        private string _vali_licenca_cash;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_contacerta
        {
            get { return _vali_licenca_contacerta; }
            set
            {
                ReportPropertyChanging("vali_licenca_contacerta");
                _vali_licenca_contacerta = StructuralObject.SetValidValue(value, true, "vali_licenca_contacerta");
                ReportPropertyChanged("vali_licenca_contacerta");
            }
        }
        private string _vali_licenca_contacerta;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_epark
        {
            get { return _vali_licenca_epark; }
            set
            {
                ReportPropertyChanging("vali_licenca_epark");
                _vali_licenca_epark = StructuralObject.SetValidValue(value, true, "vali_licenca_epark");
                ReportPropertyChanged("vali_licenca_epark");
            }
        }
        private string _vali_licenca_epark;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_farms
        {
            get { return _vali_licenca_farms; }
            set
            {
                ReportPropertyChanging("vali_licenca_farms");
                _vali_licenca_farms = StructuralObject.SetValidValue(value, true, "vali_licenca_farms");
                ReportPropertyChanged("vali_licenca_farms");
            }
        }
        private string _vali_licenca_farms;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_frota
        {
            get { return _vali_licenca_frota; }
            set
            {
                ReportPropertyChanging("vali_licenca_frota");
                _vali_licenca_frota = StructuralObject.SetValidValue(value, true, "vali_licenca_frota");
                ReportPropertyChanged("vali_licenca_frota");
            }
        }
        private string _vali_licenca_frota;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_gdoc
        {
            get { return _vali_licenca_gdoc; }
            set
            {
                ReportPropertyChanging("vali_licenca_gdoc");
                _vali_licenca_gdoc = StructuralObject.SetValidValue(value, true, "vali_licenca_gdoc");
                ReportPropertyChanged("vali_licenca_gdoc");
            }
        }
        private string _vali_licenca_gdoc;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_gourmet
        {
            get { return _vali_licenca_gourmet; }
            set
            {
                ReportPropertyChanging("vali_licenca_gourmet");
                _vali_licenca_gourmet = StructuralObject.SetValidValue(value, true, "vali_licenca_gourmet");
                ReportPropertyChanged("vali_licenca_gourmet");
            }
        }
        private string _vali_licenca_gourmet;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_personal
        {
            get { return _vali_licenca_personal; }
            set
            {
                ReportPropertyChanging("vali_licenca_personal");
                _vali_licenca_personal = StructuralObject.SetValidValue(value, true, "vali_licenca_personal");
                ReportPropertyChanged("vali_licenca_personal");
            }
        }
        private string _vali_licenca_personal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_sawer
        {
            get { return _vali_licenca_sawer; }
            set
            {
                ReportPropertyChanging("vali_licenca_sawer");
                _vali_licenca_sawer = StructuralObject.SetValidValue(value, true, "vali_licenca_sawer");
                ReportPropertyChanged("vali_licenca_sawer");
            }
        }
        private string _vali_licenca_sawer;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_supra
        {
            get { return _vali_licenca_supra; }
            set
            {
                ReportPropertyChanging("vali_licenca_supra");
                _vali_licenca_supra = StructuralObject.SetValidValue(value, true, "vali_licenca_supra");
                ReportPropertyChanged("vali_licenca_supra");
            }
        }
        private string _vali_licenca_supra;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_suprapdv
        {
            get { return _vali_licenca_suprapdv; }
            set
            {
                ReportPropertyChanging("vali_licenca_suprapdv");
                _vali_licenca_suprapdv = StructuralObject.SetValidValue(value, true, "vali_licenca_suprapdv");
                ReportPropertyChanged("vali_licenca_suprapdv");
            }
        }
        private string _vali_licenca_suprapdv;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string vali_licenca_syvovio
        {
            get { return _vali_licenca_syvovio; }
            set
            {
                ReportPropertyChanging("vali_licenca_syvovio");
                _vali_licenca_syvovio = StructuralObject.SetValidValue(value, true, "vali_licenca_syvovio");
                ReportPropertyChanged("vali_licenca_syvovio");
            }
        }
        private string _vali_licenca_syvovio;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_versao_contacerta
        {
            get { return _nume_versao_contacerta; }
            set
            {
                ReportPropertyChanging("nume_versao_contacerta");
                _nume_versao_contacerta = StructuralObject.SetValidValue(value, true, "nume_versao_contacerta");
                ReportPropertyChanged("nume_versao_contacerta");
            }
        }
        private string _nume_versao_contacerta;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_versao_gdoc
        {
            get { return _nume_versao_gdoc; }
            set
            {
                ReportPropertyChanging("nume_versao_gdoc");
                _nume_versao_gdoc = StructuralObject.SetValidValue(value, true, "nume_versao_gdoc");
                ReportPropertyChanged("nume_versao_gdoc");
            }
        }
        private string _nume_versao_gdoc;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_versao_gourmet
        {
            get { return _nume_versao_gourmet; }
            set
            {
                ReportPropertyChanging("nume_versao_gourmet");
                _nume_versao_gourmet = StructuralObject.SetValidValue(value, true, "nume_versao_gourmet");
                ReportPropertyChanged("nume_versao_gourmet");
            }
        }
        private string _nume_versao_gourmet;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_versao_instalada
        {
            get { return _nume_versao_instalada; }
            set
            {
                ReportPropertyChanging("nume_versao_instalada");
                _nume_versao_instalada = StructuralObject.SetValidValue(value, true, "nume_versao_instalada");
                ReportPropertyChanged("nume_versao_instalada");
            }
        }
        private string _nume_versao_instalada;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string nume_versao_personal
        {
            get { return _nume_versao_personal; }
            set
            {
                ReportPropertyChanging("nume_versao_personal");
                _nume_versao_personal = StructuralObject.SetValidValue(value, true, "nume_versao_personal");
                ReportPropertyChanged("nume_versao_personal");
            }
        }
        private string _nume_versao_personal;

        #endregion
    }
}
