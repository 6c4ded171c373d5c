using System.Collections.Generic;
using ExportFormat = ExportCode;
using ExportRecord = AppManifest;

/// <summary>
/// Defaults are non-portable, default format and an empty list; Data may be replaced, so it can be
/// set to null.
/// </summary>
public sealed class ExportSettings
{
	private bool isPortableMode = false;

	private ExportFormat code = ExportFormat.Default;

	private List<ExportRecord> data = new List<ExportRecord>();

	public ExportFormat Code
	{
		get
		{
			return code;
		}
		set
		{
			code = value;
		}
	}

	public bool IsPortableMode
	{
		get
		{
			return isPortableMode;
		}
		set
		{
			isPortableMode = value;
		}
	}

	public List<ExportRecord> Data
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
		}
	}

	public ExportSettings()
	{
	}
}
