/// <summary>
/// The four store fields are assigned first; OpenDatabase then opens the database, and the
/// store's table is made last.
/// </summary>
public sealed class LocalizedResources : ScanBase {
	public LocalizedResources()
	{
		signatureField = StringLookup.Get(1634415278);
		tableName = StringLookup.Get(1634406155);
		fileExtension = StringLookup.Get(1634415311);
		valueColumnName = StringLookup.Get(1634405911);
		OpenDatabase();
		CreateStoreTable();
	}
}
