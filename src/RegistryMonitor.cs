/*
 * Declares an empty static class with no members or state.
 */
using System.Collections.Concurrent;

public static class RegistryMonitor
{
}
