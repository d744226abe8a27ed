using System.Net.Http.Json;
using Bunit;

namespace TelriRo.Tests.Web;

/// <summary>
/// The glass-fitting orders at /order/glass-fittings: the notes with glass-fitting lines, and a note's fittings.
/// </summary>
public class OrderTests : AppContext
{
    [Fact]
    public async Task A_note_with_glass_fittings_is_listed_and_opens_its_fittings()
    {
        var client = await Client();
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/customer", new { Name = "Vidrios del Mar", Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/glassfitting", new { Key = "BIS-01", Name = "Bisagra", PriceWithGlass = 250, PriceWithoutGlass = 180, Stock = 10, Minimum = 2, Cost = 100, GlassFittingColorId = 1, IsActive = true })).EnsureSuccessStatusCode();
        var date = DateTime.Today.AddHours(10);
        foreach (var fittings in new[] { new[] { new { GlassFittingId = 1, PriceType = 1, Price = 180, Quantity = 2, Total = 360, Status = 17, IsActive = true } }, [] })
        {
            (await client.PostAsJsonAsync("api/note", new
            {
                Date = date, PriorityDate = date, CustomerId = 1, EmployeeId = 1, PaymentType = 2, BranchOffice = 2, Priority = 4, Subtotal = 360, Total = 360,
                Balance = 360, Advance = 0, Adjustments = 0, Quotation = false, DeliveryType = 0, DeliveryStatus = 0, Status = 0, Book = 1, IsActive = true,
                GlassFittingOrders = fittings
            })).EnsureSuccessStatusCode();
        }

        // Only the note with a glass-fitting line is listed.
        var app = await OpenAsAdministrator("/order/glass-fittings");
        app.WaitForAssertion(() => Assert.Contains("Vidrios del Mar", Assert.Single(app.FindAll("table tbody tr")).TextContent), TimeSpan.FromSeconds(5));

        app.Find("table tbody tr").Click();
        app.WaitForAssertion(() => Assert.Contains("BIS-01", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Bisagra", Rows(app));
    }
}
