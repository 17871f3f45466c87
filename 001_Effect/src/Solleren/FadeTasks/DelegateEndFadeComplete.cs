namespace Solleren.FadeTasks
{
	// DelegateEndFadeComplete
	public delegate void DelegateEndFadeComplete(object fadeobject);
}
