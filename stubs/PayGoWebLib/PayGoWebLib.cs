// Stand-in for the PayGo TEF client library (card payments; not served). No payment service is
// reached: every transaction and every pending confirmation is declined.
namespace Titanium.Utilitarios.TefPayGo.PayGoWebLib
{
    public static class Enums
    {
        public enum E_PWOPER
        {
            PWOPER_INSTALL,
            PWOPER_CONFIG,
            PWOPER_ADMIN,
            PWOPER_SALE
        }

        public enum E_PWCNF : uint
        {
            PWCNF_REV_ABORT
        }
    }

    public static class Interop
    {
        /// <summary>Non-zero result: declined.</summary>
        public const int PWRET_RECUSADO = -1;

        public static int PW_iConfirmation(uint confirmacao, string docFiscal, string referenciaLocal, string nsuExterno, string idLocal, string codigoAutorizacao)
        {
            return PWRET_RECUSADO;
        }
    }

    public class PGWLib
    {
        public int ExecutaTransacao(string operacao, int valor)
        {
            return Interop.PWRET_RECUSADO;
        }
    }
}

// The caller names ConfirmationWindow through this namespace.
namespace PayGoWebLib
{
    using Titanium.Utilitarios.TefPayGo.PayGoWebLib;

    public class ConfirmationWindow
    {
        /// <summary>Asks nothing: the action passed in stays as it is.</summary>
        public bool? ShowDialog(ref Enums.E_PWCNF acao)
        {
            return false;
        }
    }
}
