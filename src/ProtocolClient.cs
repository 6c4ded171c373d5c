using System.Windows;
using System.Windows.Markup;

public sealed class ProtocolClient : ScanBase
{
	/// <summary>
	/// Sets both texts before the database opens, so the store begins with its captions already in
	/// place.
	/// </summary>
	public ProtocolClient() {
		this.Title = StringLookup.Get(-1834243829);
		this.Description = StringLookup.Get(-1834243805);
		OpenDatabase();
		CreateStoreTable();
	}
}
