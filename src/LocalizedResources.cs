/// <summary>
/// The four resource settings must be assigned before LoadResources and Initialize run, since both
/// come after them.
/// </summary>
public sealed class LocalizedResources : ScanBase {
	public LocalizedResources()
	{
		ResourceName = StringLookup.Decode(1634415278);
		ResourcePath = StringLookup.Decode(1634406155);
		ResourcePrefix = StringLookup.Decode(1634415311);
		DefaultCulture = StringLookup.Decode(1634405911);
		LoadResources();
		Initialize();
	}

	private string ResourceName { get => cvi; set => cvi = value; }

	private string ResourcePath { get => tableName; set => tableName = value; }

	private string ResourcePrefix { get => cvj; set => cvj = value; }

	private string DefaultCulture { get => valueColumnName; set => valueColumnName = value; }

	private void LoadResources() { cvp(); bhs(); }

	private void Initialize() => eak();
}
