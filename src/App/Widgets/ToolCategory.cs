/*
 * Enumerates tool categories as integers, leaving the value 1 unassigned.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace App.Widgets
{
    public enum ToolCategory
    {
        General,
        Integration = 2,
        Synchronization,
        Automation
    }
}
