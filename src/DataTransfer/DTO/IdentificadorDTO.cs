using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the server answers to a save: the record's Id and its new TimeStamp.
    /// </summary>
    public class IdentificadorDTO
    {
        public int Id { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
