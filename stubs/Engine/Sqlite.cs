// Stand-in for Mono.Data.Sqlite: src/ only names the namespace (TagImageObject.cs), nothing of it is used.
namespace Mono.Data.Sqlite
{
	internal static class SqliteNamespace { }
}
