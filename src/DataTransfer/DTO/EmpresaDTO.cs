/*
 * A company with its display name, legal name, tax id, active flag and logo bytes.
 */
namespace DataTransfer.DTO
{
    public class EmpresaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
        public string CnpjCpf { get; set; }
        public bool Ativa { get; set; }
        public byte[] Logotipo { get; set; }
    }
}
