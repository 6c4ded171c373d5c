/// <summary>
/// The four resource settings must be assigned before LoadResources and Initialize run, since both
/// come after them.
/// </summary>
public sealed class LocalizedResources : BaseController {
	public LocalizedResources()
	{
		ResourceName = StringDecoder.Decode(1634415278);
		ResourcePath = StringDecoder.Decode(1634406155);
		ResourcePrefix = StringDecoder.Decode(1634415311);
		DefaultCulture = StringDecoder.Decode(1634405911);
		LoadResources();
		Initialize();
	}
}
