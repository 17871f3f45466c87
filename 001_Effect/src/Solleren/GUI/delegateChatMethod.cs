namespace Solleren.GUI
{
	// delegateChatMethod
	public delegate void delegateChatMethod();
}
