using System;
using System.Collections.Generic;
using Domain.service;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A manufacturing run: on its date the raw materials leave their locations and the product
    /// enters its location, valued at what the raw materials cost.
    /// </summary>
    public class FabricacaoDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string NumeroProducao { get; set; }
        public ProdutoDTO Produto { get; set; }
        public List<MateriaPrimaDTO> MateriasPrimas { get; set; }
        public DateTime TimeStamp { get; set; }

        public FabricacaoDTO Clona() => CloneObject<FabricacaoDTO>.Clone(this);

        /// <summary>
        /// Makes the run a new one: saved, it gets new Ids for itself and its raw materials.
        /// </summary>
        public void ZeraIds()
        {
            Id = 0;
            MateriasPrimas.ForEach(m => m.Id = 0);
        }

        public class ProdutoDTO
        {
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            public LocalDeArmazenagemDTO LocalDeArmazenagem { get; set; }
            public LoteDTO Lote { get; set; }
            public decimal Quantidade { get; set; }
        }

        /// <summary>
        /// A raw material: what the product holds, under an Id of its own.
        /// </summary>
        public class MateriaPrimaDTO : ProdutoDTO
        {
            public int Id { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public bool IsControlarEstoquePorLote { get; set; }
            public UnidadeDeMedidaDTO UnidadeDeMedida { get; set; }
        }

        public class UnidadeDeMedidaDTO
        {
            public int Id { get; set; }
            public string Abreviatura { get; set; }
            public decimal Multiplo { get; set; }
        }

        public class LocalDeArmazenagemDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }

            public LocalDeArmazenagemDTO Clona() => (LocalDeArmazenagemDTO)MemberwiseClone();
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public DateTime TimeStamp { get; set; }
        }
    }
}
