namespace Solleren.FieldTasks
{
	public partial class FieldTask
	{
		/// <summary>
		/// The stages of BeginnerTutorial.NewTutorial that the beginner event effects replay:
		/// 2 equipment, 3 items, 4 stat points, 5 skills.
		/// </summary>
		public class TutorialData
		{
			public enum TUTORIAL : byte
			{
				data = 2,
				item_info = 3,
				status = 4,
				finish = 5
			}
		}
	}
}
