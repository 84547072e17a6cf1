/*
 * Keeps the signed-in user's credentials and session in static properties and reads saved
 * preferences by name, converting their invariant-culture text to the type asked for. A preference
 * that is missing, null or empty gives the default. Text that fails to parse throws from the
 * parser. SetPreferencia saves to the server before it changes the local copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace Facilities.classes
{
    /// <summary>
    /// The signed-in user's session: who it is, what it may open, and the preferences it saved
    /// on the server (kept as invariant-culture text).
    /// </summary>
    public static class Login
    {
        public static CredenciaisDTO Credenciais { get; set; }
        public static SessaoDTO Session { get; set; }
        public static string SessionId => Session?.SessionId;
        public static UsuarioDTO Usuario => Session?.Usuario;
        /// <summary>
        /// Throws when no session or user is set, unlike the members above, which give null.
        /// </summary>
        public static int IdUsuario => Usuario.Id;

        /// <summary>
        /// With no session, every privilege is refused.
        /// </summary>
        public static bool PodeAcessar(int privilegio) => Session != null && Session.Privilegios.Contains(privilegio);

        public static string GetPreferencia(string nome, string padrao = null)
        {
            return Session != null && Session.Preferencias.TryGetValue(nome, out var valor) && valor != null ? valor : padrao;
        }

        public static bool GetPreferenciaAsBool(string nome, bool padrao = false) => converte(nome, bool.Parse, padrao);

        public static int GetPreferenciaAsInt(string nome, int padrao = 0) => converte(nome, t => int.Parse(t, CultureInfo.InvariantCulture), padrao);

        public static int? GetPreferenciaAsInt(string nome, int? padrao) => converte(nome, t => (int?)int.Parse(t, CultureInfo.InvariantCulture), padrao);

        public static decimal GetPreferenciaAsDecimal(string nome, decimal padrao = 0m) => converte(nome, t => decimal.Parse(t, CultureInfo.InvariantCulture), padrao);

        /// <summary>
        /// The text "3,7,12" gives [3, 7, 12]. Each part is parsed in the current culture, and an
        /// empty part throws.
        /// </summary>
        public static List<int> GetPreferenciaAsIntList(string nome, List<int> padrao) => converte(nome, t => t.Split(',').Select(int.Parse).ToList(), padrao);

        public static DateTime? GetPreferenciaAsNullableDateTime(string nome) => converte(nome, t => (DateTime?)DateTime.Parse(t, CultureInfo.InvariantCulture), null);

        /// <summary>
        /// Saves the preference on the server first, so a refusal leaves the session unchanged.
        /// </summary>
        public static void SetPreferencia(string nome, object valor)
        {
            // The decimal 1.5 becomes "1.5" and true becomes "True", forms that the getters here
            // parse back.
            var texto = Convert.ToString(valor, CultureInfo.InvariantCulture);
            RestClient.Post("AutenticacaoAPI/SalvaPreferencia", new KeyValuePair<string, string>(nome, texto));
            Session.Preferencias[nome] = texto;
        }

        private static T converte<T>(string nome, Func<string, T> conversao, T padrao)
        {
            var texto = GetPreferencia(nome);
            // Only null or empty text falls back to the default. Any other text goes to the
            // converter, which throws if it cannot parse it.
            return string.IsNullOrEmpty(texto) ? padrao : conversao(texto);
        }
    }
}
