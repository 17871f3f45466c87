namespace Solleren.Filament.Server
{
	/// <summary>
	/// One running copy of a field map on the local server side; the join and hit delegates name it.
	/// </summary>
	public class FieldInstance
	{
	}
}
