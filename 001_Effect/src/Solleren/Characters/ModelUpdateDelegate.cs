namespace Solleren.Characters
{
	// ModelUpdateDelegate
	public delegate void ModelUpdateDelegate(float time);
}
