using System.Drawing;
using System.Resources;

namespace GRBase.Properties
{
    /// <summary>
    /// The framework's images (Resources.resx beside this file), for the screens of the module.
    /// </summary>
    public static class Resources
    {
        private static readonly ResourceManager recursos = new ResourceManager("PelviZa.GRBase.Properties.Resources", typeof(Resources).Assembly);

        public static Bitmap baseline_delete_outline_black_18dp => (Bitmap)recursos.GetObject(nameof(baseline_delete_outline_black_18dp));
        public static Bitmap baseline_warning_amber_black_18dp => (Bitmap)recursos.GetObject(nameof(baseline_warning_amber_black_18dp));
        public static Bitmap outline_done_black_18dp => (Bitmap)recursos.GetObject(nameof(outline_done_black_18dp));
        public static Bitmap outline_more_time_black_18dp => (Bitmap)recursos.GetObject(nameof(outline_more_time_black_18dp));
    }
}
