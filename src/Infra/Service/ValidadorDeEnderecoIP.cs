using System.Linq;

namespace Infra.Service
{
    /// <summary>
    /// Checks an IPv4 address written as four numbers from 0 to 255 separated by dots.
    /// </summary>
    public class ValidadorDeEnderecoIP
    {
        public bool Valida(string endereco)
        {
            var partes = endereco?.Trim().Split('.');
            return partes?.Length == 4 && partes.All(p => p.Length > 0 && p.Length <= 3 && p.All(char.IsDigit) && int.Parse(p) <= 255);
        }
    }
}
