-- Stored procedures that EstruturaBase.VerificaEstrutura calls for every Tabela of the Estrutura classes.
-- A new database needs them once: mysql <database> < ProcedimentosEstrutura.sql
-- Parameter names are the ones VerificaEstrutura passes (MySql.Data matches "@nomeSchema" to nomeSchema).

DELIMITER $$

DROP PROCEDURE IF EXISTS CriaTabela$$
CREATE PROCEDURE CriaTabela(IN nomeSchema VARCHAR(64), IN nomeTabela VARCHAR(64), IN nomeChave VARCHAR(64), IN definicaoChave VARCHAR(255))
BEGIN
    SET @comando = CONCAT('CREATE TABLE IF NOT EXISTS `', nomeSchema, '`.`', nomeTabela, '` (`', nomeChave, '` ', definicaoChave, ', PRIMARY KEY (`', nomeChave, '`))');
    PREPARE instrucao FROM @comando;
    EXECUTE instrucao;
    DEALLOCATE PREPARE instrucao;
END$$

-- MODIFY brings an existing column to its definition and keeps its indexes, so the key column stays the
-- PRIMARY KEY that AUTO_INCREMENT needs.
DROP PROCEDURE IF EXISTS AdicionaColuna$$
CREATE PROCEDURE AdicionaColuna(IN nomeSchema VARCHAR(64), IN nomeTabela VARCHAR(64), IN nomeCampo VARCHAR(64), IN definicaoCampo VARCHAR(255))
BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.COLUMNS
               WHERE TABLE_SCHEMA = nomeSchema AND TABLE_NAME = nomeTabela AND COLUMN_NAME = nomeCampo) THEN
        SET @comando = CONCAT('ALTER TABLE `', nomeSchema, '`.`', nomeTabela, '` MODIFY `', nomeCampo, '` ', definicaoCampo);
    ELSE
        SET @comando = CONCAT('ALTER TABLE `', nomeSchema, '`.`', nomeTabela, '` ADD `', nomeCampo, '` ', definicaoCampo);
    END IF;
    PREPARE instrucao FROM @comando;
    EXECUTE instrucao;
    DEALLOCATE PREPARE instrucao;
END$$

-- nomeCampos is the ';'-joined list of the columns the table keeps (with a trailing ';').
DROP PROCEDURE IF EXISTS RemoveColunasInexistentes$$
CREATE PROCEDURE RemoveColunasInexistentes(IN nomeSchema VARCHAR(64), IN nomeTabela VARCHAR(64), IN nomeCampos TEXT)
BEGIN
    DECLARE coluna VARCHAR(64);
    REPEAT
        SET coluna = (SELECT COLUMN_NAME FROM information_schema.COLUMNS
                      WHERE TABLE_SCHEMA = nomeSchema AND TABLE_NAME = nomeTabela
                        AND FIND_IN_SET(COLUMN_NAME, REPLACE(nomeCampos, ';', ',')) = 0 LIMIT 1);
        IF coluna IS NOT NULL THEN
            SET @comando = CONCAT('ALTER TABLE `', nomeSchema, '`.`', nomeTabela, '` DROP `', coluna, '`');
            PREPARE instrucao FROM @comando;
            EXECUTE instrucao;
            DEALLOCATE PREPARE instrucao;
        END IF;
    UNTIL coluna IS NULL END REPEAT;
END$$

DELIMITER ;
