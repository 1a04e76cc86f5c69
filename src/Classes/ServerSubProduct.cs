/*
 * Holds a sub-product's name and description, parsed from one '#'-separated entry of the list that
 * ServerProduct downloads; ToString shows the name.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LazyLauncher.Classes
{
    public class ServerSubProduct
    {       
        #region Properties

        public string Name { get; set; }
        public string Description { get; set; }

        #endregion

        //---------------------------------------------------------------------

        #region Constructors

        public ServerSubProduct(string str)
        {
            // Split always returns at least one element, so Name is always set, while Description
            // stays null when the entry has no '#'.
            var infos = str.Split('#');
            if (infos.Count() > 0)
            {
                Name = infos[0];
            }
            if (infos.Count() > 1)
            {
                Description = infos[1];
            }
        }

        #endregion

        //---------------------------------------------------------------------

        public override string ToString()
        {
            return Name;
        }
    }
}
