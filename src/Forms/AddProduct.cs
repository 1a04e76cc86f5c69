/*
 * A modal picker lists Core.ServerProducts with their icons and returns a new Product built from
 * the chosen entry, or null. Show creates the form and blocks in ShowDialog. It then reads the
 * valid and newproduct fields, which the Add button handler sets before closing the form. If the
 * chosen product uses sub-products, a second dialog must also return a non-empty sub-product name,
 * or the result is null.
 */
using DevExpress.XtraEditors;
using LazyLauncher.Classes;
using LazyLauncher.Functions.Products;
using System;
using System.ComponentModel;

namespace LazyLauncher.Forms
{
    public class AddProduct : XtraForm
    {
        private bool valid;
        private Product newproduct;
        private IContainer components;
        private ImageListBoxControl productsList;
        private SimpleButton btn_add;
        private LabelControl description;
        private LabelControl lMain;
        private AddProduct()
        {
            InitializeComponent();
            // Each item's image index is the product's position in Core.ServerProducts, so the
            // icons are matched to products by order.
            productsList.ImageList = Core.ProductsIcons;
            foreach (ServerProduct product in Core.ServerProducts)
                productsList.Items.Add(product, Core.ServerProducts.IndexOf(product));
        }
        private void AddProduct_Load(object sender, EventArgs e)
        {
        }
        private void btn_add_Click(object sender, EventArgs e)
        {
            // With nothing selected, CurrentProduct returns a placeholder with an empty Name, so
            // the click just closes the form and valid stays false.
            if (CurrentProduct.Name.Length > 0)
            {
                valid = true;
                String subproduct = String.Empty;
                if (CurrentProduct.UseSubProducts)
                {
                   subproduct = AddSubProduct.Show(CurrentProduct);
                   // An empty name means the sub-product dialog was dismissed without a choice,
                   // which cancels the whole add.
                   if (subproduct.Length == 0) valid = false;
                }
                if (valid) newproduct = Product.CreateNew(CurrentProduct, subproduct);
            }
            Close();
        }
        internal static Product Show()
        {
            using (var p = new AddProduct())
            {
                p.ShowDialog();
                // valid stays false when the window is closed without pressing Add, so the caller
                // gets null.
                if (p.valid)
                {
                    return p.newproduct;
                }
                return null;
            }
        }

        /// <summary>
        /// Never null: it falls back to an empty-named ServerProduct, so callers can read Name and
        /// Description without null checks.
        /// </summary>
        private ServerProduct CurrentProduct
        {
            get
            {
                ServerProduct current = productsList.SelectedValue as ServerProduct;
                if (current != null)
                {
                    return current;
                }
                return new ServerProduct("");
            }
        }

        private void productsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            description.Text = CurrentProduct.Description;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            productsList = new ImageListBoxControl();
            btn_add = new SimpleButton();
            description = new LabelControl();
            lMain = new LabelControl();
            ((ISupportInitialize)productsList).BeginInit();
            SuspendLayout();
            productsList.Location = new System.Drawing.Point(11, 29);
            productsList.Name = "productsList";
            productsList.Size = new System.Drawing.Size(195, 120);
            productsList.TabIndex = 0;
            productsList.SelectedIndexChanged += new EventHandler(productsList_SelectedIndexChanged);
            btn_add.Location = new System.Drawing.Point(11, 183);
            btn_add.Name = "btn_add";
            btn_add.Size = new System.Drawing.Size(195, 23);
            btn_add.TabIndex = 1;
            btn_add.Text = "Add";
            btn_add.Click += new EventHandler(btn_add_Click);
            description.Appearance.Options.UseTextOptions = true;
            description.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            description.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            description.AutoSizeMode = LabelAutoSizeMode.None;
            description.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            description.Location = new System.Drawing.Point(11, 155);
            description.Name = "description";
            description.Size = new System.Drawing.Size(193, 21);
            description.TabIndex = 2;
            lMain.Location = new System.Drawing.Point(12, 10);
            lMain.Name = "lMain";
            lMain.Size = new System.Drawing.Size(85, 13);
            lMain.TabIndex = 3;
            lMain.Text = "Select a product :";
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(216, 215);
            Controls.Add(lMain);
            Controls.Add(description);
            Controls.Add(btn_add);
            Controls.Add(productsList);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "AddProduct";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Add Product";
            Load += new EventHandler(AddProduct_Load);
            ((ISupportInitialize)productsList).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
