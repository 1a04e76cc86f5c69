/*
 * A modal picker lists the sub-products of one ServerProduct and returns the chosen sub-product's
 * name, or an empty string. Show fills the list before ShowDialog. After the dialog closes, Show
 * checks valid, which the Add handler sets only for a selection with a non-empty name. An empty
 * result is how AddProduct learns that no sub-product was picked.
 */
using DevExpress.XtraEditors;
using LazyLauncher.Classes;
using System;
using System.ComponentModel;
namespace LazyLauncher.Forms
{
    public class AddSubProduct : XtraForm
    {
        private bool valid;
        private IContainer components;
        private ImageListBoxControl productsList;
        private SimpleButton btn_add;
        private LabelControl description;
        private LabelControl lMain;
        private AddSubProduct()
        {
            InitializeComponent();
        }
        private void AddSubProduct_Load(object sender, EventArgs e)
        {
        }
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (CurrentSubProduct.Name.Length > 0)
            {
                valid = true;
            }
            Close();
        }
        internal static string Show(ServerProduct product)
        {
            using (var p = new AddSubProduct())
            {
                // Items are added without an image index, so no icons are shown here.
                foreach (ServerSubProduct sub in product.SubProducts) p.productsList.Items.Add(sub);
                p.ShowDialog();
                if (p.valid)
                {
                    // A closed modal form is hidden, not yet disposed, so the list still holds the
                    // selection to read.
                    return p.CurrentSubProduct.Name;
                }
                return String.Empty;
            }
        }
        private ServerSubProduct CurrentSubProduct
            {
                get
                {
                    ServerSubProduct current = productsList.SelectedValue as ServerSubProduct;
                    if (current != null)
                    {
                        return current;
                    }
                    // The empty-named placeholder makes the Add click leave valid false when
                    // nothing is selected.
                    return new ServerSubProduct("");
                }
            }
        private void productsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            description.Text = CurrentSubProduct.Description;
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
            productsList.Size = new System.Drawing.Size(195, 121);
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
            description.Location = new System.Drawing.Point(11, 156);
            description.Name = "description";
            description.Size = new System.Drawing.Size(193, 21);
            description.TabIndex = 2;
            lMain.Location = new System.Drawing.Point(12, 10);
            lMain.Name = "lMain";
            lMain.Size = new System.Drawing.Size(107, 13);
            lMain.TabIndex = 3;
            lMain.Text = "Select a Sub-Product :";
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(216, 215);
            Controls.Add(lMain);
            Controls.Add(description);
            Controls.Add(btn_add);
            Controls.Add(productsList);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "AddSubProduct";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Add Sub-Product";
            Load += new EventHandler(AddSubProduct_Load);
            ((ISupportInitialize)productsList).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
