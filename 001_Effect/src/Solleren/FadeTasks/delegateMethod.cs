namespace Solleren.FadeTasks
{
	// delegateMethod
	internal delegate void delegateMethod();
}
