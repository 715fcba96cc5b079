using System.Data.Objects;

namespace SyvoVio
{
    #region Contextos
    
    public partial class SyvoVioEntidades : global::System.Data.Objects.ObjectContext
    {
        #region Construtores
    
        /// <summary>
        /// Inicializa um novo objeto SyvoVioEntidades usando a cadeia de conexão encontrada na seção 'SyvoVioEntidades' do arquivo de configuração do aplicativo.
        /// </summary>
        public SyvoVioEntidades() : base("name=SyvoVioEntidades", "SyvoVioEntidades")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Inicializa um novo objeto SyvoVioEntidades.
        /// </summary>
        public SyvoVioEntidades(string connectionString) : base(connectionString, "SyvoVioEntidades")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Inicializa um novo objeto SyvoVioEntidades.
        /// </summary>
        public SyvoVioEntidades(global::System.Data.EntityClient.EntityConnection connection) : base(connection, "SyvoVioEntidades")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        #endregion

        partial void OnContextCreated();

        #region Propriedades ObjectSet
        private ObjectSet<syvovio_veiculo_taxi> _syvovio_veiculo_taxi;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_veiculo_taxi.
        /// </summary>
        public ObjectSet<syvovio_veiculo_taxi> syvovio_veiculo_taxi
        {
            get
            {
                if ((_syvovio_veiculo_taxi == null))
                {
                    _syvovio_veiculo_taxi = base.CreateObjectSet<syvovio_veiculo_taxi>("syvovio_veiculo_taxi");
                }
                return _syvovio_veiculo_taxi;
            }
        }

        private ObjectSet<syvovio_motorista_taxi> _syvovio_motorista_taxi;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_motorista_taxi.
        /// </summary>
        public ObjectSet<syvovio_motorista_taxi> syvovio_motorista_taxi
        {
            get
            {
                if ((_syvovio_motorista_taxi == null))
                {
                    _syvovio_motorista_taxi = base.CreateObjectSet<syvovio_motorista_taxi>("syvovio_motorista_taxi");
                }
                return _syvovio_motorista_taxi;
            }
        }

        private ObjectSet<syvovio_rota> _syvovio_rota;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_rota.
        /// </summary>
        public ObjectSet<syvovio_rota> syvovio_rota
        {
            get
            {
                if ((_syvovio_rota == null))
                {
                    _syvovio_rota = base.CreateObjectSet<syvovio_rota>("syvovio_rota");
                }
                return _syvovio_rota;
            }
        }

        private ObjectSet<sistema_municipio> _sistema_municipio;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet sistema_municipio.
        /// </summary>
        public ObjectSet<sistema_municipio> sistema_municipio
        {
            get
            {
                if ((_sistema_municipio == null))
                {
                    _sistema_municipio = base.CreateObjectSet<sistema_municipio>("sistema_municipio");
                }
                return _sistema_municipio;
            }
        }

        private ObjectSet<syvovio_ticket_corrida> _syvovio_ticket_corrida;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_ticket_corrida.
        /// </summary>
        public ObjectSet<syvovio_ticket_corrida> syvovio_ticket_corrida
        {
            get
            {
                if ((_syvovio_ticket_corrida == null))
                {
                    _syvovio_ticket_corrida = base.CreateObjectSet<syvovio_ticket_corrida>("syvovio_ticket_corrida");
                }
                return _syvovio_ticket_corrida;
            }
        }

        private ObjectSet<syvovio_vigencia_bandeira2> _syvovio_vigencia_bandeira2;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_vigencia_bandeira2.
        /// </summary>
        public ObjectSet<syvovio_vigencia_bandeira2> syvovio_vigencia_bandeira2
        {
            get
            {
                if ((_syvovio_vigencia_bandeira2 == null))
                {
                    _syvovio_vigencia_bandeira2 = base.CreateObjectSet<syvovio_vigencia_bandeira2>("syvovio_vigencia_bandeira2");
                }
                return _syvovio_vigencia_bandeira2;
            }
        }

        private ObjectSet<sistema_usuario> _sistema_usuario;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet sistema_usuario.
        /// </summary>
        public ObjectSet<sistema_usuario> sistema_usuario
        {
            get
            {
                if ((_sistema_usuario == null))
                {
                    _sistema_usuario = base.CreateObjectSet<sistema_usuario>("sistema_usuario");
                }
                return _sistema_usuario;
            }
        }

