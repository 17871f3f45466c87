namespace Solleren.Tasks.Base
{
	// Indelegate
	public delegate void Indelegate();
}
