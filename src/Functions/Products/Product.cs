using LazyLauncher.Classes;

namespace LazyLauncher.Functions.Products
{
    /// <summary>
    /// A product the user added: the chosen server product and, when it has them, the chosen
    /// sub-product (empty when none).
    /// </summary>
    public class Product
    {
        public ServerProduct ServerProduct { get; private set; }
        public string SubProduct { get; private set; }

        public static Product CreateNew(ServerProduct serverProduct, string subProduct)
        {
            return new Product { ServerProduct = serverProduct, SubProduct = subProduct };
        }

        public override string ToString()
        {
            if (SubProduct.Length > 0)
            {
                return ServerProduct.Name + " (" + SubProduct + ")";
            }
            return ServerProduct.Name;
        }
    }
}
