namespace Solleren.Title
{
	// delegateMethod
	internal delegate void delegateMethod();
}
