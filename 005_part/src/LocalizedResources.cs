using BaseController = ScanBase;
using StringDecoder = StringLookup;

/// <summary>
/// The four resource settings must be assigned before LoadResources and Initialize run, since both
/// come after them.
/// </summary>
public sealed class LocalizedResources : BaseController {
	public LocalizedResources()
	{
		ResourceName = StringDecoder.Get(1634415278);
		ResourcePath = StringDecoder.Get(1634406155);
		ResourcePrefix = StringDecoder.Get(1634415311);
		DefaultCulture = StringDecoder.Get(1634405911);
		LoadResources();
		Initialize();
	}

	private string ResourceName { get => signatureField; set => signatureField = value; }

	private string ResourcePath { get => tableName; set => tableName = value; }

	private string ResourcePrefix { get => fileExtension; set => fileExtension = value; }

	private string DefaultCulture { get => valueColumnName; set => valueColumnName = value; }

	private void LoadResources() { CreateDatabaseFolder(); OpenConnection(); }

	private void Initialize() => CreateStoreTable();
}
