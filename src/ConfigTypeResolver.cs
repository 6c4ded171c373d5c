using System.Reflection;

/// <summary>
/// Finds the static classes that a file of texts or settings fills.
/// </summary>
public static class ConfigTypeResolver
{
    /// <summary>
    /// The top-level classes of the namespace of the given manager, but the manager itself and the
    /// classes that take their values from the assembly.
    /// </summary>
    public static Type[] Resolve(Type manager)
    {
        Type[] types;
        try
        {
            types = manager.Assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException exception)
        {
            // Where WPF is missing, its views do not load; the classes wanted here still do.
            types = exception.Types;
        }

        return types
            // Nested types are left out before their namespace is read: that reads the type they
            // are nested in, which may be a view that does not load.
            .Where(type => type != null && (type.Attributes & TypeAttributes.VisibilityMask) is TypeAttributes.Public or TypeAttributes.NotPublic &&
                           type.Namespace == manager.Namespace && type != manager && type.IsClass &&
                           !type.IsDefined(typeof(AssemblyMarkerAttribute), false))
            .ToArray();
    }
}
