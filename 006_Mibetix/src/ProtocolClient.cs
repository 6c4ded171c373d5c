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
}
