using Solleren.GUI;

namespace Solleren.GUI.VirtualPad
{
	// MoveVectorDelegate
	public delegate void MoveVectorDelegate(VirtualPadInput.VirtualPadInputData touch);
}
