using Solleren.GUI;

namespace Solleren.GUI.VirtualPad
{
	// MultiMoveVectorDelegate
	public delegate void MultiMoveVectorDelegate(VirtualPadInput.VirtualPadInputData begin0, VirtualPadInput.VirtualPadInputData begin1, VirtualPadInput.VirtualPadInputData touch0, VirtualPadInput.VirtualPadInputData touch1);
}
