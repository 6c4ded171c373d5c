/*
 * Captures the assembly holding this resolver once, in the static constructor, and keeps a
 * volatile cache that maps names to entries; each entry stores a name and a volatile assembly
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class AssemblyResolver
{
    private static readonly Assembly hostAssembly;

    private static volatile Dictionary<string, CacheEntry> cache;

    /// <summary>
    /// As a ThreadStatic field, each thread has its own copy, starting false.
    /// </summary>
    [ThreadStatic]
    private static bool isResolving;

    static AssemblyResolver()
    {
        hostAssembly = typeof(AssemblyResolver).Assembly;
    }

    private sealed class CacheEntry
    {
        private readonly string name;

        private volatile Assembly assembly;

        internal CacheEntry(string name)
        {
            this.name = name;
        }
    }
}
