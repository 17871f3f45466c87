/*
 * Declares TimelineRuler in the battles namespace with no members.
 */
namespace Solleren.Battles
{
    public class TimelineRuler
    {
    }
}
