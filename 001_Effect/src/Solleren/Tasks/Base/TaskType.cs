/*
 * Twelve task kinds numbered 0 to 11, from Broadcast to CheckVersion.
 */
namespace Solleren.Tasks.Base
{
	// TaskType
	public enum TaskType
	{
		Broadcast,
		BackgroundTask,
		CharacterTask,
		NetworkTask,
		FieldTask,
		FadeTask,
		SyntheticTask,
		DummyFieldTask,
		EffectTask,
		DummyTitleTask,
		WelsazaLoginTask,
		CheckVersion
	}
}
