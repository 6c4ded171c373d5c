/// <summary>
/// The four store fields are assigned first; LoadResources then opens the database, and the
/// store's table is made last.
/// </summary>
public sealed class LocalizedResources : ScanBase {
	public LocalizedResources()
	{
		cvi = StringLookup.Decode(1634415278);
		tableName = StringLookup.Decode(1634406155);
		cvj = StringLookup.Decode(1634415311);
		valueColumnName = StringLookup.Decode(1634405911);
		LoadResources();
		eak();
	}

	private void LoadResources() { cvp(); bhs(); }
}
