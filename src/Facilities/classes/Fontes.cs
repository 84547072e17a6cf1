using System.Drawing;

namespace Facilities.classes
{
    /// <summary>
    /// The fonts the grids paint their highlighted rows with.
    /// </summary>
    public static class Fontes
    {
        public static Font Bold { get; } = new Font("Tahoma", 8.25F, FontStyle.Bold);
    }
}
