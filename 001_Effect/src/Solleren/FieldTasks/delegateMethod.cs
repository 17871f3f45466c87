namespace Solleren.FieldTasks
{
	// delegateMethod
	internal delegate void delegateMethod();
}
