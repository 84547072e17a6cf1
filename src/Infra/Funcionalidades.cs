namespace Infra
{
    /// <summary>
    /// The privileges (Login.PodeAcessar) of the screens that check them by name: the numbers
    /// the users of the server hold.
    /// </summary>
    public static class Funcionalidades
    {
        public const int IncluirFabricacao = 2621;
        public const int AlterarFabricacao = 2622;
        public const int ExcluirFabricacao = 2623;
    }
}