        private ObjectSet<syvovio_plantao> _syvovio_plantao;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_plantao.
        /// </summary>
        public ObjectSet<syvovio_plantao> syvovio_plantao
        {
            get
            {
                if ((_syvovio_plantao == null))
                {
                    _syvovio_plantao = base.CreateObjectSet<syvovio_plantao>("syvovio_plantao");
                }
                return _syvovio_plantao;
            }
        }

        private ObjectSet<syvovio_reajuste_tabela> _syvovio_reajuste_tabela;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_reajuste_tabela.
        /// </summary>
        public ObjectSet<syvovio_reajuste_tabela> syvovio_reajuste_tabela
        {
            get
            {
                if ((_syvovio_reajuste_tabela == null))
                {
                    _syvovio_reajuste_tabela = base.CreateObjectSet<syvovio_reajuste_tabela>("syvovio_reajuste_tabela");
                }
                return _syvovio_reajuste_tabela;
            }
        }

        private ObjectSet<syvovio_reajuste_tabela_backup> _syvovio_reajuste_tabela_backup;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_reajuste_tabela_backup.
        /// </summary>
        public ObjectSet<syvovio_reajuste_tabela_backup> syvovio_reajuste_tabela_backup
        {
            get
            {
                if ((_syvovio_reajuste_tabela_backup == null))
                {
                    _syvovio_reajuste_tabela_backup = base.CreateObjectSet<syvovio_reajuste_tabela_backup>("syvovio_reajuste_tabela_backup");
                }
                return _syvovio_reajuste_tabela_backup;
            }
        }

        private ObjectSet<syvovio_ticket_corrida_base> _syvovio_ticket_corrida_base;

        /// <summary>
        /// ObjectSet subjacente para o EntitySet syvovio_ticket_corrida_base.
        /// </summary>
        public ObjectSet<syvovio_ticket_corrida_base> syvovio_ticket_corrida_base
        {
            get
            {
                if ((_syvovio_ticket_corrida_base == null))
                {
                    _syvovio_ticket_corrida_base = base.CreateObjectSet<syvovio_ticket_corrida_base>("syvovio_ticket_corrida_base");
                }
                return _syvovio_ticket_corrida_base;
            }
        }

        #endregion

        #region Adicionar a Métodos ObjectSet
    
        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_veiculo_taxi(syvovio_veiculo_taxi syvovio_veiculo_taxi)
        {
            base.AddObject("syvovio_veiculo_taxi", syvovio_veiculo_taxi);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_motorista_taxi(syvovio_motorista_taxi syvovio_motorista_taxi)
        {
            base.AddObject("syvovio_motorista_taxi", syvovio_motorista_taxi);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_rota(syvovio_rota syvovio_rota)
        {
            base.AddObject("syvovio_rota", syvovio_rota);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosistema_municipio(sistema_municipio sistema_municipio)
        {
            base.AddObject("sistema_municipio", sistema_municipio);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_ticket_corrida(syvovio_ticket_corrida syvovio_ticket_corrida)
        {
            base.AddObject("syvovio_ticket_corrida", syvovio_ticket_corrida);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_vigencia_bandeira2(syvovio_vigencia_bandeira2 syvovio_vigencia_bandeira2)
        {
            base.AddObject("syvovio_vigencia_bandeira2", syvovio_vigencia_bandeira2);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosistema_usuario(sistema_usuario sistema_usuario)
        {
            base.AddObject("sistema_usuario", sistema_usuario);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_plantao(syvovio_plantao syvovio_plantao)
        {
            base.AddObject("syvovio_plantao", syvovio_plantao);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_reajuste_tabela(syvovio_reajuste_tabela syvovio_reajuste_tabela)
        {
            base.AddObject("syvovio_reajuste_tabela", syvovio_reajuste_tabela);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_reajuste_tabela_backup(syvovio_reajuste_tabela_backup syvovio_reajuste_tabela_backup)
        {
            base.AddObject("syvovio_reajuste_tabela_backup", syvovio_reajuste_tabela_backup);
        }

        /// <summary>
        /// Método obsoleto para 'AddObject'.
        /// Consulte http://go.microsoft.com/fwlink/?LinkID=317304 para obter mais informações.
        /// </summary>
        public void AddTosyvovio_ticket_corrida_base(syvovio_ticket_corrida_base syvovio_ticket_corrida_base)
        {
            base.AddObject("syvovio_ticket_corrida_base", syvovio_ticket_corrida_base);
        }

        #endregion
    }

    #endregion

}
