/// <summary>
/// Opens the results of a category of the scan.
/// </summary>
public static class GridViewBusiness
{
    /// <summary>
    /// The results window of the category, as a dialog of the active window.
    /// </summary>
    public static void ShowScanData(ScanCategoryItem item)
    {
        var category = item.ScanCategoryEntity;
        new App.Widgets.ScanResultsWindow(category.ApplicationType, category.IsHiddenMode, category.Id, item.Element)
        {
            Owner = System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().FirstOrDefault(window => window.IsActive)
        }.ShowDialog();
    }
}
