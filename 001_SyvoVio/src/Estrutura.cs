/*
 * Builds an in-memory description of nine database tables as a list of Tabela objects, each filled
 * with Campo entries that pair a column name with its SQL type text. The constructor does all the
 * work: each table is created as a local, its columns are added in the order they should appear,
 * and the table is then appended to Tabelas. Each table gets exactly one Campo whose third
 * argument is true, always its first column and always the one whose type text holds
 * AUTO_INCREMENT. The type strings carry defaults and NOT NULL rules inline, so a change to a
 * column's type or default is made in that string.
 */
using System;
using Titanium;
using System.Collections.Generic;

namespace SyvoVio
{

    /// <summary>
    /// Has no state but Tabelas, so every new instance builds a fresh, independent list.
    /// </summary>
    public class Estrutura
    {
        /// <summary>
        /// Filled only by the constructor, in the order t through t9. It is a public mutable field,
        /// so callers can add or remove tables after construction.
        /// </summary>
        public List<Tabela> Tabelas = new List<Tabela>();
        /// <summary>
        /// The order of the Campos.Add calls is the column order of each table, and the order of
        /// the Tabelas.Add calls is the table order.
        /// </summary>
        public Estrutura()
        {
            // Every table in this constructor is created with the same second and third arguments,
            // "" and false.
            Tabela t = new Tabela("syvovio_motorista_taxi", "", false);
            // The only true third argument in this table; every table follows the same pattern of
            // one true column placed first and typed AUTO_INCREMENT.
            t.Campos.Add(new Campo("codi_motorista_taxi", "smallint AUTO_INCREMENT", true));
            // Every table except syvovio_reajuste_tabela_backup has codi_empresa as its second
            // column, always smallint.
            t.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t.Campos.Add(new Campo("nume_motorista_taxi", "smallint not null default 0", false));
            t.Campos.Add(new Campo("nome_motorista_taxi", "varchar(45) ", false));
            t.Campos.Add(new Campo("ende_logradouro", "varchar(150) ", false));
            t.Campos.Add(new Campo("ende_nume", "varchar(5) ", false));
            t.Campos.Add(new Campo("ende_bairro", "varchar(45) ", false));
            t.Campos.Add(new Campo("ende_complemento", "varchar(10)", false));
            // Same smallint type as codi_municipio on syvovio_rota.
            t.Campos.Add(new Campo("codi_municipio", "smallint", false));
            t.Campos.Add(new Campo("ende_cep", "varchar(45) ", false));
            t.Campos.Add(new Campo("fone_primario", "varchar(15) ", false));
            t.Campos.Add(new Campo("fone_secundario", "varchar(15) ", false));
            t.Campos.Add(new Campo("fone_celular", "varchar(15) ", false));
            t.Campos.Add(new Campo("mail_motorista_taxi", "varchar(45) ", false));
            t.Campos.Add(new Campo("ncnh_motorista_taxi", "varchar(11) ", false));
            t.Campos.Add(new Campo("data_vencimento_cnh", "date ", false));
            t.Campos.Add(new Campo("data_cadastro", "date ", false));
            t.Campos.Add(new Campo("esta_inativo", "BOOLEAN ", false));
            t.Campos.Add(new Campo("data_inativo", "date ", false));
            t.Campos.Add(new Campo("obse_motorista_taxi", "varchar(150) ", false));
            t.Campos.Add(new Campo("path_imagem", "varchar(200)", false));
            this.Tabelas.Add(t);
            // Its codi_motorista_taxi and codi_veiculo_taxi columns are smallint, matching the
            // AUTO_INCREMENT columns of syvovio_motorista_taxi and syvovio_veiculo_taxi.
            Tabela t2 = new Tabela("syvovio_plantao", "", false);
            // The shift, adjustment, ticket and validity tables use int counters, while drivers,
            // routes and vehicles use smallint.
            t2.Campos.Add(new Campo("codi_plantao", "int AUTO_INCREMENT", true));
            t2.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t2.Campos.Add(new Campo("codi_motorista_taxi", "smallint", false));
            t2.Campos.Add(new Campo("codi_veiculo_taxi", "smallint", false));
            t2.Campos.Add(new Campo("codi_usuario", "smallint", false));
            t2.Campos.Add(new Campo("data_inicio", "date", false));
            t2.Campos.Add(new Campo("hora_inicio", "time", false));
            t2.Campos.Add(new Campo("data_termino", "date", false));
            t2.Campos.Add(new Campo("hora_termino", "time", false));
            // The same "boolean not null default false" text appears on the shift, adjustment,
            // both ticket and validity tables, so a new row is not cancelled unless set.
            t2.Campos.Add(new Campo("stat_cancelado", "boolean not null default false", false));
            this.Tabelas.Add(t2);
            // Shares nome_motivo varchar(20) and the stat_cancelado default with
            // syvovio_vigencia_bandeira2.
            Tabela t3 = new Tabela("syvovio_reajuste_tabela", "", false);
            t3.Campos.Add(new Campo("codi_reajuste_tabela", "int AUTO_INCREMENT", true));
            t3.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t3.Campos.Add(new Campo("codi_usuario", "smallint", false));
            t3.Campos.Add(new Campo("nome_motivo", "varchar(20)", false));
            t3.Campos.Add(new Campo("data_reajuste", "date", false));
            t3.Campos.Add(new Campo("hora_reajuste", "time", false));
            // Decimal(5,2) holds five digits with two after the point, so the largest percentage
            // it stores is 999.99.
            t3.Campos.Add(new Campo("perc_acrescimo", "Decimal(5,2) not null default 0", false));
            t3.Campos.Add(new Campo("perc_reducao", "Decimal(5,2) not null default 0", false));
            t3.Campos.Add(new Campo("stat_cancelado", "boolean not null default false", false));
            this.Tabelas.Add(t3);
            // Has no codi_empresa; its codi_reajuste_tabela is int to match the counter on
            // syvovio_reajuste_tabela, and codi_rota is smallint to match syvovio_rota.
            Tabela t4 = new Tabela("syvovio_reajuste_tabela_backup", "", false);
            t4.Campos.Add(new Campo("codi_reajuste_tabela_backup", "int AUTO_INCREMENT", true));
            t4.Campos.Add(new Campo("codi_reajuste_tabela", "int", false));
            t4.Campos.Add(new Campo("codi_rota", "smallint", false));
            // Same type and default as the matching columns on syvovio_rota, so saved values
            // copy back without rounding or overflow.
            t4.Campos.Add(new Campo("valo_bandeira_1", "Decimal(10,2) not null default 0", false));
            t4.Campos.Add(new Campo("valo_bandeira_2", "Decimal(10,2) not null default 0", false));
            this.Tabelas.Add(t4);
            // Each route has two fare values, and both ticket tables reference a route through a
            // smallint codi_rota.
            Tabela t5 = new Tabela("syvovio_rota", "", false);
            t5.Campos.Add(new Campo("codi_rota", "smallint AUTO_INCREMENT", true));
            t5.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t5.Campos.Add(new Campo("nume_rota", "smallint default 0", false));
            t5.Campos.Add(new Campo("nome_rota", "varchar(45)", false));
            t5.Campos.Add(new Campo("soli_destino", "boolean not null default 0", false));
            // Decimal(10,2) holds up to eight digits before the point, so the largest value is
            // 99999999.99.
            t5.Campos.Add(new Campo("valo_bandeira_1", "Decimal(10,2) not null default 0", false));
            t5.Campos.Add(new Campo("valo_bandeira_2", "Decimal(10,2) not null default 0", false));
            t5.Campos.Add(new Campo("codi_municipio", "smallint", false));
            this.Tabelas.Add(t5);
            // Stores date and time in separate date and time columns, as the shift, adjustment and
            // validity tables also do.
            Tabela t6 = new Tabela("syvovio_ticket_corrida", "", false);
            t6.Campos.Add(new Campo("codi_ticket_corrida", "int AUTO_INCREMENT", true));
            t6.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t6.Campos.Add(new Campo("codi_usuario", "smallint", false));
            t6.Campos.Add(new Campo("data_ticket", "date", false));
            t6.Campos.Add(new Campo("hora_ticket", "time", false));
            t6.Campos.Add(new Campo("codi_motorista_taxi", "smallint", false));
            t6.Campos.Add(new Campo("codi_veiculo_taxi", "smallint", false));
            t6.Campos.Add(new Campo("codi_rota", "smallint", false));
            // Same varchar(45) length as nome_rota on syvovio_rota, so a route name copied here
            // always fits.
            t6.Campos.Add(new Campo("desc_rota", "varchar(45)", false));
            // Defaults to 0 and is not null, so a ticket saved without a passenger count reads as
            // zero, not null.
            t6.Campos.Add(new Campo("qtde_passageiro", "smallint not null default 0", false));
            // Defaults to 1, so a ticket saved without a fare level counts as the first level;
            // valo_bandeira_1 and valo_bandeira_2 on syvovio_rota hold the two levels.
            t6.Campos.Add(new Campo("tipo_bandeira", "smallint not null default 1", false));
            // The three money columns share Decimal(10,2) with a zero default, matching
            // valo_bandeira_1 and valo_bandeira_2 on syvovio_rota.
            t6.Campos.Add(new Campo("valo_tabela", "Decimal(10,2) not null default 0", false));
            t6.Campos.Add(new Campo("valo_desconto", "Decimal(10,2) not null default 0", false));
            t6.Campos.Add(new Campo("valo_liquido", "Decimal(10,2) not null default 0", false));
            t6.Campos.Add(new Campo("stat_cancelado", "boolean not null default false", false));
            this.Tabelas.Add(t6);
            // Its counter is its own AUTO_INCREMENT column, separate from the one on
            // syvovio_ticket_corrida.
            Tabela t7 = new Tabela("syvovio_ticket_corrida_base", "", false);
            // Same columns, types and defaults as syvovio_ticket_corrida; a column changed in
            // one ticket table needs the same change here, or rows no longer line up between the
            // two.
            t7.Campos.Add(new Campo("codi_ticket_corrida", "int AUTO_INCREMENT", true));
            t7.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t7.Campos.Add(new Campo("codi_usuario", "smallint", false));
            t7.Campos.Add(new Campo("data_ticket", "date", false));
            t7.Campos.Add(new Campo("hora_ticket", "time", false));
            t7.Campos.Add(new Campo("codi_motorista_taxi", "smallint", false));
            t7.Campos.Add(new Campo("codi_veiculo_taxi", "smallint", false));
            t7.Campos.Add(new Campo("codi_rota", "smallint", false));
            t7.Campos.Add(new Campo("desc_rota", "varchar(45)", false));
            t7.Campos.Add(new Campo("qtde_passageiro", "smallint not null default 0", false));
            t7.Campos.Add(new Campo("tipo_bandeira", "smallint not null default 1", false));
            t7.Campos.Add(new Campo("valo_tabela", "Decimal(10,2) not null default 0", false));
            t7.Campos.Add(new Campo("valo_desconto", "Decimal(10,2) not null default 0", false));
            t7.Campos.Add(new Campo("valo_liquido", "Decimal(10,2) not null default 0", false));
            t7.Campos.Add(new Campo("stat_cancelado", "boolean not null default false", false));
            this.Tabelas.Add(t7);
            Tabela t8 = new Tabela("syvovio_veiculo_taxi", "", false);
            t8.Campos.Add(new Campo("codi_veiculo_taxi", "smallint AUTO_INCREMENT", true));
            t8.Campos.Add(new Campo("codi_empresa", "smallint", false));
            // Not null with default 0, the same rule as nume_motorista_taxi on the driver table.
            t8.Campos.Add(new Campo("nume_veiculo_taxi", "smallint not null default 0", false));
            t8.Campos.Add(new Campo("desc_veiculo_taxi", "varchar(45)", false));
            t8.Campos.Add(new Campo("afab_veiculo_taxi", "varchar(9)", false));
            t8.Campos.Add(new Campo("mode_veiculo_taxi", "varchar(25)", false));
            // In SQL, char with no length means a single character.
            t8.Campos.Add(new Campo("tipo_combustivel", "char", false));
            t8.Campos.Add(new Campo("nume_chassi", "varchar(17)", false));
            t8.Campos.Add(new Campo("nume_renavam", "varchar(17)", false));
            t8.Campos.Add(new Campo("nume_alvara", "varchar(10)", false));
            t8.Campos.Add(new Campo("obse_veiculo_taxi", "varchar(150)", false));
            t8.Campos.Add(new Campo("plac_veiculo", "varchar(7)", false));
            // Unlike most numeric columns here, this one and the columns that follow have no
            // default and no NOT NULL, so they stay null until set.
            t8.Campos.Add(new Campo("hora_km_atual", "decimal(10,2)", false));
            t8.Campos.Add(new Campo("data_inicio", "Date", false));
            t8.Campos.Add(new Campo("valo_aquisicao", "Decimal(10,2)", false));
            t8.Campos.Add(new Campo("vida_util_meses", "smallint", false));
            t8.Campos.Add(new Campo("data_baixa", "Date", false));
            this.Tabelas.Add(t8);
            // Holds a start and an end as separate date and time columns, the same layout as
            // syvovio_plantao, plus a cancelled flag.
            Tabela t9 = new Tabela("syvovio_vigencia_bandeira2", "", false);
            t9.Campos.Add(new Campo("codi_vigencia_bandeira2", "int AUTO_INCREMENT", true));
            t9.Campos.Add(new Campo("codi_empresa", "smallint", false));
            t9.Campos.Add(new Campo("codi_usuario", "smallint", false));
            t9.Campos.Add(new Campo("nome_motivo", "varchar(20)", false));
            t9.Campos.Add(new Campo("data_inicio", "date", false));
            t9.Campos.Add(new Campo("hora_inicio", "time", false));
            t9.Campos.Add(new Campo("data_termino", "date", false));
            t9.Campos.Add(new Campo("hora_termino", "time", false));
            t9.Campos.Add(new Campo("stat_cancelado", "boolean not null default false", false));
            // Last of the nine tables; anything appended to Tabelas after construction comes after
            // it.
            this.Tabelas.Add(t9);

        }
    }
}
