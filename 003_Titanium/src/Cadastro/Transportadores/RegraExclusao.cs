namespace Titanium.Cadastro.Transportadores
{
    using System.Linq;

    public class RegraExclusao : Titanium.Utilitarios.RegraExclusaoCreator
    {
        /// <summary>
        /// Constructing this adds the rule to the shared rule list. Each construction adds another
        /// copy of it.
        /// </summary>
        public RegraExclusao()
        {
            // adiciona uma regra para impedir a exclusão de uma transportadora usada no cadastro de um transportador
            Utilitarios.GerenciadorExclusao.RegrasExclusao.Add(delegate (object itemAVerificar)
            {
                // esse item a ser excluído não é uma Transportadora, retorna vazio
                if (!(itemAVerificar is geral_transportadora))
                {
                    // Rules run for every item being deleted. An empty string means "no objection"
                    // for item types this rule does not handle.
                    return "";
                }

                // guarda a referência em uma variável fortemente tipada
                var transportadora = itemAVerificar as geral_transportadora;

                var msg = "";

                // A separate context reads what is already in the database, apart from any unsaved
                // changes on screen.
                var context = new Titanium.TitaniumEntidades(Login.ConexaoStringTitanium);

                // verifica se a transportadora está em uso no cadastro do transportador
                foreach (var item in context.geral_transportador.Where(p => p.codi_transportadora == transportadora.codi_transportadora))
                {
                    // Every match overwrites the message, so when several drivers use the company,
                    // only the last one read is named.
                    msg = "Transportadora usada no Cadastro do Transportador " + item.nome_transportador;
                }

                // caso msg != "", o item não poderá ser excluído e o erro será exibido para o usuário.
                return msg;
            });
        }
    }
}
