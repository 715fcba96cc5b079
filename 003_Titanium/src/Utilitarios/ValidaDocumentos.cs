using System.Globalization;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    // A blank value passes: whether the field is required is the control's RejeitaNulo.

    public class ValidaCPF : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return string.IsNullOrWhiteSpace(value as string) || ValidacaoDocumento.CpfValido((string)value)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "CPF inválido.");
        }
    }

    public class ValidaCNPJ : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return string.IsNullOrWhiteSpace(value as string) || ValidacaoDocumento.CnpjValido((string)value)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "CNPJ inválido.");
        }
    }

    public class ValidaPIS : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return string.IsNullOrWhiteSpace(value as string) || ValidacaoDocumento.PisValido((string)value)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "PIS inválido.");
        }
    }

    public class ValidaInscricaoEstadual : ValidationRule
    {
        /// <summary>
        /// Sigla da UF cujas regras se aplicam (SP, MG...).
        /// </summary>
        public string AbreviacaoUf { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return string.IsNullOrWhiteSpace(value as string) || ValidacaoDocumento.InscricaoEstadualValida((string)value, AbreviacaoUf)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "Inscrição Estadual inválida para a UF " + AbreviacaoUf + ".");
        }
    }
}
