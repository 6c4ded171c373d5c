/*
 * Carries an export's code, a portable-mode flag and a list of app manifests. These are plain
 * read-write properties defaulting to ExportCode.Default, false and an empty list.
 */
using System.Collections.Generic;

public sealed class ExportSettings
{
	private bool isPortableMode = false;

	private ExportCode code = ExportCode.Default;

	private List<AppManifest> data = new List<AppManifest>();

	public ExportCode Code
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

	public List<AppManifest> Data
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
