// Stand-in for StrangeIoC's injection attributes (written from the game's callers).
using System;

/// <summary>
/// Stand-in for StrangeIoC's [Inject]: marks a property or field that the injection binder fills,
/// by type, or by type and name for [Inject(name)]. It lives in the global namespace because some
/// game files use it without any strange using.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }

    public InjectAttribute(object name)
    {
        this.name = name;
    }

    /// <summary>The binding name, or null for the unnamed binding of the member's type.</summary>
    public object name { get; private set; }
}

/// <summary>
/// Stand-in for StrangeIoC's [Construct]: marks the constructor the injection binder calls; its
/// parameters are resolved by type.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
public class ConstructAttribute : Attribute
{
}
