/*
 * Indexes the face and body meshes; LENGTH is 2, their count.
 */
namespace Oblefen.Defines
{
	// MESHNAME
	public enum MESHNAME
	{
		FACE,
		BODY,
		LENGTH
	}
}
