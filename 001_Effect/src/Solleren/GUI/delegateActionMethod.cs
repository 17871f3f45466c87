namespace Solleren.GUI
{
	// delegateActionMethod
	public delegate void delegateActionMethod();
}
