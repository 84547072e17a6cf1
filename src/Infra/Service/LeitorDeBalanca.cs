using System;
using System.Globalization;
using System.Text.RegularExpressions;
using DataTransfer.DTO;

namespace Infra.Service
{
    /// <summary>
    /// Reads the weight a scale sends, in kg, corrected by the scale's coefficient. Each reader
    /// connects in its own way and hands its lines to interpreta.
    /// </summary>
    public abstract class LeitorDeBalanca
    {
        /// <summary>
        /// How long the scale may take to connect and to send a line.
        /// </summary>
        protected const int Espera = 5000;

        private static readonly Regex numero = new Regex(@"[-+]?\d+(?:[.,]\d+)?");

        public abstract decimal LePeso(BalancaDTO balanca);

        /// <summary>
        /// "Linha": the first line with a number gives the weight; a null line means the scale
        /// stopped sending.
        /// </summary>
        protected static decimal interpreta(BalancaDTO balanca, Func<string> leLinha)
        {
            if (balanca.PadraoDeLeitura != "Linha")
                throw new Exception($"Padrão de leitura não suportado: {balanca.PadraoDeLeitura}");
            for (var linha = leLinha(); linha != null; linha = leLinha())
            {
                var encontrado = numero.Match(linha);
                if (encontrado.Success)
                    return decimal.Parse(encontrado.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture) * balanca.CoeficienteDeCorrecao;
            }
            throw new Exception("A balança não enviou o peso!");
        }
    }
}
