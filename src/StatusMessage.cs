/// <summary>
/// A NamedBase whose constructor passes two looked-up strings to its base.
/// </summary>
public sealed class StatusMessage : NamedBase
{
	public StatusMessage()
		: base(ResourceLookup.GetString(-107551555), ResourceLookup.GetString(-107551410))
	{
	}
}
