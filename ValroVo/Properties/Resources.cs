// The pictures the screens read as Properties.Resources; each is an embedded PNG beside this file.
using System.Drawing;

namespace ValroVo.Properties
{
    internal static class Resources
    {
        internal static Bitmap PrinterLaser { get { return Load("PrinterLaser"); } }

        internal static Bitmap SymbolInformation { get { return Load("SymbolInformation"); } }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ValroVo.Properties." + name + ".png"));
        }
    }
}
