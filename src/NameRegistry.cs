/*
 * A command with one static list of strings that all instances share.
 */
using System.Collections.Generic;

internal sealed class NameRegistry : CommandBase
{
    public NameRegistry()
    {
    }

    private static List<string> logList = new();
}
