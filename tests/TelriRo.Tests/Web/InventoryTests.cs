extern alias backend;
using System.Net;
using System.Net.Sockets;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace TelriRo.Tests.Web;

/// <summary>
/// The inventory screens through their routes: the forms add to the lists, the glass-fitting form
/// refuses a missing price, and a chosen picture is stored and linked to its glass fitting.
/// </summary>
public class InventoryTests : AppContext
{
    [Theory]
    [InlineData("/inventory/glass-sheets", "Tipo de vidrio=Claro;Espesor=6mm;Existencia=4;Precio=850;Ancho (Metros)=1.8;Alto (Metros)=2.6", "Claro — 6mm1.8m × 2.6m")]
    [InlineData("/inventory/glass-fittings", "Clave=BIS-01;Nombre=Bisagra;Color=Cromo", "Bisagra")]
    [InlineData("/inventory/glass-fitting-brands", "Nombre=Hafele", "Hafele")]
    public async Task An_item_added_in_the_form_shows_in_the_list(string url, string fields, string shown)
    {
        var app = await OpenAsAdministrator(url);
        AddWith(app, fields);

        app.WaitForAssertion(() => Assert.Contains(shown, Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task The_glass_fitting_form_refuses_a_missing_price()
    {
        var app = await OpenAsAdministrator("/inventory/glass-fittings");
        AddWith(app, "Clave=BIS-01;Nombre=Bisagra;Precio sin vidrio=");

        app.WaitForAssertion(() => Assert.Equal("Este campo es requerido", app.Find(".modal .invalid-feedback").TextContent));
        await Task.Delay(500);
        Assert.DoesNotContain("Bisagra", Rows(app));
    }

    [Fact]
    public async Task A_glass_fitting_edit_form_keeps_its_id_read_only()
    {
        var app = await OpenAsAdministrator("/inventory/glass-fittings");
        AddWith(app, "Clave=BIS-01;Nombre=Bisagra;Color=Cromo");
        app.WaitForAssertion(() => Assert.Contains("Bisagra", Rows(app)), TimeSpan.FromSeconds(5));

        // The record's Id cannot be typed over, so saving cannot overwrite another fitting.
        Click(app, "table tbody button", "Editar registro");
        app.WaitForElement(".modal.show form");
        Assert.True(Field(app, "Id").HasAttribute("readonly"));
    }

    [Fact]
    public async Task A_picture_chosen_for_a_glass_fitting_is_stored_and_linked_once()
    {
        // The picture storage is reached by its URL, as in the browser, so a second backend listens on a port.
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        await using var storage = new WebApplicationFactory<backend::Program>();
        storage.UseKestrel(port);
        storage.StartServer();
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(System.AppContext.BaseDirectory, "web.appsettings.json"))
            .AddInMemoryCollection(new Dictionary<string, string?> { ["Firebase:StorageBucket"] = $"http://127.0.0.1:{port}/storage" }).Build());
        byte[] picture = [0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3];

        var app = await OpenAsAdministrator("/inventory/glass-fittings");
        Click(app, "button", "Agregar");
        app.WaitForElement(".modal form");
        app.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(picture, "bisagra.png"));
        app.Find(".modal form").Submit();

        app.WaitForAssertion(() => Assert.Single(app.FindAll("tbody img"), i => i.GetAttribute("src")!.EndsWith("/storage/glass-fittings/1.png")), TimeSpan.FromSeconds(5));
        var stored = await new HttpClient().GetByteArrayAsync($"http://127.0.0.1:{port}/storage/glass-fittings/1.png");
        Assert.Equal(picture, stored);

        // The next form saves without the picture of the one before.
        AddWith(app, "Clave=JAL-01;Nombre=Jaladera;Color=Cromo");
        app.WaitForAssertion(() => Assert.Contains("Jaladera", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Equal(HttpStatusCode.NotFound, (await new HttpClient().GetAsync($"http://127.0.0.1:{port}/storage/glass-fittings/2.png")).StatusCode);
    }
}
