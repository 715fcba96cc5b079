/*
 * Contract for an automatic movement run by ExecutaMovimento, returning a string.
 */
using Titanium;

namespace Titanium
{
    public interface IMovimentoAutomatico
    {
        string ExecutaMovimento();
    }
}
