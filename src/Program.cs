using System;
using System.Threading;
using System.Windows.Forms;
using LazyLauncher.Forms;

namespace LazyLauncher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            LoadProducts();
            var product = AddProduct.Show();
            Console.WriteLine(product != null ? "Added " + product : "Nothing was added.");
        }

        /// <summary>
        /// Shows the "Launching ..." window while a worker thread loads Core's products, and closes
        /// it from that thread once they are read.
        /// </summary>
        internal static void LoadProducts()
        {
            var launching = CheckUpdate.Get;
            launching.Shown += delegate
            {
                new Thread(delegate ()
                {
                    Core.LoadServerProducts();
                    launching.ThreadSafeClose();
                }).Start();
            };
            Application.Run(launching);
        }
    }
}
