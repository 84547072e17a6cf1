/*
 * Holds a named system setting as text; ValorAsBool is false unless Valor parses as true.
 */
namespace DataTransfer.DTO
{
    public class ParametroDeSistemaDTO
    {
        public string Nome { get; set; }
        public string Valor { get; set; }

        public bool ValorAsBool => bool.TryParse(Valor, out var valor) && valor;
    }
}
