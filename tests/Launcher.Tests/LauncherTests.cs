/*
 * Runs the launcher against a local HTTP server that the static constructor starts once and points
 * Core.UpdatePath at, serving a fixed product list, one product's sub-product list and a red icon.
 * Window tests run each form on its own STA thread through OnUiThread. AddThrough drives the add
 * dialogs with a WinForms timer that picks a row and clicks Add in each newly shown form. Core
 * keeps its catalogue in static state shared by all tests, so every test that reads it reloads it
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LazyLauncher;
using LazyLauncher.Classes;
using LazyLauncher.Forms;
using LazyLauncher.Functions.Products;
using Xunit;

public class LauncherTests
{
    // Serves the three product records, their sub-products and one red favicon on a free loopback
    // port, and points Core at it.
    static LauncherTests()
    {
        // Port 0 makes the system choose a free port; the probe is stopped right away so that
        // HttpListener can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        var favicon = new MemoryStream();
        using (var red = new Bitmap(16, 16))
        {
            using (var g = Graphics.FromImage(red)) g.Clear(Color.Red);
            Icon.FromHandle(red.GetHicon()).Save(favicon);
        }
        var files = new Dictionary<string, byte[]>
        {
            { "/GetProductsList.php", Encoding.ASCII.GetBytes("Notes#False#True#Notes app#" + url + "#False;Tools#True#False#Tool set##True;Plain") },
            { "/Tools/GetSubProductsList.php", Encoding.ASCII.GetBytes("Backup#Nightly copies;Sync#Two folders;") },
            { "/favicon.ico", favicon.ToArray() },
        };
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // Answers one request at a time, forever; IsBackground keeps this thread from holding the
        // test process open.
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                var body = files[context.Request.Url.AbsolutePath];
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        Core.UpdatePath = url;
    }

    // Runs a window's job on its own thread and fails when it does not end.
    private static T OnUiThread<T>(Func<T> job)
    {
        T result = default(T);
        Exception error = null;
        // Exceptions are caught on the worker and rethrown on the test thread, so a failed
        // assertion inside the job still fails the test; WinForms windows need the STA apartment.
        var thread = new Thread(() => { try { result = job(); } catch (Exception e) { error = e; } }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the window did not close");
        if (error != null) throw error;
        return result;
    }

    // Picks the given row (-1: none) in each dialog as it opens, then clicks its Add button.
    private static Product AddThrough(params int[] picks)
    {
        Core.LoadServerProducts();
        return OnUiThread(() =>
        {
            var queue = new Queue<int>(picks);
            // Created on the UI thread before AddProduct.Show starts its message loop, so Tick
            // runs on that thread while the dialogs are open.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form handled = null;
            timer.Tick += delegate
            {
                // The newest open form is the dialog on top; handled stops a form from being acted
                // on twice. For AddThrough(1, 1), Tools is picked, its sub-product dialog opens
                // next, and Sync is picked there, which gives "Tools (Sync)".
                var form = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (form == null || form == handled || !form.Visible || queue.Count == 0) return;
                handled = form;
                ((ListBox)Field(form, "productsList")).SelectedIndex = queue.Dequeue();
                form.BeginInvoke(new Action(((Button)Field(form, "btn_add")).PerformClick));
            };
            timer.Start();
            return AddProduct.Show();
        });
    }

    private static object Field(Form form, string name)
    {
        // GetField returns null for an unknown name, so a renamed control makes GetValue throw
        // NullReferenceException.
        return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void LaunchWindowClosesOnceProductsAreRead()
    {
        // Application.Run returns only once the worker thread closes the launching window, and
        // closing a form run this way disposes it.
        OnUiThread(() => { Program.LoadProducts(); return 0; });
        Assert.True(CheckUpdate.Get.IsDisposed);
    }

    [Fact]
    public void CatalogueIsReadFromTheServer()
    {
        Core.LoadServerProducts();
        var products = Core.ServerProducts;
        Assert.Equal(new[] { "Notes", "Tools", "Plain" }, products.Select(p => p.Name));
        Assert.Equal(new[] { false, true, true }, products.Select(p => p.UseBaseFolder));
        Assert.Equal(new[] { true, false, true }, products.Select(p => p.UseMyLazy));
        Assert.Equal(new[] { "Notes app", "Tool set", "" }, products.Select(p => p.Description));
        Assert.Equal(new[] { false, true, false }, products.Select(p => p.UseSubProducts));
        Assert.NotNull(products[0].Icon);
        Assert.Equal(3, Core.ProductsIcons.Images.Count);
        // Pixel (8, 8) is tested: Notes carries the red icon, while Tools has none and gets the
        // blank 16×16 Bitmap, whose pixels have alpha 0.
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Core.ProductsIcons.Images[0]).GetPixel(8, 8).ToArgb());
        Assert.Equal(0, ((Bitmap)Core.ProductsIcons.Images[1]).GetPixel(8, 8).A);
        Assert.Equal(new[] { "Backup", "Sync" }, products[1].SubProducts.Select(s => s.Name));
        Assert.Equal(new[] { "Nightly copies", "Two folders" }, products[1].SubProducts.Select(s => s.Description));
    }

    [Fact]
    public void AddProductReturnsThePickedProductOrNull()
    {
        var product = AddThrough(0);
        Assert.Same(Core.ServerProducts[0], product.ServerProduct);
        Assert.Equal("Notes", product.ToString());
        // Row -1 leaves nothing selected when Add is clicked.
        Assert.Null(AddThrough(-1));
    }

    [Fact]
    public void AddSubProductCarriesThePickedSubProductOrCancelsTheAdd()
    {
        Assert.Equal("Tools (Sync)", AddThrough(1, 1).ToString());
        // Cancelling the sub-product choice drops the whole add, not just the sub-product.
        Assert.Null(AddThrough(1, -1));
    }

    [Fact]
    public void RecordsFollowTheirFieldRules()
    {
        var plain = new ServerProduct("Plain");
        Assert.True(plain.UseBaseFolder && plain.UseMyLazy);
        Assert.False(plain.UseSubProducts);
        Assert.Equal("", plain.Description);
        Assert.Null(plain.Site);
        Assert.Null(plain.Icon);
        Assert.Empty(plain.SubProducts);
        Assert.Throws<FormatException>(() => new ServerProduct("Bad#yes"));
        Assert.Null(new ServerSubProduct("Lone").Description);
    }
}
