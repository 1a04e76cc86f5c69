using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using LazyLauncher.Classes;
using LazyLauncher.Updater.Functions;

namespace LazyLauncher
{
    /// <summary>
    /// The update server's address and the products it serves, with their icons at the same
    /// indexes.
    /// </summary>
    public static class Core
    {
        public static string UpdatePath = ConfigurationManager.AppSettings["UpdatePath"];
        public static List<ServerProduct> ServerProducts { get; private set; }
        public static ImageList ProductsIcons { get; private set; }

        /// <summary>
        /// Reads the ';'-separated product list; a product with no Icon takes a blank image so
        /// that the indexes match.
        /// </summary>
        public static void LoadServerProducts()
        {
            var products = new List<ServerProduct>();
            var icons = new ImageList();
            foreach (var infosStr in Network.Get(UpdatePath + "GetProductsList.php").Split(';'))
            {
                if (infosStr.Length > 1)
                {
                    var product = new ServerProduct(infosStr);
                    products.Add(product);
                    icons.Images.Add(product.Icon != null ? product.Icon.ToBitmap() : new Bitmap(16, 16));
                }
            }
            ServerProducts = products;
            ProductsIcons = icons;
        }
    }
}
