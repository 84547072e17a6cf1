using DataTransfer.DTO;

namespace DataTransfer.Factory
{
    /// <summary>
    /// Makes the accounting classification a new invoice item starts with.
    /// </summary>
    public class ClassificacaoContabilFactory
    {
        public ClassificacaoContabilDTO Cria() => new ClassificacaoContabilDTO();
    }
}
