using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the justification dialog asks for, and the text it gives back in Texto.
    /// </summary>
    public class JustificativaDTO
    {
        public string Titulo { get; set; }
        public int ComprimentoMinimo { get; set; }
        public bool IsTextoObrigatorio { get; set; }
        /// <summary>
        /// Enter starts a new line of the text instead of confirming.
        /// </summary>
        public bool IsAceitarReturn { get; set; }
        public string Texto { get; set; }

        /// <summary>
        /// The dialog's rule: a required text must be given, and a text given must have at least
        /// ComprimentoMinimo characters; then it becomes Texto, trimmed.
        /// </summary>
        public void Confirma(string texto)
        {
            texto = texto?.Trim() ?? string.Empty;
            if (IsTextoObrigatorio && texto.Length == 0)
                throw new Exception("Informe o texto!");
            if (texto.Length > 0 && texto.Length < ComprimentoMinimo)
                throw new Exception($"O texto deve conter pelo menos {ComprimentoMinimo} caracteres!");
            Texto = texto;
        }
    }
}
