namespace Oblefen.WelsazaLoginTask
{
	// delegateMethod
	internal delegate void delegateMethod();
}
