// Part of the backend stand-in (stubs/TelriRo.Backend): the in-memory databases, one per tenant.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;

namespace TelriRo.Backend;

/// <summary>
/// One tenant's data: a table per model type, with ids given in order per table. Items are kept as copies,
/// so nothing a caller holds changes the store. Reads come back as copies with their navigation objects
/// attached by foreign key (X by XId, also when the related row is inactive), down through nested objects
/// and lists (a note's order lines included), except a snapshot kept as written (NoteChanged.Note, whose
/// own navigation objects are attached); a note read also gets its customer's and seller's names.
/// </summary>
public class Database
{
    /// <summary>
    /// The model types by the collection names the client's URLs use: the type name in lower case.
    /// </summary>
    public static IReadOnlyDictionary<string, Type> Collections { get; } = typeof(DatabaseModel).Assembly.GetTypes()
        .Where(i => i is { IsClass: true, IsAbstract: false, Namespace: "TelriRo.Core.Models" } && i.IsSubclassOf(typeof(DatabaseModel)))
        .ToDictionary(i => i.Name.ToLowerInvariant());

    public static JsonSerializerOptions Json { get; } = new(JsonSerializerDefaults.Web) { Converters = { new WallClockDateTimeConverter() } };

    private static readonly ConcurrentDictionary<Type, PropertyInfo[]> Properties = new();

    /// <summary>
    /// Navigation objects stored as they were written instead of attached by their id.
    /// </summary>
    private static readonly HashSet<(Type Type, string Property)> Snapshots = [(typeof(NoteChanged), nameof(NoteChanged.Note))];

    private readonly Dictionary<Type, SortedDictionary<int, DatabaseModel>> _tables = new();

    private readonly Dictionary<Type, int> _lastIds = new();

    /// <summary>
    /// Held by every request of this tenant for its whole work, so each sees and leaves a consistent store.
    /// </summary>
    public object Sync { get; } = new();

    /// <summary>
    /// A database holding the seed: collection name → items with their ids. A user's Password is given in
    /// plain text there and kept hashed here.
    /// </summary>
    public static Database Seeded(JsonObject seed)
    {
        var database = new Database();
        foreach (var (name, items) in seed)
        {
            foreach (var node in items!.AsArray())
            {
                var item = (DatabaseModel)node.Deserialize(Collections[name], Json)!;
                if (item is User user)
                {
                    Tokens.SetPassword(user, user.Password!);
                }
                database.Table(item.GetType())[item.Id] = item;
            }
        }
        return database;
    }

    public IEnumerable<DatabaseModel> All(Type type) => Table(type).Values.Select(Read).ToList();

    public IEnumerable<T> All<T>() where T : DatabaseModel => All(typeof(T)).Cast<T>();

    public DatabaseModel? Find(Type type, int id) => Table(type).TryGetValue(id, out var item) ? Read(item) : null;

    public T? Find<T>(int id) where T : DatabaseModel => (T?)Find(typeof(T), id);

    /// <summary>
    /// Stores a new item under the next id of its table and answers it as a read gives it back.
    /// </summary>
    public DatabaseModel Add(DatabaseModel item)
    {
        var table = Table(item.GetType());
        item = Copy(item);
        item.Id = table.Count == 0 ? 1 : table.Keys.Max() + 1;
        table[item.Id] = item;
        return Read(item);
    }

    /// <summary>
    /// Replaces the stored item with the same id; false when there is none.
    /// </summary>
    public bool Update(DatabaseModel item)
    {
        var table = Table(item.GetType());
        if (!table.ContainsKey(item.Id))
        {
            return false;
        }
        table[item.Id] = Copy(item);
        return true;
    }

    /// <summary>
    /// The next id of a kind of row kept inside other rows (a note's order lines, numbered per line type):
    /// one more than the highest stored or given before, so the id of a removed row is not given again.
    /// </summary>
    public int NextId(Type type, int highestStored) =>
        _lastIds[type] = Math.Max(_lastIds.GetValueOrDefault(type), highestStored) + 1;

    private SortedDictionary<int, DatabaseModel> Table(Type type) =>
        _tables.TryGetValue(type, out var table) ? table : _tables[type] = new SortedDictionary<int, DatabaseModel>();

    private DatabaseModel Read(DatabaseModel item)
    {
        var copy = Copy(item);
        Attach(copy, 0);
        return copy;
    }

    private void Attach(object item, int depth)
    {
        if (depth > 3)
        {
            return;
        }
        foreach (var property in PropertiesOf(item.GetType()))
        {
            if (property.PropertyType.IsSubclassOf(typeof(DatabaseModel)))
            {
                if (!Snapshots.Contains((item.GetType(), property.Name)) &&
                    item.GetType().GetProperty(property.Name + "Id")?.GetValue(item) is int id &&
                    _tables.TryGetValue(property.PropertyType, out var table) && table.TryGetValue(id, out var related))
                {
                    property.SetValue(item, Copy(related));
                }
                if (property.GetValue(item) is { } nested)
                {
                    Attach(nested, depth + 1);
                }
            }
            else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>) &&
                     property.PropertyType.GenericTypeArguments[0] is var element &&
                     (element.IsSubclassOf(typeof(DatabaseModel)) || element.IsSubclassOf(typeof(OrderModel))) &&
                     property.GetValue(item) is IEnumerable list)
            {
                foreach (var nested in list)
                {
                    Attach(nested, depth + 1);
                }
            }
        }
        if (item is Note note)
        {
            Notes.Complete(note);
        }
    }

    private static PropertyInfo[] PropertiesOf(Type type) => Properties.GetOrAdd(type, i =>
        i.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray());

    internal static DatabaseModel Copy(DatabaseModel item) =>
        (DatabaseModel)JsonSerializer.Deserialize(JsonSerializer.SerializeToUtf8Bytes(item, item.GetType(), Json), item.GetType(), Json)!;
}

/// <summary>
/// The databases by tenantId header value, each made from the seed on its first request; a request
/// without the header gets the "default" one.
/// </summary>
public class Tenants(string seedPath)
{
    private readonly string _seed = File.ReadAllText(seedPath);
    private readonly ConcurrentDictionary<string, Lazy<Database>> _databases = new();

    public static string Of(HttpContext http) =>
        http.Request.Headers["tenantId"].FirstOrDefault() is { Length: > 0 } tenant ? tenant : "default";

    public Database For(string tenant) =>
        _databases.GetOrAdd(tenant, _ => new Lazy<Database>(() => Database.Seeded(JsonNode.Parse(_seed)!.AsObject()))).Value;

    public Database For(HttpContext http) => For(Of(http));

    /// <summary>
    /// The local time of the office a tenantId (or city) names; Mexico keeps no daylight saving time in
    /// these cities.
    /// </summary>
    public static DateTime LocalNow(string city) =>
        DateTime.UtcNow.AddHours(city.Contains("mazatlan") ? -7 : city.Contains("cancun") ? -5 : -6);
}
