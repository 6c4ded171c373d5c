/*
 * One shared list of CleanupRule; readonly fixes the reference, not its contents.
 */
using System.Collections.Generic;

public static class CleanupRuleRegistry
{
    public static readonly List<CleanupRule> ruleList = new List<CleanupRule>();
}
