namespace Solleren.Characters
{
	// AnimeUpdateDelegate
	public delegate void AnimeUpdateDelegate();
}
