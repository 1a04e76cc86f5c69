using System.Drawing;

namespace LazyLauncher.Properties
{
    /// <summary>
    /// Images embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        internal static Image load
        {
            get { return Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("LazyLauncher.Properties.load.png")); }
        }
    }
}
