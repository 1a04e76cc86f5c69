/*
 * Turns one '#'-separated server record into a product's settings, filling them in field order:
 * name, base-folder flag, MyLazy flag, description, site and sub-product flag. All the work
 * happens in the constructor, which also makes network calls. It passes the site address plus
 * "favicon.ico" to Network.GetIcon. When the sub-product flag is true, it fetches a ';'-separated
 * list from the update path and turns each entry into a ServerSubProduct. ToString returns the
 * name so a list shows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using LazyLauncher.Updater.Functions;

namespace LazyLauncher.Classes
{
    public class ServerProduct
    {
        public string Name { get; private set; }
        public bool UseBaseFolder { get; private set; }
        public bool UseMyLazy { get; private set; }
        public string Description { get; private set; }
        public string UsedString { get; private set; }
        public string Site { get; private set; }
        public Icon Icon { get; private set; }
        public bool UseSubProducts { get; private set; }
        public List<ServerSubProduct> SubProducts { get; private set; }

        public ServerProduct(string infosStr)
        {
            UsedString = infosStr;
            Name = string.Empty;
            Description = string.Empty;
            // These defaults stay when the record is short, e.g. "Tool#false" yields UseBaseFolder
            // false while UseMyLazy remains true.
            UseMyLazy = true;
            UseBaseFolder = true;

            var infos = infosStr.Split('#');
            if (infos.Count() > 0)
            {
                Name = infos[0];
            }
            if (infos.Count() > 1)
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
                // FormatException on other text, which would abort construction.
                UseBaseFolder = Convert.ToBoolean(infos[1]);
            }
            if (infos.Count() > 2)
            {
                UseMyLazy = Convert.ToBoolean(infos[2]);
            }
            if (infos.Count() > 3)
            {
                Description = infos[3];
            }
            if (infos.Count() > 4)
            {
                Site = infos[4];
            }
            if (infos.Count() > 5)
            {
                UseSubProducts = Convert.ToBoolean(infos[5]);
            }


            if (!string.IsNullOrEmpty(Site))
            {
                // No separator is added, so the Site field must end with '/' to reach the site's
                // root favicon.
                Icon = Network.GetIcon(Site + "favicon.ico");
            }

            SubProducts = new List<ServerSubProduct>();
            if (UseSubProducts)
            {
                var infosStrBase = Network.Get(Core.UpdatePath + Name + @"/GetSubProductsList.php");
                foreach (var infosStrSub in infosStrBase.Split(';'))
                {
                    // Skips empty pieces, such as the one after a trailing ';', and
                    // single-character entries.
                    if (infosStrSub.Length > 1)
                    {
                        SubProducts.Add(new ServerSubProduct(infosStrSub));
                    }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
