using System;
using System.Globalization;

// The string table and module hooks that the original build kept outside the source. The table's
// contents are not part of this source: each lookup hands back its key as decimal text, and the
// hooks have nothing to load. Nothing hidden is decoded here.
namespace Resources2
{
    internal static class StringTable
    {
        internal static readonly EntryList Entries = new EntryList();

        internal static string GetString(int key) { return key.ToString(CultureInfo.InvariantCulture); }
        internal static string cCl7oumwfb(int key) { return GetString(key); }
        internal static string Get(int key) { return GetString(key); }
        internal static string getlangstr(int key) { return GetString(key); }

        internal static void tmZ7eFaeQH() { }
        internal static void xy17n3DDMt() { }
        internal static void LoadData() { }
        internal static void Initialize() { }

        /// <summary>The embedded key data: not part of this source, so empty.</summary>
        internal static object GetKeyData() { return new byte[0]; }

        internal sealed class EntryList
        {
            internal string GetString(int key) { return StringTable.GetString(key); }
        }
    }
}

namespace tjj4Y2yFGHokskILVp
{
    internal static class StringTable
    {
        internal static string cCl7oumwfb(int key) { return Resources2.StringTable.GetString(key); }
    }
}

namespace ConfigurationHost
{
    internal static class ModuleInitializer
    {
        internal static void igV5nIZzpluND() { }
        internal static void Initialize() { }
    }
}

namespace LicenseRuntime
{
    internal static class ModuleLoader
    {
        internal static void kLjw4iIsCLsZtxc4lksN0j() { }
        internal static void Load() { }
    }
}

namespace Constants
{
    /// <summary>
    /// Turns the original build's metadata tokens into types. This build's tokens differ, so it
    /// resolves none.
    /// </summary>
    internal static class TokenResolver
    {
        internal static RuntimeTypeHandle BOH5nICkW3Rhd(int token)
        {
            throw new TypeLoadException("metadata token " + token.ToString(CultureInfo.InvariantCulture) + " does not name a type of this build");
        }

        internal static RuntimeTypeHandle ResolveTypeHandle(int token) { return BOH5nICkW3Rhd(token); }
    }
}
