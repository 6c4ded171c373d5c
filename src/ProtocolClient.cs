using System.Windows;
using System.Windows.Markup;

public sealed class ProtocolClient : ScanBase
{
	/// <summary>
	/// Sets both texts before Prepare and Start, so the scan begins with its captions already in
	/// place.
	/// </summary>
	public ProtocolClient() {
		this.PrimaryText = StringLookup.Get(-1834243829);
		this.SecondaryText = StringLookup.Get(-1834243805);
		Prepare();
		Start();
	}

	// The captions and NamedBase's two calls, as this store names them.
	private string PrimaryText { get => Title; set => Title = value; }

	private string SecondaryText { get => Description; set => Description = value; }

	private void Prepare() { CreateDatabaseFolder(); OpenConnection(); }

	private void Start() => CreateStoreTable();
}
