// Stand-in for the three servers TelriRo calls and which are not part of the project: the REST backend
// (/api/), the picture storage behind the Firebase storage stand-in (/storage/) and the ZPL label printer
// (/zpl/). Data lives in memory, one database per tenantId header, seeded from seed.json at its first
// request. See the README for how to start it and the seeded sign-in.
using System.Collections.Concurrent;
using System.Text.Json;
using TelriRo.Backend;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Auth;
using TelriRo.Core.Models.Base;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(i => i.SerializerOptions.Converters.Add(new WallClockDateTimeConverter()));
builder.Services.AddCors(i => i.AddDefaultPolicy(policy => policy
    .WithOrigins(builder.Configuration.GetSection("AppOrigins").Get<string[]>() ?? [])
    .WithHeaders("Authorization", "tenantId", "Content-Type")
    .WithMethods("GET", "POST", "PUT", "DELETE")));
builder.Services.AddSingleton(new Tenants(Path.Combine(AppContext.BaseDirectory, "seed.json")));

var app = builder.Build();
app.UseCors();

var api = app.MapGroup("/api");

// Sign-in reads only the user name and password of the User the client sends.
api.MapPost("/user/signin", async (HttpContext http, Tenants tenants) =>
{
    var body = (await JsonDocument.ParseAsync(http.Request.Body)).RootElement;
    string? Field(string name) => body.EnumerateObject().FirstOrDefault(i => i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Value
        is { ValueKind: JsonValueKind.String } value ? value.GetString() : null;
    var database = tenants.For(http);
    lock (database.Sync)
    {
        var user = database.All<User>().FirstOrDefault(i => i.IsActive && i.Username.Equals(Field("Username"), StringComparison.OrdinalIgnoreCase));
        return user is not null && Tokens.Verify(user, Field("Password"))
            ? Results.Json(new SignInResult { Code = 0, Message = "OK", Username = user.Username, Role = user.Role, Bearer = Tokens.Issue(user, Tenants.Of(http)) })
            : Results.Json(new SignInResult { Code = 1, Message = "Invalid credentials" });
    }
});

// Everything else under /api/ wants a token issued for the request's tenant.
var data = api.MapGroup(string.Empty).AddEndpointFilter(async (context, next) =>
    Tokens.Read(context.HttpContext.Request.Headers.Authorization, context.HttpContext.Request.Headers["tenantId"].FirstOrDefault()) is null
        ? Results.Unauthorized()
        : await next(context));

data.MapGet("/user/checktoken", () => Results.NoContent());

// The tenant's local time.
data.MapGet("/date", (HttpContext http) =>
    Results.Json(Tenants.LocalNow(http.Request.Query["city"].FirstOrDefault() ?? Tenants.Of(http))));

// Sales notes and their order lines (Notes.cs).
Notes.Map(data);

// The production board, its order details and stage changes (Production.cs).
Production.Map(data);

// The income statement's ledger and income per day (Ledger.cs).
Ledger.Map(data);

// The customer and glass-fitting reports and their totals (Reports.cs).
Reports.Map(data);

foreach (var (path, (model, view)) in Views.Paths)
{
    data.MapGet($"/{path}", (HttpContext http, Tenants tenants) =>
    {
        var database = tenants.For(http);
        lock (database.Sync)
        {
            var items = database.All(model).Where(i => !Views.Rows.TryGetValue(view, out var shown) || shown(i));
            return Results.Json(Views.Query(items.Select(i => Views.Project(i, view)).ToList(), view, http.Request.Query));
        }
    });
}

data.MapGet("/{collection}", (string collection, HttpContext http, Tenants tenants) =>
    WithCollection(http, tenants, collection, (database, type) => Results.Json(database.All(type).Select(Shown).ToList())));

data.MapGet("/{collection}/{id:int}", (string collection, int id, HttpContext http, Tenants tenants) =>
    WithCollection(http, tenants, collection, (database, type) =>
        database.Find(type, id) is { } item ? Results.Json(Shown(item)) : Results.NotFound()));

data.MapPost("/{collection}", async (string collection, HttpContext http, Tenants tenants) =>
{
    var item = await Body(http, collection);
    return item is null ? Results.BadRequest() : WithCollection(http, tenants, collection, (database, _) =>
    {
        item.Id = 0;
        if (!Derive(database, item))
        {
            return Results.BadRequest();
        }
        if (item is User user)
        {
            if (database.All<User>().Any(i => i.Username.Equals(user.Username, StringComparison.OrdinalIgnoreCase)))
            {
                return Results.Conflict();
            }
            Tokens.SetPassword(user, user.Password ?? string.Empty);
        }
        var added = database.Add(item);
        return Results.Json(Shown(added), statusCode: StatusCodes.Status201Created);
    });
});

data.MapPut("/{collection}/{id:int}", async (string collection, int id, HttpContext http, Tenants tenants) =>
{
    var item = await Body(http, collection);
    return item is null ? Results.BadRequest() : WithCollection(http, tenants, collection, (database, _) =>
    {
        item.Id = id;
        if (!Derive(database, item))
        {
            return Results.BadRequest();
        }
        if (item is User user)
        {
            if (database.All<User>().Any(i => i.Id != id && i.Username.Equals(user.Username, StringComparison.OrdinalIgnoreCase)))
            {
                return Results.Conflict();
            }
            // An empty password keeps the stored one.
            if (string.IsNullOrEmpty(user.Password))
            {
                (user.Password, user.Salt) = database.Find<User>(id) is { } stored ? (stored.Password, stored.Salt) : (null, null);
            }
            else
            {
                Tokens.SetPassword(user, user.Password);
            }
        }
        return database.Update(item) ? Results.NoContent() : Results.NotFound();
    });
});

// Deleting is soft: the row stays, inactive, and can be restored by a PUT.
data.MapDelete("/{collection}/{id:int}", (string collection, int id, HttpContext http, Tenants tenants) =>
    WithCollection(http, tenants, collection, (database, type) =>
    {
        if (database.Find(type, id) is not { } item)
        {
            return Results.NotFound();
        }
        item.IsActive = false;
        database.Update(item);
        return Results.NoContent();
    }));

// The picture storage: a file PUT under a path is served back by a GET of the same URL.
var pictures = new ConcurrentDictionary<string, (byte[] Content, string ContentType)>();
app.MapPut("/storage/{**path}", async (string path, HttpRequest request) =>
{
    using var content = new MemoryStream();
    await request.Body.CopyToAsync(content);
    pictures[path] = (content.ToArray(), request.ContentType ?? "application/octet-stream");
    return Results.Text(string.Empty);
});
app.MapGet("/storage/{**path}", (string path) =>
    pictures.TryGetValue(path, out var picture) ? Results.File(picture.Content, picture.ContentType) : Results.NotFound());

// The label printer: keeps each ZPL text it is sent; a GET answers them in the order printed.
var labels = new ConcurrentQueue<string>();
app.MapPost("/zpl/print", async (HttpRequest request) =>
{
    labels.Enqueue(await new StreamReader(request.Body).ReadToEndAsync());
    return Results.NoContent();
});
app.MapGet("/zpl/print", () => Results.Json(labels.ToArray()));

app.Run();

static IResult WithCollection(HttpContext http, Tenants tenants, string collection, Func<Database, Type, IResult> work)
{
    if (!Database.Collections.TryGetValue(collection.ToLowerInvariant(), out var type))
    {
        return Results.NotFound();
    }
    var database = tenants.For(http);
    lock (database.Sync)
    {
        return work(database, type);
    }
}

static async Task<DatabaseModel?> Body(HttpContext http, string collection)
{
    if (!Database.Collections.TryGetValue(collection.ToLowerInvariant(), out var type))
    {
        return null;
    }
    try
    {
        return (DatabaseModel?)await JsonSerializer.DeserializeAsync(http.Request.Body, type, Database.Json);
    }
    catch (JsonException)
    {
        return null;
    }
}

// Users never leave with their password hash and salt.
// What the server sets from what a form sends: a tempered price's specs by the glass type and thickness
// chosen (false when no such specs exist), a discount's id lists from the items picked.
static bool Derive(Database database, DatabaseModel item)
{
    switch (item)
    {
        case TemperedPrice { GlassSpecs: { } specs } price:
            price.GlassSpecsId = database.All<GlassSpecs>()
                .FirstOrDefault(i => i.GlassTypeId == specs.GlassTypeId && i.ThicknessId == specs.ThicknessId)?.Id;
            return price.GlassSpecsId is not null;
        case Discount discount:
            discount.GlassTypeId = string.Join(",", discount.GlassTypeList.Select(i => i.Id));
            discount.ThicknessId = string.Join(",", discount.Thicknesses.Select(i => i.Id));
            discount.PriceWithKitId = string.Join(",", discount.PriceWithKits.Select(i => i.Id));
            discount.GlassFittingColorId = string.Join(",", discount.GlassFittingColors.Select(i => i.Id));
            return true;
        default:
            return true;
    }
}

static object Shown(DatabaseModel item)
{
    if (item is User user)
    {
        (user.Password, user.ConfirmPassword, user.Salt) = (null, null, null);
    }
    return item;
}

public partial class Program;
